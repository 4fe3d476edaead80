/*
 * Lets a schedule choose which of its collaboration's processes to run. On initialization the list
 * is rebuilt from the ScheduleModel in the sheet's settings. The schedule's own processes come
 * first, checked and in their stored order, followed by every other process that can run by
 * schedule, unchecked. Apply writes the checked names back in list order, and validation blocks an
 * empty selection.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Toolkit;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Schedule
{
	/// <summary>
	/// Processes page of a schedule: the collaboration's processes that a schedule can run, the
	/// schedule's own checked and listed first in the order they run. At least one must stay
	/// checked.
	/// </summary>
	[ComVisible(false)]
	public class ProcessesPage : BasePage
	{
		private ScheduleModel scheduleModel;
		private ListView lvProcesses = new ListView();

		public ProcessesPage()
		{
			lvProcesses.View = View.Details;
			lvProcesses.CheckBoxes = true;
			lvProcesses.FullRowSelect = true;
			lvProcesses.Location = new Point(16, 16);
			lvProcesses.Size = new Size(380, 300);
			lvProcesses.Columns.Add(Resource_PropertyPage_Processes_Caption.GetString(), 160, HorizontalAlignment.Left);
			lvProcesses.Columns.Add(Resource_PropertyPage_DetailPage_Description.GetString(), 210, HorizontalAlignment.Left);
			lvProcesses.ItemChecked += new ItemCheckedEventHandler(lvProcesses_ItemChecked);
			Controls.Add(lvProcesses);
		}

		protected override void onInitForm(object sender, EventArgs e)
		{
			scheduleModel = page.Settings["ScheduleModel"] as ScheduleModel;
			ArrayList scheduled = new ArrayList(scheduleModel.ScheduleInfo.Processes);
			ProcessInfos processInfos = scheduleModel.CollaborationModel.CollaborationInfo.ProcessInfos;
			lvProcesses.BeginUpdate();
			lvProcesses.Items.Clear();
			// A stored name that matches no process in the collaboration is dropped, so the next
			// Apply removes it from the schedule. Example: stored X and Gone, with processes X and
			// Y that can both run by schedule, gives X checked and Y unchecked.
			foreach (string name in scheduled)
			{
				if (processInfos[name] != null)
					AddItem(processInfos[name], true);
			}
			// Scheduled processes are skipped here so none appears twice. The others are offered
			// only if ProcessInfoHelper allows running them by schedule.
			foreach (ProcessInfo info in processInfos)
			{
				if (!scheduled.Contains(info.Name) && ProcessInfoHelper.IsExecutableViaSchedule(info))
					AddItem(info, false);
			}
			lvProcesses.EndUpdate();
		}

		private void AddItem(ProcessInfo info, bool isChecked)
		{
			ListViewItem item = lvProcesses.Items.Add(info.DisplayName);
			item.SubItems.Add(info.Description);
			item.Tag = info;
			item.Checked = isChecked;
		}

		protected override void onApply(object sender, EventArgs e)
		{
			ArrayList names = new ArrayList();
			// CheckedItems follows list order, so the stored run order is the order shown.
			foreach (ListViewItem item in lvProcesses.CheckedItems)
				names.Add(((ProcessInfo)item.Tag).Name);
			scheduleModel.ScheduleInfo.Processes = (string[])names.ToArray(typeof(string));
		}

		protected override void onValidate(object sender, EventArgs e)
		{
			if (lvProcesses.CheckedItems.Count == 0)
			{
				MessageBox.Show(this, Resource_PropertyPages_Schedule_ProcessesMissing.GetString(), Resource_PropertyPages_Schedule_ProcessesMissing_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				((ValidateEventArgs)e).Valid = false;
			}
		}

		private void lvProcesses_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Check changes made before the sheet is attached or the model is loaded do not enable
			// Apply.
			if (page != null && scheduleModel != null)
				page.ActivateApply();
		}
	}
}
