using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportCollaboration
{
	/// <summary>
	/// Last page of the export wizard: shows the file and, on Finish, exports the collaboration
	/// through the server into that zip file.
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		private Label lblSummary = new Label();

		public CompletePage()
		{
			this.Name = "CompletePage";
			this.watermarkPicture.Image = Resource_Image_Collaboration_Large.GetImage();
			this.titleLabel.Text = Resource_Wizard_ExportCollaboration_CompletePage_Title.GetString();
			this.lblDescription.Text = Resource_Wizard_ExportCollaboration_CompletePage_Description.GetString();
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
			lblSummary.Text = Resource_Wizard_ExportModel_ExportFile.GetString() + Environment.NewLine + "  " + (string)Settings["ZipFileName"];
			SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		public override bool OnWizardFinish()
		{
			CollaborationModel collaborationModel = (CollaborationModel)Settings["CollaborationModel"];
			this.Parent.Cursor = Cursors.WaitCursor;
			try
			{
				collaborationModel.ExportCollaboration(Path.GetDirectoryName((string)Settings["ZipFileName"]), (string)Settings["AdminPassword"],
					(string)Settings["UserPassword"], (DateTime)Settings["ExpirationDate"]);
			}
			catch (SocketException)
			{
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Resource_Wizard_ExportModel_CompletePage_ExportError.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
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
