using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewServerRoot
{
	/// <summary>
	/// Last page of the server connection wizard: shows the connection the earlier pages chose
	/// (the default one, or server, port and URI from ServerDetailsPage).
	/// </summary>
	public class CompletionPage : WizardPageExterior
	{
		private Label lblSummary = new Label();

		public CompletionPage()
		{
			this.Name = "CompletionPage";
			this.watermarkPicture.Image = LANSANIA.Branding.BrandingResource_Image_AIS_Large.GetImage();
			this.titleLabel.Text = Resource_Wizard_NewServerRoot_CompletionPage_Title.GetString();
			this.lblDescription.Text = Resource_Wizard_NewServerRoot_CompletionPage_Description.GetString();
			this.lblDescription.Height = 40;
			lblSummary.BackColor = Color.LightGray;
			lblSummary.BorderStyle = BorderStyle.Fixed3D;
			lblSummary.Location = new Point(176, 120);
			lblSummary.Size = new Size(310, 100);
			Controls.Add(lblSummary);
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			if ((bool)Settings["UseDefault"])
				lblSummary.Text = Resource_Wizard_NewServerRoot_CompletionPage_Default.GetString();
			else
				lblSummary.Text = Resource_Wizard_NewServerRoot_CompletionPage_Details.GetString(
					Settings["ServerName"], Settings["Channel"], Settings["Uri"]);
			SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
			return true;
		}
	}
}
