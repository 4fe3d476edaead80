/*
 * Maps fixed icon keys to Icon objects, with one small class per key that hands its string literal
 * to Syncfusion's ImageResourceFormatter.GetIcon. Each class offers the lookup twice: as a static
 * GetIcon for callers that name the class directly, and as GetResource through IIconResource for
 * callers that hold any icon source behind the interface. No class keeps state, so every call goes
 * back to the formatter and nothing is cached here. Each key is its class name without the leading
 * "Resource_", following an Icon_Area_State_Size pattern.
 */
using System.Drawing;
using System.Resources;
using Syncfusion.Windows.Forms;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	#region IIconResource Interface
	/// <summary>
	/// Lets a caller hold "some icon" without knowing which key backs it, so a tree node or list
	/// item can keep an IIconResource and fetch the Icon when it needs to draw.
	/// </summary>
	public interface IIconResource
	{
		/// <summary>
		/// Implementers return whatever their lookup yields; this contract sets no rule on null,
		/// caching or disposal, so callers should not assume a fresh Icon on each call.
		/// </summary>
		Icon GetResource();
	}
	#endregion

    #region IImageResource Interface
    /// <summary>
    /// Parallel contract to IIconResource for Image-based resources; it shares the method name
    /// GetResource, so a class implementing both would need explicit interface implementation to
    /// tell the two apart.
    /// </summary>
    public interface IImageResource
    {
        /// <summary>
        /// Returns an Image rather than an Icon; the contract sets no rule on null or ownership.
        /// </summary>
        Image GetResource();
    }
    #endregion

	#region Resource_Icon_*
	/// <summary>
	/// Small "not configured" icon for methods. Like every class below, it repeats one key literal
	/// in both members, so renaming the resource means changing both strings or the two entry
	/// points will return different icons.
	/// </summary>
	internal class Resource_Icon_Method_NotConfigured_Small: IIconResource
	{
		/// <summary>
		/// Static path: no instance is needed, so callers that name the class directly can fetch
		/// the icon without constructing anything. The key is passed unchanged to the formatter,
		/// which alone decides what happens when the key is absent.
		/// </summary>
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Method_NotConfigured_Small");
		}

		#region IIconResource Members
		/// <summary>
		/// Interface path: gives the same key as GetIcon, so code holding an IIconResource and code
		/// calling the static method see the same resource. It does not call GetIcon, so the
		/// literal must be kept in step by hand.
		/// </summary>
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Method_NotConfigured_Small");
		}
		#endregion
	}
	/// <summary>
	/// Medium-size "open" icon for methods; the Small and Medium variants are separate keys, so a
	/// caller picks the size by choosing the class.
	/// </summary>
	internal class Resource_Icon_Method_Open_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Method_Open_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Method_Open_Medium");
		}
		#endregion
	}
	/// <summary>
	/// Small "open" icon for methods, paired with the Medium class just above by key suffix.
	/// </summary>
	internal class Resource_Icon_Method_Open_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Method_Open_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Method_Open_Small");
		}
		#endregion
	}
	/// <summary>
	/// Predefined-method icons come in Closed, Disabled, NotConfigured and Open states, each in
	/// Medium and Small; this is the Medium closed one.
	/// </summary>
	internal class Resource_Icon_PredefinedMethod_Closed_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Closed_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Closed_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_PredefinedMethod_Closed_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Closed_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Closed_Small");
		}
		#endregion
	}
	/// <summary>
	/// Disabled state for predefined methods; the state is part of the key, so switching a node's
	/// look means swapping to another class rather than passing a flag.
	/// </summary>
	internal class Resource_Icon_PredefinedMethod_Disabled_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Disabled_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Disabled_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_PredefinedMethod_Disabled_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Disabled_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Disabled_Small");
		}
		#endregion
	}
	/// <summary>
	/// Medium "not configured" predefined-method icon; key
	/// "Icon_PredefinedMethod_NotConfigured_Medium" is the class name with "Resource_" removed.
	/// </summary>
	internal class Resource_Icon_PredefinedMethod_NotConfigured_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_NotConfigured_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_NotConfigured_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_PredefinedMethod_NotConfigured_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_NotConfigured_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_NotConfigured_Small");
		}
		#endregion
	}
	/// <summary>
	/// Medium "open" predefined-method icon; the Small counterpart follows.
	/// </summary>
	internal class Resource_Icon_PredefinedMethod_Open_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Open_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Open_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_PredefinedMethod_Open_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Open_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_PredefinedMethod_Open_Small");
		}
		#endregion
	}
	/// <summary>
	/// Process icons: Closed, Disabled, NotConfigured and Open states, plus plain Medium and Small
	/// variants that carry no state word in the key.
	/// </summary>
	internal class Resource_Icon_Process_Closed_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Closed_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Closed_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Process_Closed_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Closed_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Closed_Small");
		}
		#endregion
	}
	internal class Resource_Icon_Process_Disabled_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Disabled_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Disabled_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Process_Disabled_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Disabled_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Disabled_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Medium process icon whose key has no state segment, e.g. "Icon_Process_Medium" rather
	/// than "Icon_Process_Open_Medium"; these are distinct keys, and one never falls back to the
	/// other here.
	/// </summary>
	internal class Resource_Icon_Process_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Medium");
		}
		#endregion
	}
	/// <summary>
	/// Medium "not configured" process icon; its Small partner is the next class.
	/// </summary>
	internal class Resource_Icon_Process_NotConfigured_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_NotConfigured_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_NotConfigured_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Process_NotConfigured_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_NotConfigured_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_NotConfigured_Small");
		}
		#endregion
	}
	/// <summary>
	/// Medium "open" process icon.
	/// </summary>
	internal class Resource_Icon_Process_Open_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Open_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Open_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Process_Open_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Open_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Open_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Small process icon, the stateless partner of Resource_Icon_Process_Medium.
	/// </summary>
	internal class Resource_Icon_Process_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Process_Small");
		}
		#endregion
	}
	/// <summary>
	/// Folder-style icon for processes, in Medium and Small; the key uses "ProcessFolder" as one
	/// segment, with no state segment.
	/// </summary>
	internal class Resource_Icon_ProcessFolder_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_ProcessFolder_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_ProcessFolder_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_ProcessFolder_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_ProcessFolder_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_ProcessFolder_Small");
		}
		#endregion
	}
	/// <summary>
	/// Query icons follow the same state-and-size grid as processes, starting with closed Medium.
	/// </summary>
	internal class Resource_Icon_Queries_Closed_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Closed_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Closed_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Queries_Closed_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Closed_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Closed_Small");
		}
		#endregion
	}
	/// <summary>
	/// Disabled query icon in Medium size.
	/// </summary>
	internal class Resource_Icon_Queries_Disabled_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Disabled_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Disabled_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Queries_Disabled_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Disabled_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Disabled_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Medium query icon with no state segment in its key.
	/// </summary>
	internal class Resource_Icon_Queries_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Medium");
		}
		#endregion
	}
	/// <summary>
	/// "Not configured" query icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Queries_NotConfigured_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_NotConfigured_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_NotConfigured_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Queries_NotConfigured_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_NotConfigured_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_NotConfigured_Small");
		}
		#endregion
	}
	/// <summary>
	/// "Open" query icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Queries_Open_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Open_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Open_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Queries_Open_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Open_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Open_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Small query icon.
	/// </summary>
	internal class Resource_Icon_Queries_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Queries_Small");
		}
		#endregion
	}
	/// <summary>
	/// Folder icon for queries; in this file it exists only in Small size, so a caller asking for a
	/// Medium queries-folder icon has no class to use here.
	/// </summary>
	internal class Resource_Icon_QueriesFolder_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_QueriesFolder_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_QueriesFolder_Small");
		}
		#endregion
	}
	/// <summary>
	/// Report icons repeat the grid: Closed, Disabled, NotConfigured, Open and plain, each in
	/// Medium and Small.
	/// </summary>
	internal class Resource_Icon_Reports_Closed_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Closed_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Closed_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Reports_Closed_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Closed_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Closed_Small");
		}
		#endregion
	}
	/// <summary>
	/// Disabled report icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Reports_Disabled_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Disabled_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Disabled_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Reports_Disabled_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Disabled_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Disabled_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Medium report icon.
	/// </summary>
	internal class Resource_Icon_Reports_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Medium");
		}
		#endregion
	}
	/// <summary>
	/// "Not configured" report icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Reports_NotConfigured_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_NotConfigured_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_NotConfigured_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Reports_NotConfigured_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_NotConfigured_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_NotConfigured_Small");
		}
		#endregion
	}
	/// <summary>
	/// "Open" report icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Reports_Open_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Open_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Open_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Reports_Open_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Open_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Open_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Small report icon.
	/// </summary>
	internal class Resource_Icon_Reports_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Reports_Small");
		}
		#endregion
	}
	/// <summary>
	/// Folder icon for reports in Medium size; unlike the queries folder it also has a Small
	/// variant below.
	/// </summary>
	internal class Resource_Icon_ReportsFolder_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_ReportsFolder_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_ReportsFolder_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_ReportsFolder_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_ReportsFolder_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_ReportsFolder_Small");
		}
		#endregion
	}
	/// <summary>
	/// Rule icons use the same grid, starting with closed Medium.
	/// </summary>
	internal class Resource_Icon_Rules_Closed_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Closed_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Closed_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Rules_Closed_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Closed_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Closed_Small");
		}
		#endregion
	}
	/// <summary>
	/// Disabled rule icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Rules_Disabled_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Disabled_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Disabled_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Rules_Disabled_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Disabled_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Disabled_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Medium rule icon.
	/// </summary>
	internal class Resource_Icon_Rules_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Medium");
		}
		#endregion
	}
	/// <summary>
	/// "Not configured" rule icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Rules_NotConfigured_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_NotConfigured_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_NotConfigured_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Rules_NotConfigured_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_NotConfigured_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_NotConfigured_Small");
		}
		#endregion
	}
	/// <summary>
	/// "Open" rule icon, Medium size.
	/// </summary>
	internal class Resource_Icon_Rules_Open_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Open_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Open_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Rules_Open_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Open_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Open_Small");
		}
		#endregion
	}
	/// <summary>
	/// Plain Small rule icon.
	/// </summary>
	internal class Resource_Icon_Rules_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Rules_Small");
		}
		#endregion
	}
	/// <summary>
	/// A standalone action icon in Small size only; its key has no area or state segment, just
	/// "Save".
	/// </summary>
	internal class Resource_Icon_Save_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Save_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Save_Small");
		}
		#endregion
	}
	/// <summary>
	/// Schedule icons: Closed in Medium and Small, then Disabled in Large and Medium.
	/// </summary>
	internal class Resource_Icon_Schedules_Closed_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Closed_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Closed_Medium");
		}
		#endregion
	}
	internal class Resource_Icon_Schedules_Closed_Small: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Closed_Small");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Closed_Small");
		}
		#endregion
	}
	/// <summary>
	/// The one Large-size key in this file; code that builds icon sets by size should not expect
	/// Large variants for other areas or states.
	/// </summary>
	internal class Resource_Icon_Schedules_Disabled_Large: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Large");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Large");
		}
		#endregion
	}
	/// <summary>
	/// Medium disabled schedule icon, the last class in the region; it follows the same two-member,
	/// one-literal pattern as every class above.
	/// </summary>
	internal class Resource_Icon_Schedules_Disabled_Medium: IIconResource
	{
		public static Icon GetIcon()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Medium");
		}

		#region IIconResource Members
		public Icon GetResource()
		{
			return ImageResourceFormatter.GetIcon("Icon_Schedules_Disabled_Medium");
		}
		#endregion
	}
	#endregion
}
