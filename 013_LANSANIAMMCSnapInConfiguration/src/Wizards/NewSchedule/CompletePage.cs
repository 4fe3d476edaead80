/*
 * Builds the final summary and creates the schedule from Settings that earlier pages filled:
 * ScheduleName, Description, "Processes" holding what is sent to the server, and
 * "ProcessesDisplay" holding the text shown, the last two as ArrayLists. The owning
 * CollaborationModel must be in Settings under "CollaborationModel".
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewSchedule
{
	/// <summary>
	/// Last page of the new-schedule wizard: shows the name and the processes and, on Finish, adds
	/// the schedule on the server. The new model is left in Settings under "ScheduleModel".
	/// </summary>
	public class CompletePage : SummaryPage
	{
		public CompletePage() : base(Resource_Image_Schedule_Large.GetImage(), Resource_Wizard_Schedule_CompletePage_Title.GetString(),
			Resource_Wizard_Schedule_CompletePage_Description.GetString(), 150)
		{
		}

		protected override string Summary()
		{
			string summary = Resource_Wizard_Schedule_CompletePage_Name.GetString() + "\t" + (string)Settings["ScheduleName"] + Environment.NewLine +
				Resource_Wizard_Description.GetString() + "\t" + (string)Settings["Description"] + Environment.NewLine +
				Resource_Wizard_Schedule_CompletePage_Processes.GetString();
			// One indented line per entry of ProcessesDisplay follows the label. An empty list
			// leaves the label as the last line.
			foreach (string process in (ArrayList)Settings["ProcessesDisplay"])
				summary += Environment.NewLine + "  " + process;
			return summary;
		}

		protected override void Complete()
		{
			CollaborationModel collaborationModel = (CollaborationModel)Settings["CollaborationModel"];
			ScheduleModel scheduleModel = collaborationModel.SchedulesModel.AddNewSchedule(
				(string)Settings["ScheduleName"], (string)Settings["Description"], (ArrayList)Settings["Processes"]);
			Settings.Add("ScheduleModel", scheduleModel);
		}

		/// <summary>
		/// Every failure is logged through the collaboration's LogManager before the message is
		/// shown. Unlike the collaboration wizard, no exception type gets separate handling.
		/// </summary>
		protected override void Failed(Exception ex)
		{
			((CollaborationModel)Settings["CollaborationModel"]).LogManager.Append(ex, "Exception on adding new Schedule");
			MessageBox.Show(this, ex.Message, Resource_Wizard_Schedule_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
