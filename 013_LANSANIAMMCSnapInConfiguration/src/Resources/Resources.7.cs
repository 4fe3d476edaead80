/*
 * Wraps entries of the embedded Images resource in small classes, where a static GetIcon or
 * GetImage and an interface method GetResource pass the same fixed key to ImageResourceFormatter.
 * The key is always the class name with its "Resource_" prefix removed, so a key and its class can
 * be found from each other. A caller can name a class and call its static method, or hold an
 * instance as IIconResource or IImageResource and call GetResource, and gets the same object
 * either way. Every class reads through the one ResourceManager that ImageResourceFormatter
 * creates on first use. A key absent from Images comes back as null rather than as an error.
 */
using System.Drawing;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
	/// <summary>
	/// Icon and image wrappers in the pattern of Resources.cs. Besides those named in code, IconList
	/// asks ResourceFactory for "Icon_{Icons value}_Small" and "_Medium" of every Icons value (and
	/// "Icon_Dummy_*" as fall-back), and SelectionPage for "Image_{node type}_Large".
	/// </summary>
	internal class Resource_Icon_AIS_Disabled_Medium : IIconResource {
		/// <summary>
		/// Static form for callers that name the class directly, so nothing is instantiated. The
		/// call goes to ImageResourceFormatter.GetIcon. On the first call from any class here, that
		/// method creates the shared ResourceManager under a lock on its own type, and later calls
		/// reuse it. GetObject with no culture argument looks the name up for the current UI
		/// culture and falls back to the neutral Images entries, as ResourceManager does by
		/// default.
		/// </summary>
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AIS_Disabled_Medium"); }

		/// <summary>
		/// Interface form of the same lookup. A caller holding this object as IIconResource gets
		/// what GetIcon returns because both methods pass the same literal. If one literal is
		/// edited and the other is not, the static and interface paths give different icons, or one
		/// of them gives null.
		/// </summary>
		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AIS_Disabled_Medium"); }
	}

	/// <summary>
	/// The key "Icon_AIS_Disabled_Small" differs from the Medium class above only in its size
	/// suffix. State and size are both part of the resource name, so the Disabled state at Small
	/// size has to be requested through this exact class or this exact string.
	/// </summary>
	internal class Resource_Icon_AIS_Disabled_Small : IIconResource {
		/// <summary>
		/// The shared ResourceManager leaves IgnoreCase at its default of false, so this literal
		/// must match the name in Images.resx letter for letter. "icon_AIS_Disabled_Small" would
		/// not be found and would return null.
		/// </summary>
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AIS_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AIS_Disabled_Small"); }
	}

	/// <summary>
	/// With no state segment the key is "Icon_AIS_Medium", a separate entry from
	/// "Icon_AIS_Disabled_Medium". Passing the wrong class raises no error; the caller just gets
	/// whatever that other entry holds.
	/// </summary>
	internal class Resource_Icon_AIS_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AIS_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AIS_Medium"); }
	}

	/// <summary>
	/// Worked through the IconList pattern, an Icons value spelled AIS would build "Icon_" + "AIS"
	/// + "_Small" = "Icon_AIS_Small", the string used here. The factory path and this class
	/// therefore reach one entry, and renaming the entry breaks both.
	/// </summary>
	internal class Resource_Icon_AIS_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AIS_Small"); }

		/// <summary>
		/// ImageResourceFormatter.GetIcon ends in an as cast. If the entry under this key held a
		/// Bitmap instead of an Icon, the result would be null, not an InvalidCastException, so
		/// callers must handle null for a type mismatch as well as for a missing name.
		/// </summary>
		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AIS_Small"); }
	}

	/// <summary>
	/// Activities keys come in Closed, Disabled and Open states at Medium and Small sizes. The six
	/// classes from here to Resource_Icon_Activities_Open_Small cover each of the three states at
	/// each size.
	/// </summary>
	internal class Resource_Icon_Activities_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Activities_Closed_Medium"); }

		/// <summary>
		/// Each call goes back through ResourceManager.GetObject for this name. The class keeps no
		/// field, so nothing is held between calls here.
		/// </summary>
		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Activities_Closed_Medium"); }
	}

	internal class Resource_Icon_Activities_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Activities_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Activities_Closed_Small"); }
	}

	/// <summary>
	/// The Disabled variant uses its own key rather than a greyed copy made in code. Changing how
	/// the disabled state looks means editing the "Icon_Activities_Disabled_Medium" entry in
	/// Images.resx, not this class.
	/// </summary>
	internal class Resource_Icon_Activities_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Activities_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Activities_Disabled_Medium"); }
	}

	internal class Resource_Icon_Activities_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Activities_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Activities_Disabled_Small"); }
	}

	/// <summary>
	/// The Open and Closed forms of Activities are separate entries. Which one is shown depends
	/// only on which of these classes the caller picks, because the formatter takes no state
	/// argument.
	/// </summary>
	internal class Resource_Icon_Activities_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Activities_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Activities_Open_Medium"); }
	}

	internal class Resource_Icon_Activities_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Activities_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Activities_Open_Small"); }
	}

	/// <summary>
	/// Application keys add a NotConfigured state and a stateless form to Closed and Disabled. That
	/// makes eight classes down to Resource_Icon_Application_Small, each with a distinct literal.
	/// </summary>
	internal class Resource_Icon_Application_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_Closed_Medium"); }
	}

	internal class Resource_Icon_Application_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_Closed_Small"); }
	}

	internal class Resource_Icon_Application_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_Disabled_Medium"); }
	}

	internal class Resource_Icon_Application_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_Disabled_Small"); }
	}

	/// <summary>
	/// "Icon_Application_Medium" has no state segment. Under the IconList pattern, an Icons value
	/// spelled Application would build this name and "Icon_Application_Small", which are read by
	/// this class and by Resource_Icon_Application_Small.
	/// </summary>
	internal class Resource_Icon_Application_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_Medium"); }
	}

	/// <summary>
	/// The NotConfigured key differs from "Icon_Application_Medium" only by the inserted segment.
	/// The two literals look alike, so a slip in either one would bring up the other icon without
	/// any warning.
	/// </summary>
	internal class Resource_Icon_Application_NotConfigured_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_NotConfigured_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_NotConfigured_Medium"); }
	}

	internal class Resource_Icon_Application_NotConfigured_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_NotConfigured_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_NotConfigured_Small"); }
	}

	/// <summary>
	/// This is the Small partner of Resource_Icon_Application_Medium. The two classes differ only
	/// in the last segment of the key, and ResourceManager treats them as unrelated names.
	/// </summary>
	internal class Resource_Icon_Application_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Application_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Application_Small"); }
	}

	/// <summary>
	/// The plural "Icon_Applications_" keys are separate entries from the singular
	/// "Icon_Application_" ones, so adding or dropping the s in a literal reads another icon or
	/// none. This plural group has Closed and Open states only, four classes in all.
	/// </summary>
	internal class Resource_Icon_Applications_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Applications_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Applications_Closed_Medium"); }
	}

	internal class Resource_Icon_Applications_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Applications_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Applications_Closed_Small"); }
	}

	internal class Resource_Icon_Applications_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Applications_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Applications_Open_Medium"); }
	}

	/// <summary>
	/// Last of the four Applications classes. The same key literal appears in GetIcon and
	/// GetResource, so a rename must change both lines.
	/// </summary>
	internal class Resource_Icon_Applications_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Applications_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Applications_Open_Small"); }
	}

	/// <summary>
	/// These keys begin with the compound word AssociationIdentity. They share a prefix with the
	/// "Icon_Association_" keys below but never match them, because ResourceManager compares whole
	/// names. Six classes cover Closed, Disabled and Open at two sizes.
	/// </summary>
	internal class Resource_Icon_AssociationIdentity_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Closed_Medium"); }
	}

	internal class Resource_Icon_AssociationIdentity_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Closed_Small"); }
	}

	internal class Resource_Icon_AssociationIdentity_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Disabled_Medium"); }
	}

	internal class Resource_Icon_AssociationIdentity_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Disabled_Small"); }
	}

	internal class Resource_Icon_AssociationIdentity_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Open_Medium"); }
	}

	/// <summary>
	/// The static GetIcon and this GetResource return the same lookup. Which one to call depends
	/// only on whether the caller works with the concrete class or with the IIconResource
	/// interface.
	/// </summary>
	internal class Resource_Icon_AssociationIdentity_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_AssociationIdentity_Open_Small"); }
	}

	/// <summary>
	/// The singular Association group has the same six-way layout of three states at two sizes as
	/// AssociationIdentity above. Each class reads its own key, and no class falls back to another.
	/// </summary>
	internal class Resource_Icon_Association_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Association_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Association_Closed_Medium"); }
	}

	internal class Resource_Icon_Association_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Association_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Association_Closed_Small"); }
	}

	internal class Resource_Icon_Association_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Association_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Association_Disabled_Medium"); }
	}

	internal class Resource_Icon_Association_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Association_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Association_Disabled_Small"); }
	}

	internal class Resource_Icon_Association_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Association_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Association_Open_Medium"); }
	}

	/// <summary>
	/// An unresolved name gives null from ResourceManager.GetObject. This class adds no default, so
	/// a missing "Icon_Association_Open_Small" reaches the caller as null.
	/// </summary>
	internal class Resource_Icon_Association_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Association_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Association_Open_Small"); }
	}

	/// <summary>
	/// The plural Associations keys repeat the Closed, Disabled and Open layout. As with
	/// Applications, the plural and singular literals name different entries.
	/// </summary>
	internal class Resource_Icon_Associations_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Associations_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Associations_Closed_Medium"); }
	}

	internal class Resource_Icon_Associations_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Associations_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Associations_Closed_Small"); }
	}

	internal class Resource_Icon_Associations_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Associations_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Associations_Disabled_Medium"); }
	}

	internal class Resource_Icon_Associations_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Associations_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Associations_Disabled_Small"); }
	}

	internal class Resource_Icon_Associations_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Associations_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Associations_Open_Medium"); }
	}

	internal class Resource_Icon_Associations_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Associations_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Associations_Open_Small"); }
	}

	/// <summary>
	/// Collaboration has four classes: a Disabled pair and a stateless pair with no state segment,
	/// at Medium and Small.
	/// </summary>
	internal class Resource_Icon_Collaboration_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Disabled_Medium"); }
	}

	internal class Resource_Icon_Collaboration_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Disabled_Small"); }
	}

	internal class Resource_Icon_Collaboration_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Medium"); }
	}

	/// <summary>
	/// Under the IconList pattern, an Icons value spelled Collaboration would build
	/// "Icon_Collaboration_Small" and "Icon_Collaboration_Medium". This class and
	/// Resource_Icon_Collaboration_Medium read those two names.
	/// </summary>
	internal class Resource_Icon_Collaboration_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Collaboration_Small"); }
	}

	/// <summary>
	/// The CorrelationFolder keys carry only a size segment. The two classes here are the Medium
	/// and Small forms, and neither has state variants.
	/// </summary>
	internal class Resource_Icon_CorrelationFolder_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_CorrelationFolder_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_CorrelationFolder_Medium"); }
	}

	internal class Resource_Icon_CorrelationFolder_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_CorrelationFolder_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_CorrelationFolder_Small"); }
	}

	/// <summary>
	/// The Correlation keys have four states, Closed, Disabled, NotConfigured and Open, each at
	/// Medium and Small. That makes eight classes from here to
	/// Resource_Icon_Correlation_Open_Small.
	/// </summary>
	internal class Resource_Icon_Correlation_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Closed_Medium"); }
	}

	internal class Resource_Icon_Correlation_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Closed_Small"); }
	}

	internal class Resource_Icon_Correlation_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Disabled_Medium"); }
	}

	internal class Resource_Icon_Correlation_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Disabled_Small"); }
	}

	/// <summary>
	/// The NotConfigured Medium key for Correlation. Its Small partner follows, and both go through
	/// the same shared ResourceManager.
	/// </summary>
	internal class Resource_Icon_Correlation_NotConfigured_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_NotConfigured_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_NotConfigured_Medium"); }
	}

	internal class Resource_Icon_Correlation_NotConfigured_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_NotConfigured_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_NotConfigured_Small"); }
	}

	internal class Resource_Icon_Correlation_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Open_Medium"); }
	}

	internal class Resource_Icon_Correlation_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Correlation_Open_Small"); }
	}

	/// <summary>
	/// The Dashboard group mirrors Activities, with Closed, Disabled and Open states at two sizes,
	/// six classes.
	/// </summary>
	internal class Resource_Icon_Dashboard_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Closed_Medium"); }
	}

	internal class Resource_Icon_Dashboard_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Closed_Small"); }
	}

	internal class Resource_Icon_Dashboard_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Disabled_Medium"); }
	}

	internal class Resource_Icon_Dashboard_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Disabled_Small"); }
	}

	internal class Resource_Icon_Dashboard_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Open_Medium"); }
	}

	internal class Resource_Icon_Dashboard_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dashboard_Open_Small"); }
	}

	/// <summary>
	/// The Dummy keys are read through the same formatter as every other icon. If
	/// "Icon_Dummy_Medium" were absent, this class would return null as well, because
	/// ImageResourceFormatter applies no default of its own.
	/// </summary>
	internal class Resource_Icon_Dummy_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dummy_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dummy_Medium"); }
	}

	/// <summary>
	/// This is the Small partner of the Dummy Medium icon. Under the IconList pattern its key is
	/// "Icon_Dummy_" followed by "Small", the same string written here.
	/// </summary>
	internal class Resource_Icon_Dummy_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Dummy_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Dummy_Small"); }
	}

	/// <summary>
	/// The Entities plural group, with Closed, Disabled and Open states at two sizes, six classes.
	/// </summary>
	internal class Resource_Icon_Entities_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entities_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entities_Closed_Medium"); }
	}

	internal class Resource_Icon_Entities_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entities_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entities_Closed_Small"); }
	}

	internal class Resource_Icon_Entities_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entities_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entities_Disabled_Medium"); }
	}

	internal class Resource_Icon_Entities_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entities_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entities_Disabled_Small"); }
	}

	internal class Resource_Icon_Entities_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entities_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entities_Open_Medium"); }
	}

	internal class Resource_Icon_Entities_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entities_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entities_Open_Small"); }
	}

	/// <summary>
	/// The EntityIdentity compound keys follow the same six-class layout as AssociationIdentity.
	/// Their literals never overlap with the Entity or Entities keys, even though they share a
	/// prefix.
	/// </summary>
	internal class Resource_Icon_EntityIdentity_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Closed_Medium"); }
	}

	internal class Resource_Icon_EntityIdentity_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Closed_Small"); }
	}

	internal class Resource_Icon_EntityIdentity_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Disabled_Medium"); }
	}

	internal class Resource_Icon_EntityIdentity_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Disabled_Small"); }
	}

	internal class Resource_Icon_EntityIdentity_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Open_Medium"); }
	}

	internal class Resource_Icon_EntityIdentity_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EntityIdentity_Open_Small"); }
	}

	/// <summary>
	/// The singular Entity keys differ from "Icon_Entities_" only by the plural ending, so choosing
	/// between these two groups is a choice of separate resource entries.
	/// </summary>
	internal class Resource_Icon_Entity_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entity_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entity_Closed_Medium"); }
	}

	internal class Resource_Icon_Entity_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entity_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entity_Closed_Small"); }
	}

	internal class Resource_Icon_Entity_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entity_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entity_Disabled_Medium"); }
	}

	internal class Resource_Icon_Entity_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entity_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entity_Disabled_Small"); }
	}

	internal class Resource_Icon_Entity_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entity_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entity_Open_Medium"); }
	}

	internal class Resource_Icon_Entity_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Entity_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Entity_Open_Small"); }
	}

	/// <summary>
	/// The EventAgent singular group, with Closed, Disabled and Open states at Medium and Small.
	/// </summary>
	internal class Resource_Icon_EventAgent_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Closed_Medium"); }
	}

	internal class Resource_Icon_EventAgent_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Closed_Small"); }
	}

	internal class Resource_Icon_EventAgent_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Disabled_Medium"); }
	}

	internal class Resource_Icon_EventAgent_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Disabled_Small"); }
	}

	internal class Resource_Icon_EventAgent_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Open_Medium"); }
	}

	internal class Resource_Icon_EventAgent_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgent_Open_Small"); }
	}

	/// <summary>
	/// The EventAgents plural group. Its keys end in the same state and size segments as
	/// EventAgent, but they are distinct names because of the s.
	/// </summary>
	internal class Resource_Icon_EventAgents_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Closed_Medium"); }
	}

	internal class Resource_Icon_EventAgents_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Closed_Small"); }
	}

	internal class Resource_Icon_EventAgents_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Disabled_Medium"); }
	}

	internal class Resource_Icon_EventAgents_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Disabled_Small"); }
	}

	internal class Resource_Icon_EventAgents_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Open_Medium"); }
	}

	internal class Resource_Icon_EventAgents_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_EventAgents_Open_Small"); }
	}

	/// <summary>
	/// The Event keys use severity segments, Error, Information and Warning, where other groups use
	/// Closed, Open or Disabled. Three severities at two sizes give six classes down to
	/// Resource_Icon_Event_Warning_Small.
	/// </summary>
	internal class Resource_Icon_Event_Error_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Event_Error_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Event_Error_Medium"); }
	}

	internal class Resource_Icon_Event_Error_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Event_Error_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Event_Error_Small"); }
	}

	internal class Resource_Icon_Event_Information_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Event_Information_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Event_Information_Medium"); }
	}

	internal class Resource_Icon_Event_Information_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Event_Information_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Event_Information_Small"); }
	}

	internal class Resource_Icon_Event_Warning_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Event_Warning_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Event_Warning_Medium"); }
	}

	/// <summary>
	/// This class reads "Icon_Event_Warning_Small". Its key starts with "Icon_Event_" and must not
	/// be confused with the plural "Icon_Events_" keys that follow.
	/// </summary>
	internal class Resource_Icon_Event_Warning_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Event_Warning_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Event_Warning_Small"); }
	}

	/// <summary>
	/// The Events plural group, with Closed, Disabled and Open states at two sizes, six classes.
	/// </summary>
	internal class Resource_Icon_Events_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Events_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Events_Closed_Medium"); }
	}

	internal class Resource_Icon_Events_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Events_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Events_Closed_Small"); }
	}

	internal class Resource_Icon_Events_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Events_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Events_Disabled_Medium"); }
	}

	internal class Resource_Icon_Events_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Events_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Events_Disabled_Small"); }
	}

	internal class Resource_Icon_Events_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Events_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Events_Open_Medium"); }
	}

	internal class Resource_Icon_Events_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Events_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Events_Open_Small"); }
	}

	/// <summary>
	/// "Icon_Filter_Large" is the only icon key here with a Large suffix. The IconList pattern
	/// builds only names ending in _Small or _Medium, so it cannot reach this key, and the icon is
	/// obtained by calling this class.
	/// </summary>
	internal class Resource_Icon_Filter_Large : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Filter_Large"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Filter_Large"); }
	}

	/// <summary>
	/// The History keys give Closed, Disabled and Open at two sizes, and the group ends with a
	/// stateless "Icon_History_Small", seven classes in all.
	/// </summary>
	internal class Resource_Icon_History_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_History_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_History_Closed_Medium"); }
	}

	internal class Resource_Icon_History_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_History_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_History_Closed_Small"); }
	}

	internal class Resource_Icon_History_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_History_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_History_Disabled_Medium"); }
	}

	internal class Resource_Icon_History_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_History_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_History_Disabled_Small"); }
	}

	internal class Resource_Icon_History_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_History_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_History_Open_Medium"); }
	}

	internal class Resource_Icon_History_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_History_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_History_Open_Small"); }
	}

	/// <summary>
	/// "Icon_History_Small" has no state segment. It is a separate entry from
	/// "Icon_History_Closed_Small" and "Icon_History_Open_Small" above, and an Icons value spelled
	/// History would reach it through the IconList Small pattern.
	/// </summary>
	internal class Resource_Icon_History_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_History_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_History_Small"); }
	}

	/// <summary>
	/// The Identities plural group, with Closed, Disabled and Open states at two sizes.
	/// </summary>
	internal class Resource_Icon_Identities_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identities_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identities_Closed_Medium"); }
	}

	internal class Resource_Icon_Identities_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identities_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identities_Closed_Small"); }
	}

	internal class Resource_Icon_Identities_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identities_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identities_Disabled_Medium"); }
	}

	internal class Resource_Icon_Identities_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identities_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identities_Disabled_Small"); }
	}

	internal class Resource_Icon_Identities_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identities_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identities_Open_Medium"); }
	}

	internal class Resource_Icon_Identities_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identities_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identities_Open_Small"); }
	}

	/// <summary>
	/// The Identity singular keys. They differ from the Identities keys by the plural ending and
	/// from EntityIdentity and AssociationIdentity by the missing prefix word, so all four groups
	/// stay separate.
	/// </summary>
	internal class Resource_Icon_Identity_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identity_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identity_Closed_Medium"); }
	}

	internal class Resource_Icon_Identity_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identity_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identity_Closed_Small"); }
	}

	internal class Resource_Icon_Identity_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identity_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identity_Disabled_Medium"); }
	}

	internal class Resource_Icon_Identity_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identity_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identity_Disabled_Small"); }
	}

	internal class Resource_Icon_Identity_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identity_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identity_Open_Medium"); }
	}

	internal class Resource_Icon_Identity_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Identity_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Identity_Open_Small"); }
	}

	/// <summary>
	/// The Journal group has Closed, Disabled, NotConfigured and Open states at two sizes, eight
	/// classes in all.
	/// </summary>
	internal class Resource_Icon_Journal_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_Closed_Medium"); }
	}

	internal class Resource_Icon_Journal_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_Closed_Small"); }
	}

	internal class Resource_Icon_Journal_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_Disabled_Medium"); }
	}

	internal class Resource_Icon_Journal_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_Disabled_Small"); }
	}

	internal class Resource_Icon_Journal_NotConfigured_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_NotConfigured_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_NotConfigured_Medium"); }
	}

	internal class Resource_Icon_Journal_NotConfigured_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_NotConfigured_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_NotConfigured_Small"); }
	}

	internal class Resource_Icon_Journal_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_Open_Medium"); }
	}

	internal class Resource_Icon_Journal_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Journal_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Journal_Open_Small"); }
	}

	/// <summary>
	/// The Method group has Closed and Disabled pairs and a single NotConfigured Medium class, five
	/// classes in all.
	/// </summary>
	internal class Resource_Icon_Method_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Method_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Method_Closed_Medium"); }
	}

	internal class Resource_Icon_Method_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Method_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Method_Closed_Small"); }
	}

	internal class Resource_Icon_Method_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Method_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Method_Disabled_Medium"); }
	}

	internal class Resource_Icon_Method_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Method_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Method_Disabled_Small"); }
	}

	/// <summary>
	/// Only the Medium size of the Method NotConfigured state is wrapped here, so a caller needing
	/// this state can ask only for "Icon_Method_NotConfigured_Medium" through this file.
	/// </summary>
	internal class Resource_Icon_Method_NotConfigured_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Method_NotConfigured_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Method_NotConfigured_Medium"); }
	}

	/// <summary>
	/// Schedules keys can have three segments, such as Disabled_Schedule, which is a different name
	/// from the two-segment "Icon_Schedules_Disabled_Small". There are eleven Schedules classes
	/// from here to Resource_Icon_Schedules_Open_Small.
	/// </summary>
	internal class Resource_Icon_Schedules_Disabled_Schedule_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Schedule_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Schedule_Medium"); }
	}

	internal class Resource_Icon_Schedules_Disabled_Schedule_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Schedule_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Schedule_Small"); }
	}

	/// <summary>
	/// "Icon_Schedules_Disabled_Small" lacks the Schedule segment carried by the two classes above.
	/// Picking this class instead of Resource_Icon_Schedules_Disabled_Schedule_Small reads a
	/// different entry.
	/// </summary>
	internal class Resource_Icon_Schedules_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Small"); }
	}

	/// <summary>
	/// The Enabled_Schedule pair mirrors Disabled_Schedule. Swapping the two class names in a
	/// caller would swap the icons without any error.
	/// </summary>
	internal class Resource_Icon_Schedules_Enabled_Schedule_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Enabled_Schedule_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Enabled_Schedule_Medium"); }
	}

	internal class Resource_Icon_Schedules_Enabled_Schedule_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Enabled_Schedule_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Enabled_Schedule_Small"); }
	}

	/// <summary>
	/// The Manual state of Schedules at Medium. It is one of the Schedules states that have no
	/// counterpart in the other groups of this file.
	/// </summary>
	internal class Resource_Icon_Schedules_Manual_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Manual_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Manual_Medium"); }
	}

	internal class Resource_Icon_Schedules_Manual_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Manual_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Manual_Small"); }
	}

	internal class Resource_Icon_Schedules_NotConfigured_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_NotConfigured_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_NotConfigured_Medium"); }
	}

	internal class Resource_Icon_Schedules_NotConfigured_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_NotConfigured_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_NotConfigured_Small"); }
	}

	internal class Resource_Icon_Schedules_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Open_Medium"); }
	}

	internal class Resource_Icon_Schedules_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Schedules_Open_Small"); }
	}

	/// <summary>
	/// The Services group has Closed, Disabled, NotConfigured and Open states at two sizes, eight
	/// classes.
	/// </summary>
	internal class Resource_Icon_Services_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_Closed_Medium"); }
	}

	internal class Resource_Icon_Services_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_Closed_Small"); }
	}

	internal class Resource_Icon_Services_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_Disabled_Medium"); }
	}

	internal class Resource_Icon_Services_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_Disabled_Small"); }
	}

	internal class Resource_Icon_Services_NotConfigured_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_NotConfigured_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_NotConfigured_Medium"); }
	}

	internal class Resource_Icon_Services_NotConfigured_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_NotConfigured_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_NotConfigured_Small"); }
	}

	internal class Resource_Icon_Services_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_Open_Medium"); }
	}

	internal class Resource_Icon_Services_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Services_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Services_Open_Small"); }
	}

	/// <summary>
	/// The Snapin keys carry only a size segment. These two classes read "Icon_Snapin_Medium" and
	/// "Icon_Snapin_Small".
	/// </summary>
	internal class Resource_Icon_Snapin_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Snapin_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Snapin_Medium"); }
	}

	internal class Resource_Icon_Snapin_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Snapin_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Snapin_Small"); }
	}

	/// <summary>
	/// The TransformationFolder keys carry only a size segment, like CorrelationFolder, and stay
	/// separate from the Transformation keys that follow.
	/// </summary>
	internal class Resource_Icon_TransformationFolder_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_TransformationFolder_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_TransformationFolder_Medium"); }
	}

	internal class Resource_Icon_TransformationFolder_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_TransformationFolder_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_TransformationFolder_Small"); }
	}

	/// <summary>
	/// The Transformation group has Closed, Disabled, NotConfigured and Open states at two sizes,
	/// eight classes down to the last icon wrapper.
	/// </summary>
	internal class Resource_Icon_Transformation_Closed_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Closed_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Closed_Medium"); }
	}

	internal class Resource_Icon_Transformation_Closed_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Closed_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Closed_Small"); }
	}

	internal class Resource_Icon_Transformation_Disabled_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Disabled_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Disabled_Medium"); }
	}

	internal class Resource_Icon_Transformation_Disabled_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Disabled_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Disabled_Small"); }
	}

	internal class Resource_Icon_Transformation_NotConfigured_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_NotConfigured_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_NotConfigured_Medium"); }
	}

	internal class Resource_Icon_Transformation_NotConfigured_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_NotConfigured_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_NotConfigured_Small"); }
	}

	internal class Resource_Icon_Transformation_Open_Medium : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Open_Medium"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Open_Medium"); }
	}

	/// <summary>
	/// This is the last icon wrapper. Every icon class above follows the same two-member shape, so
	/// a new key is added by copying one class and changing its name and both literals together.
	/// </summary>
	internal class Resource_Icon_Transformation_Open_Small : IIconResource {
		public static Icon GetIcon() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Open_Small"); }

		public Icon GetResource() { return ImageResourceFormatter.GetIcon("Icon_Transformation_Open_Small"); }
	}

	/// <summary>
	/// The image wrappers implement IImageResource and go through ImageResourceFormatter.GetImage,
	/// whose as cast gives an Image. System.Drawing.Icon does not derive from Image, so an entry
	/// stored as an icon comes back null here, while a Bitmap entry qualifies.
	/// </summary>
	internal class Resource_Image_Application_Large : IImageResource {
		/// <summary>
		/// This is the static counterpart of GetResource and reads the same key. Under the
		/// SelectionPage pattern, a node type spelled Application would build "Image_" +
		/// "Application" + "_Large", the key read here.
		/// </summary>
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Application_Large"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Application_Large"); }
	}

	/// <summary>
	/// The Medium image has its own entry. It is not scaled from the Large image, and the
	/// SelectionPage pattern, which ends in _Large, does not build this name.
	/// </summary>
	internal class Resource_Image_Application_Medium : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Application_Medium"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Application_Medium"); }
	}

	/// <summary>
	/// A node type spelled Association would lead SelectionPage to "Image_Association_Large", the
	/// string both members use here.
	/// </summary>
	internal class Resource_Image_Association_Large : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Association_Large"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Association_Large"); }
	}

	internal class Resource_Image_Association_Medium : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Association_Medium"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Association_Medium"); }
	}

	/// <summary>
	/// The Collaboration Large and Medium images read two separate keys, and only the Large one
	/// fits the SelectionPage pattern.
	/// </summary>
	internal class Resource_Image_Collaboration_Large : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Collaboration_Large"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Collaboration_Large"); }
	}

	internal class Resource_Image_Collaboration_Medium : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Collaboration_Medium"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Collaboration_Medium"); }
	}

	/// <summary>
	/// A node type spelled Correlation would lead SelectionPage to "Image_Correlation_Large", the
	/// key read here.
	/// </summary>
	internal class Resource_Image_Correlation_Large : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Correlation_Large"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Correlation_Large"); }
	}

	internal class Resource_Image_Correlation_Medium : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Correlation_Medium"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Correlation_Medium"); }
	}

	/// <summary>
	/// A node type spelled Entity would lead SelectionPage to "Image_Entity_Large", the key here. A
	/// Bitmap stored under that name is returned, and any non-Image value becomes null.
	/// </summary>
	internal class Resource_Image_Entity_Large : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Entity_Large"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Entity_Large"); }
	}

	/// <summary>
	/// The Identity Large image is read by both members. The Medium class that follows reads
	/// "Image_Identity_Medium", which the _Large pattern does not build.
	/// </summary>
	internal class Resource_Image_Identity_Large : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Identity_Large"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Identity_Large"); }
	}

	internal class Resource_Image_Identity_Medium : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Identity_Medium"); }

		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Identity_Medium"); }
	}

	/// <summary>
	/// A node type spelled Journal would lead SelectionPage to "Image_Journal_Large", the key both
	/// members here use.
	/// </summary>
	internal class Resource_Image_Journal_Large : IImageResource {
		public static Image GetImage() { return ImageResourceFormatter.GetImage("Image_Journal_Large"); }

		/// <summary>
		/// GetResource returns the same lookup as the static GetImage, so code holding an
		/// IImageResource gets the same Image as code that calls
		/// Resource_Image_Journal_Large.GetImage directly.
		/// </summary>
		public Image GetResource() { return ImageResourceFormatter.GetImage("Image_Journal_Large"); }
	}
}
