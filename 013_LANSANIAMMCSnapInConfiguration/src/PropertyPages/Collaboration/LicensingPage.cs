/*
 * Shows whether a collaboration is protected, the console's rights on it and when it expires, all
 * read only. The constructor lays out the three rows. When the sheet initializes, the page fills
 * the labels from the CollaborationModel kept in the sheet's settings. Nothing is written back.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration
{
	/// <summary>
	/// Licensing page of a collaboration (read only): whether it is protected by a password, the
	/// rights the console has on it, and the date it expires.
	/// </summary>
	[ComVisible(false)]
	public class LicensingPage : BasePage
	{
		private Label lblProtectedValue = new Label();
		private Label lblRightsValue = new Label();
		private Label lblExpirationValue = new Label();

		/// <summary>
		/// Labels start at 16 and are 160 wide, and values start at 180, so each row leaves a
		/// 4-pixel gap between them.
		/// </summary>
		public LicensingPage() : base(new Rectangle(16, 0, 160, 20), new Rectangle(180, 0, 220, 20))
		{
			AddRow(Resource_PropertyPage_LicensingPage_Protected.GetString(), lblProtectedValue, 16);
			AddRow(Resource_PropertyPage_LicensingPage_Rights.GetString(), lblRightsValue, 44);
			AddRow(Resource_PropertyPage_LicensingPage_Expiration.GetString(), lblExpirationValue, 72);
		}

		protected override void onInitForm(object sender, EventArgs e)
		{
			// The sheet must hold a CollaborationModel under this key before the page initializes.
			CollaborationModel collaborationModel = page.Settings["CollaborationModel"] as CollaborationModel;
			string adminPassword = collaborationModel.CollaborationInfo.AdminPassword;
			// A null password and an empty password both count as not protected.
			lblProtectedValue.Text = LocalisationHelper.ToString(adminPassword != null && adminPassword.Length > 0);
			lblRightsValue.Text = collaborationModel.CurrentUser.ToString();
			// DateTime.MaxValue marks a collaboration that never expires; it shows the
			// no-expiration text instead of a date.
			lblExpirationValue.Text = collaborationModel.ExpirationDate == DateTime.MaxValue
				? Resource_PropertyPage_LicensingPage_NoExpiration.GetString()
				: collaborationModel.ExpirationDate.ToShortDateString();
		}
	}
}
