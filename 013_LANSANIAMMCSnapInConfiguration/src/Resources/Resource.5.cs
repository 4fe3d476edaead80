/*
 * Maps fixed, dotted resource keys for wizard welcome-page texts onto string lookups, one small
 * class per key, so callers can fetch a text either statically or through the IStringResource
 * interface. Every method hands its hard-coded key to CommonResourceFormatter.GetString, either
 * alone or with an argument array, and returns that call's result unchanged. The classes hold no
 * fields and no state, so their members can be called in any order and any number of times. Each
 * key literal is repeated in every member of its class, so renaming a key means editing each
 * occurrence in that class together.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	using LANSANIA.MMC.Library;

	/// <summary>
	/// Wraps the "Wizard.Identity.WelcomePage.L2" key. Instances carry no data: the instance
	/// members make the key reachable through IStringResource, while the static GetString needs no
	/// instance at all.
	/// </summary>
	internal class Resource_Wizard_Identity_WelcomePage_L2: IStringResource
	{
		/// <summary>
		/// Looks up the key with no arguments and returns the formatter's result as is, without
		/// checking or caching it.
		/// </summary>
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.L2");
		}

		/// <summary>
		/// Gives the same string as the static GetString, because both pass the identical key to
		/// the same one-argument formatter overload.
		/// </summary>
		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.L2");
		}

		/// <summary>
		/// C# binds a call written as GetResource(null) to args itself being null, which this
		/// method sends to the plain lookup. GetResource((object)null) instead arrives as a
		/// one-element array holding null and takes the formatting path. A call with no arguments
		/// binds to the parameterless overload above, not to this one.
		/// </summary>
		public string GetResource(params object[] args)
		{
			// The null check means a null array is never handed to the two-argument formatter
			// overload; the caller gets the plain text instead.
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.L2");
			// An empty array is not null, so GetResource(new object[0]) still reaches this line
			// and is forwarded as an empty argument list.
			return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.L2", args);
		}

	}

	/// <summary>
	/// Same three-member pattern as the class above, bound to the Identity title key; its three
	/// string literals must stay identical for the static and interface paths to return the same
	/// text.
	/// </summary>
	internal class Resource_Wizard_Identity_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.Title");
		}

		/// <summary>
		/// Example: GetResource("a", "b") forwards the two-element array {"a", "b"}, while
		/// GetResource(null) returns the same plain text as GetResource().
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.Identity.WelcomePage.Title", args);
		}

	}

	/// <summary>
	/// JournalPackage texts are split across separate classes per key suffix, so selecting a
	/// different text means using a different class, not passing a parameter.
	/// </summary>
	internal class Resource_Wizard_JournalPackage_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L1");
		}

		/// <summary>
		/// The params array is forwarded as the same object the caller passed; this method neither
		/// copies it nor inspects its elements.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L1", args);
		}

	}

	/// <summary>
	/// Second JournalPackage key; apart from the key literal it behaves exactly like the L1 class
	/// above.
	/// </summary>
	internal class Resource_Wizard_JournalPackage_WelcomePage_L2: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L2");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L2");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L2");
			return CommonResourceFormatter.GetString("Wizard.JournalPackage.WelcomePage.L2", args);
		}

	}

	/// <summary>
	/// The key literal must match the stored resource key character for character; all three
	/// members here use the same spelling, and any change has to be made to all three.
	/// </summary>
	internal class Resource_Wizard_Transformation_WelcomePage_Desription: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Desription");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Desription");
		}

		/// <summary>
		/// Passing a non-null array always selects the two-argument overload, even when that array
		/// is empty or holds only nulls.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Desription");
			return CommonResourceFormatter.GetString("Wizard.Transformation.WelcomePage.Desription", args);
		}

	}

	/// <summary>
	/// Lookup wrapper for the PredefinedMethod title key, following the same static-plus-interface
	/// pattern as the other classes here.
	/// </summary>
	internal class Resource_Wizard_PredefinedMethod_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Title");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.PredefinedMethod.WelcomePage.Title", args);
		}

	}

	/// <summary>
	/// Start of the Application group, which has Description, L1, L2, L3 and Title keys, each in
	/// its own class.
	/// </summary>
	internal class Resource_Wizard_Application_WelcomePage_Description: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Description");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Description");
		}

		/// <summary>
		/// The plain and formatted paths differ only in whether args reaches the formatter; this
		/// method adds no default arguments of its own.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Description");
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Description", args);
		}

	}

	/// <summary>
	/// The static GetString and the parameterless GetResource here are interchangeable; pick the
	/// static form when no IStringResource instance is at hand.
	/// </summary>
	internal class Resource_Wizard_Application_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L1");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L1", args);
		}

	}

	internal class Resource_Wizard_Application_WelcomePage_L2: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L2");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L2");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L2");
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L2", args);
		}

	}

	/// <summary>
	/// Third numbered Application key; the numeric suffix is part of the key text and is not
	/// computed or validated anywhere in this class.
	/// </summary>
	internal class Resource_Wizard_Application_WelcomePage_L3: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L3");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L3");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L3");
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.L3", args);
		}

	}

	/// <summary>
	/// Application title key, looked up through the same three members as its siblings.
	/// </summary>
	internal class Resource_Wizard_Application_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Title");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.Application.WelcomePage.Title", args);
		}

	}

	/// <summary>
	/// Start of the ExportModel group; its Description and numbered keys follow the standard
	/// pattern, but the Title class below does not.
	/// </summary>
	internal class Resource_Wizard_ExportModel_WelcomePage_Description: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.Description");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.Description");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.Description");
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.Description", args);
		}

	}

	internal class Resource_Wizard_ExportModel_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L1");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L1", args);
		}

	}

	internal class Resource_Wizard_ExportModel_WelcomePage_L2: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L2");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L2");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L2");
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.L2", args);
		}

	}

	internal class Resource_Wizard_ExportModel_WelcomePage_Title: IStringResource
	{
		/// <summary>
		/// Unlike every other class here, this static accessor takes one argument and always
		/// formats: it wraps arg0 in a new one-element array e and calls the two-argument overload,
		/// so this key has no static form that returns the plain text. A null arg0 still yields the
		/// array {null}, not a null array, so the formatting path is taken either way.
		/// </summary>
		public static string GetString(object arg0)
		{
			// i holds the same key text as the literals in the instance members below; all three
			// places must stay in step when the key changes.
			string i = "Wizard.ExportModel.WelcomePage.Title";
			object[] e = new object[1];
			e[0] = arg0;
			return CommonResourceFormatter.GetString(i, e);
		}

		/// <summary>
		/// The parameterless instance lookup is not interchangeable with the static
		/// GetString(arg0): this one passes no arguments at all, while the static one always passes
		/// one.
		/// </summary>
		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.Title");
		}

		/// <summary>
		/// GetResource(x) with a single argument x builds the same one-element array that the
		/// static GetString(x) builds by hand, so the two calls reach the formatter with equal
		/// arguments.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.Title");
			// With two or more arguments every element is forwarded, which the static accessor
			// above cannot do because it accepts exactly one.
			return CommonResourceFormatter.GetString("Wizard.ExportModel.WelcomePage.Title", args);
		}

	}

	/// <summary>
	/// ImportModel group, laid out like the Application group with Description, L1, L2, L3 and
	/// Title keys; all of its static accessors take no arguments.
	/// </summary>
	internal class Resource_Wizard_ImportModel_WelcomePage_Description: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Description");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Description");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Description");
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Description", args);
		}

	}

	internal class Resource_Wizard_ImportModel_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L1");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L1", args);
		}

	}

	internal class Resource_Wizard_ImportModel_WelcomePage_L2: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L2");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L2");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L2");
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L2", args);
		}

	}

	internal class Resource_Wizard_ImportModel_WelcomePage_L3: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L3");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L3");
		}

		/// <summary>
		/// Callers holding only an IStringResource reference reach this key through this method or
		/// the parameterless overload; the static GetString is not part of the interface.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L3");
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.L3", args);
		}

	}

	/// <summary>
	/// ImportModel title; unlike the ExportModel title, its static GetString takes no argument and
	/// performs a plain lookup.
	/// </summary>
	internal class Resource_Wizard_ImportModel_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Title");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.ImportModel.WelcomePage.Title", args);
		}

	}

	/// <summary>
	/// EventAgent group begins with its title key; the group's classes are ordered Title,
	/// Description, L1, L2, L3 rather than alphabetically, which has no effect on lookup.
	/// </summary>
	internal class Resource_Wizard_EventAgent_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Title");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Title", args);
		}

	}

	internal class Resource_Wizard_EventAgent_WelcomePage_Description: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Description");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Description");
		}

		/// <summary>
		/// The key is passed as a fresh literal on each call; nothing here stores or caches the
		/// looked-up text between calls.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Description");
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.Description", args);
		}

	}

	internal class Resource_Wizard_EventAgent_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L1");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L1", args);
		}

	}

	internal class Resource_Wizard_EventAgent_WelcomePage_L2: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L2");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L2");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L2");
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L2", args);
		}

	}

	/// <summary>
	/// Last EventAgent key; like all of its siblings it keeps no state, so separate instances are
	/// interchangeable.
	/// </summary>
	internal class Resource_Wizard_EventAgent_WelcomePage_L3: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L3");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L3");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L3");
			return CommonResourceFormatter.GetString("Wizard.EventAgent.WelcomePage.L3", args);
		}

	}

	/// <summary>
	/// Reportlet group: Title, Description and two numbered keys, each resolved by the same
	/// delegation to CommonResourceFormatter.
	/// </summary>
	internal class Resource_Wizard_Reportlet_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Title");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Title", args);
		}

	}

	internal class Resource_Wizard_Reportlet_WelcomePage_Description: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Description");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Description");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Description");
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.Description", args);
		}

	}

	internal class Resource_Wizard_Reportlet_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L1");
		}

		/// <summary>
		/// Whatever the formatter returns or throws for this key or these arguments reaches the
		/// caller unchanged, since no try block or fallback surrounds the call.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L1", args);
		}

	}

	internal class Resource_Wizard_Reportlet_WelcomePage_L2: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L2");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L2");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L2");
			return CommonResourceFormatter.GetString("Wizard.Reportlet.WelcomePage.L2", args);
		}

	}

	/// <summary>
	/// Service group, with title, description and a single numbered key.
	/// </summary>
	internal class Resource_Wizard_Service_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Title");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Title", args);
		}

	}

	internal class Resource_Wizard_Service_WelcomePage_Description: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Description");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Description");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Description");
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.Description", args);
		}

	}

	internal class Resource_Wizard_Service_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.L1");
		}

		/// <summary>
		/// Example: GetResource(5) becomes args = {5} and takes the formatting path; GetResource()
		/// and GetResource(null) both return the unformatted text.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.Service.WelcomePage.L1", args);
		}

	}

	/// <summary>
	/// Journal group, separate from the JournalPackage keys earlier; its keys all begin with
	/// "Wizard.Journal." followed directly by the page name.
	/// </summary>
	internal class Resource_Wizard_Journal_WelcomePage_Title: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Title");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Title");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Title");
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Title", args);
		}

	}

	internal class Resource_Wizard_Journal_WelcomePage_Description: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Description");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Description");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Description");
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.Description", args);
		}

	}

	internal class Resource_Wizard_Journal_WelcomePage_L1: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L1");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L1");
		}

		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L1");
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L1", args);
		}

	}

	/// <summary>
	/// Final Journal key; changing its text means changing the resource entry behind the key, not
	/// this class, since the class only passes the key on.
	/// </summary>
	internal class Resource_Wizard_Journal_WelcomePage_L2: IStringResource
	{
		public static string GetString()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L2");
		}

		public string GetResource()
		{
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L2");
		}

		/// <summary>
		/// Follows the same null-versus-array rule as every other GetResource(params object[])
		/// here: only a null array selects the plain lookup.
		/// </summary>
		public string GetResource(params object[] args)
		{
			if (args==null) return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L2");
			return CommonResourceFormatter.GetString("Wizard.Journal.WelcomePage.L2", args);
		}

	}
}
