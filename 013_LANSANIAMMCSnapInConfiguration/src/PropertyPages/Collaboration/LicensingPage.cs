using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration
{
	/// <summary>
	/// Licensing page of a collaboration (read only): whether it is protected by a password, the
	/// rights the console has on it, and the date it expires.
	/// </summary>
	[ComVisible(false)]
	public class LicensingPage : UserControl, IPropertyPageContext, IHelpProvider
	{
		private PropertyPage page;
		private Label lblProtectedValue = new Label();
		private Label lblRightsValue = new Label();
		private Label lblExpirationValue = new Label();

		public LicensingPage()
		{
			this.Size = new Size(420, 380);
			AddRow(Resource_PropertyPage_LicensingPage_Protected.GetString(), lblProtectedValue, 16);
			AddRow(Resource_PropertyPage_LicensingPage_Rights.GetString(), lblRightsValue, 44);
			AddRow(Resource_PropertyPage_LicensingPage_Expiration.GetString(), lblExpirationValue, 72);
		}

		private void AddRow(string text, Label value, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(16, y);
			label.Size = new Size(160, 20);
			value.Location = new Point(180, y);
			value.Size = new Size(220, 20);
			Controls.AddRange(new Control[] { label, value });
		}

		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}

		string IHelpProvider.GetHelpFile
		{
			get { return (page.BaseNode as IHelpNode).HelpFile; }
		}

		string IHelpProvider.GetHelpLink
		{
			get { return (page.BaseNode as IHelpNode).HelpLink; }
		}

		private void onInitForm(object sender, EventArgs e)
		{
			CollaborationModel collaborationModel = page.Settings["CollaborationModel"] as CollaborationModel;
			string adminPassword = collaborationModel.CollaborationInfo.AdminPassword;
			lblProtectedValue.Text = LocalisationHelper.ToString(adminPassword != null && adminPassword.Length > 0);
			lblRightsValue.Text = collaborationModel.CurrentUser.ToString();
			lblExpirationValue.Text = collaborationModel.ExpirationDate == DateTime.MaxValue
				? Resource_PropertyPage_LicensingPage_NoExpiration.GetString()
				: collaborationModel.ExpirationDate.ToShortDateString();
		}
	}
}
