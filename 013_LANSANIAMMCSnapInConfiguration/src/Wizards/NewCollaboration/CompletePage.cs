using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration
{
	/// <summary>
	/// Last page of the new-collaboration wizard: shows what the earlier pages stored and, on
	/// Finish, adds the collaboration on the server. The new model is left in Settings under
	/// "CollaborationModel" for the server node.
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		private Label lblSummary = new Label();

		public CompletePage()
		{
			this.Name = "CompletePage";
			this.watermarkPicture.Image = Resource_Image_Collaboration_Large.GetImage();
			this.titleLabel.Text = Resource_Wizard_Collaboration_CompletePage_Title.GetString();
			this.lblDescription.Text = Resource_Wizard_Collaboration_CompletePage_Description.GetString();
			this.lblDescription.Height = 40;
			lblSummary.BackColor = Color.LightGray;
			lblSummary.BorderStyle = BorderStyle.Fixed3D;
			lblSummary.Location = new Point(176, 120);
			lblSummary.Size = new Size(310, 150);
			Controls.Add(lblSummary);
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			lblSummary.Text =
				Resource_Wizard_Collaboration_CompletePage_Name.GetString() + "\t" + (string)Settings["CollaborationName"] + Environment.NewLine +
				Resource_Wizard_Description.GetString() + "\t" + (string)Settings["Description"] + Environment.NewLine +
				Resource_Wizard_Collaboration_CompletePage_EMail.GetString() + "\t" + (string)Settings["EMail"] + Environment.NewLine +
				Resource_Wizard_Collaboration_WebServiceRootUrl_Url.GetString() + "\t" + (string)Settings["WebServiceRootUrl"];
			SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		public override bool OnWizardFinish()
		{
			ServerModel serverModel = (ServerModel)Settings["ServerModel"];
			this.Parent.Cursor = Cursors.WaitCursor;
			try
			{
				CollaborationModel collaborationModel = serverModel.CollaborationsModel.AddNewCollaboration(
					(string)Settings["CollaborationName"], (string)Settings["Description"],
					(string)Settings["EMail"], (string)Settings["WebServiceRootUrl"]);
				Settings.Add("CollaborationModel", collaborationModel);
			}
			catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException ex)
			{
				MessageBox.Show(this, ex.Message, Resource_LicenseException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			catch (SocketException)
			{
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
				return false;
			}
			catch (Exception ex)
			{
				serverModel.LogManager.Append(ex, "Exception on adding new Collaboration");
				MessageBox.Show(this, ex.Message, Resource_Wizard_Collaboration_CantCreate_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				this.Parent.Cursor = Cursors.Default;
			}
			return base.OnWizardFinish();
		}
	}
}
