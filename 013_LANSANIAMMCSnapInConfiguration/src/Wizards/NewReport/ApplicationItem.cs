/*
 * Wraps an ApplicationInfo so that a list control can hold it and show the application's display
 * name.
 */
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport
{
	/// <summary>
	/// Summary description for ApplicationItem.
	/// </summary>
	public class ApplicationItem
	{
		ApplicationInfo applicationInfo;

		public ApplicationItem(ApplicationInfo applicationInfo) 
		{
			this.applicationInfo = applicationInfo;
		}

		/// <summary>
		/// List and combo controls show this text for the item.
		/// </summary>
		public override string ToString()
		{
			return applicationInfo.DisplayName;
		}

		public ApplicationInfo ApplicationInfo {
			get {
				return applicationInfo;
			}
			set {
				applicationInfo = value;
			}
		}
	}
}
