using System;
using System.Collections;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewSchedule
{
	/// <summary>
	/// Last page of the new-schedule wizard: shows the name and the processes and, on Finish, adds
	/// the schedule on the server. The new model is left in Settings under "ScheduleModel".
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		private Label lblSummary = new Label();

		public CompletePage()
		{
			this.Name = "CompletePage";
			this.watermarkPicture.Image = Resource_Image_Schedule_Large.GetImage();
			this.titleLabel.Text = Resource_Wizard_Schedule_CompletePage_Title.GetString();
			this.lblDescription.Text = Resource_Wizard_Schedule_CompletePage_Description.GetString();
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
			lblSummary.Text = Resource_Wizard_Schedule_CompletePage_Name.GetString() + "\t" + (string)Settings["ScheduleName"] + Environment.NewLine +
				Resource_Wizard_Description.GetString() + "\t" + (string)Settings["Description"] + Environment.NewLine +
				Resource_Wizard_Schedule_CompletePage_Processes.GetString();
			foreach (string process in (ArrayList)Settings["ProcessesDisplay"])
				lblSummary.Text += Environment.NewLine + "  " + process;
			SetWizardButtons(WizardButton.Back | WizardButton.Finish | WizardButton.Cancel);
			return true;
		}

		public override bool OnWizardFinish()
		{
			CollaborationModel collaborationModel = (CollaborationModel)Settings["CollaborationModel"];
			this.Parent.Cursor = Cursors.WaitCursor;
			try
			{
				ScheduleModel scheduleModel = collaborationModel.SchedulesModel.AddNewSchedule(
					(string)Settings["ScheduleName"], (string)Settings["Description"], (ArrayList)Settings["Processes"]);
				Settings.Add("ScheduleModel", scheduleModel);
			}
			catch (SocketException)
			{
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				SetWizardButtons(WizardButton.Back | WizardButton.Cancel);
				return false;
			}
			catch (Exception ex)
			{
				collaborationModel.LogManager.Append(ex, "Exception on adding new Schedule");
				MessageBox.Show(this, ex.Message, Resource_Wizard_Schedule_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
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
