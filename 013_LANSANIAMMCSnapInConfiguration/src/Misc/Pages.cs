using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using LANSANIA.Server.Definition;


namespace LANSANIA.MMC.SnapIn.Configuration.Misc
{
	#region IDefaultPage interface

	/// <summary>
	/// Interface used by result view property pages using the default property page layout. 
	/// </summary>
	/// <remarks>Includes page name ans description.</remarks>
	public interface IDefaultPage
	{
		/// <summary>
		/// Implementers return the image shown at the top of the default page layout.
		/// </summary>
		System.Drawing.Image PageImage{ get; }

		string Name{ get; set; }

		string DisplayName{ get; set; }

		/// <summary>
		/// When false, the page should treat Name as read-only even though a setter exists.
		/// </summary>
		bool NameUpdateable{ get; }

		bool DisplayNameUpdateable{ get; }
	}

	#endregion

	#region IAdapterPage interface

	/// <summary>
	/// Property page interface for displaing adapter information.
	/// </summary>
	public interface IAdapterPage
	{
		string AdapterName { get; }
		string Version { get; }
		string Location { get; }
		string Date { get; }
	}

	#endregion

	#region IProcessPage interface

	/// <summary>
	/// Property page interface for displaing process information.
	/// </summary>
	public interface IProcessPage
	{
		string ProcessName { get; }
		string Version { get; }
		string Date { get; }
	}

	#endregion
	
	#region IDetailPropertyPage interface

	/// <summary>
	/// Interface used by result view detail property pages. 
	/// </summary>
	public interface IDetailPropertyPage
	{
		string Description { get; set; }
		DateTime DateCreated { get; }
		DateTime LastUpdated { get; }
		bool DisplayNameUpdateable{ get; }
	}

	#endregion

	#region INotificationPage interface

	/// <summary>
	/// Interface used by result view property pages using the notification page layout.
	/// </summary>
	/// <remarks>Includes page name, display name and a notification matrix.</remarks>
	public interface INotificationPage
	{
		/// <summary>
		/// Same name and display-name contract as IDefaultPage, plus the notification text and its
		/// originator.
		/// </summary>
		System.Drawing.Image PageImage{ get; } 
		string Name{ get; set; }
		string DisplayName{ get; set; }
		string Notification{ get; set; }
		string NotificationOriginator{ get; set; }
		bool NameUpdateable{ get; }
		bool DisplayNameUpdateable{ get;}
	}

	#endregion

	#region ICategorisationPage

	public interface ICategorisationPage
	{
		System.Drawing.Image PageImage{ get; }
		string Name{ get; set; }
		string DisplayName{ get; set; }
		string Category{ get; set; }
		/// <summary>
		/// Categories is read-only as a whole; Category holds the chosen entry.
		/// </summary>
		SortedList Categories{ get; }
		bool NameUpdateable{ get; }
		bool DisplayNameUpdateable{ get; }
	}

	#endregion

	#region IHelpNode interface

	public interface IHelpNode
	{
		/// <summary>
		/// Implementers pair a help file with a link inside it for context help.
		/// </summary>
		string HelpFile{ get; }
		string HelpLink{ get; }
	}

	#endregion
}
