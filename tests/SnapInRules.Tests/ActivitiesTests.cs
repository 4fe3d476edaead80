/*
 * Exercises the activities part of the snap-in against the shared server fixture: schedules made
 * by wizard or model and then enabled, run and deleted; spooler units controlled from the
 * activities form; run history; and the event log viewer. Processes are added straight through the
 * processes model, with the component chosen by display name from the collaboration's assembly
 * proxies. Helpers call the forms' private click handlers by reflection and pump the message loop
 * after each click.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition;
using Xunit;
using NewSchedule = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewSchedule;

namespace SnapInRules.Tests
{
	[Collection("server")]
	public class ActivitiesTests
	{
		readonly Server server;
		public ActivitiesTests(Server server) { this.server = server; }

		/// <summary>A process as the New Process wizard adds it.</summary>
		ProcessModel Process(string name, string type = "ProductImport")
		{
			ProcessesModel processes = server.Node<ActivitiesNode>("Activities").ActivitiesModel.CollaborationModel.ProcessesModel;
			// First throws if no process component of the collaboration has this display name.
			AssemblyComponentProxy component = processes.CollaborationModel.GetAssembliesProxy().GetAssemblyComponentProxies(AssemblyType.Collaboration, "", ComponentType.Process, "", true).First(c => c.DisplayName == type);
			return processes.AddNewProcess(name, "", component, null);
		}

		[Fact]
		public void NewScheduleExecutesEnablesDisablesAndDeletes()
		{
			Process("Nightly");
			SchedulesNode schedules = server.Node<SchedulesNode>("Activities", "Schedules");
			// The handler is set up before the command below opens the wizard. The nested handler
			// covers the property sheet that opens after Finish.
			Server.WhenOpen<NewSchedule.WizardForm>(wizard =>
			{
				wizard.PressNext();
				Server.Shot("schedule-processes");
				// Checking Nightly puts that process in the schedule; the next page's one text box
				// takes the schedule name.
				Server.On<ListView>(wizard).Items.Cast<ListViewItem>().First(item => item.Text == "Nightly").Checked = true;
				wizard.PressNext();
				Server.Shot("schedule-name");
				Server.On<TextBox>(wizard).Text = "Night";
				wizard.PressNext();
				Server.Shot("schedule-complete");
				wizard.PressFinish();
				Server.WhenOpen<PropertySheet>(sheet =>
				{
					TabControl tabs = Server.All(sheet).OfType<TabControl>().First();
					for (int i = 0; i < tabs.TabCount; i++) { tabs.SelectedIndex = i; Server.Shot("schedule-tab" + i); }
					Server.Find<Button>(sheet, "btnOk").PerformClick();
				});
			});
			server.Command(schedules, "New Schedule...");
			ScheduleNode schedule = schedules.Children.OfType<ScheduleNode>().Single();
			IScheduleInfoServices service = schedule.Model.CollaborationModel.CollaborationService.ScheduleInfoServices;
			// A schedule added by the wizard starts disabled.
			Assert.False(service.GetScheduleInfo("Night").Enabled);
			server.Command(schedule, "Enable");
			Assert.True(service.GetScheduleInfo("Night").Enabled);
			server.Command(schedule, "Execute now");
			SpoolerUnitInfos history = null;
			// Polls up to 50 times, 100 ms apart (about 5 s), until the history holds a unit of
			// the Night schedule.
			for (int i = 0; i < 50 && (history == null || !history.Cast<SpoolerUnitInfo>().Any(unit => unit.ScheduleName == "Night")); i++, Thread.Sleep(100))
				history = schedule.Model.CollaborationModel.CollaborationService.GetSpoolerHistory();
			// The unit ran; the process isn't configured, so the server disabled its schedule.
			Assert.Contains(history.Cast<SpoolerUnitInfo>(), unit => unit.ScheduleName == "Night");
			Assert.False(service.GetScheduleInfo("Night").Enabled);
			// Enabling again first means the Disable step really changes the state.
			server.Command(schedule, "Enable");
			server.Command(schedule, "Disable");
			Assert.False(service.GetScheduleInfo("Night").Enabled);
			server.Snapin.Delete(schedule.Cookie);
			// Deletion is checked in the collaboration's XML file on disk, so it must have been
			// written through to the server's configuration.
			Assert.DoesNotContain("<Name>Night</Name>", File.ReadAllText(Path.Combine(server.Dir, "Configuration/Collaborations/Demo/Demo.xml")));
		}

		/// <summary>A schedule of two processes that succeed, run from its node, counts 2 executed, 0 not executed, 0 failed.</summary>
		[Fact]
		public void ScheduleRunCountsItsProcesses()
		{
			CollaborationModel collaboration = Process("First", "IdleProcess").CollaborationModel;
			Process("Second", "IdleProcess");
			collaboration.SchedulesModel.AddNewSchedule("Pair", "", new System.Collections.ArrayList { "First", "Second" });
			SchedulesNode schedules = server.Node<SchedulesNode>("Activities", "Schedules");
			// This schedule was added through the model, not the wizard, so the node needs a
			// refresh before its child can be found.
			server.Snapin.Refresh(schedules.Cookie);
			ScheduleNode schedule = schedules.Children.OfType<ScheduleNode>().Single(node => node.DisplayName == "Pair");
			server.Command(schedule, "Execute now");
			IScheduleInfoServices service = collaboration.CollaborationService.ScheduleInfoServices;
			// Polls up to 50 times, 100 ms apart, while ExecutionResult is still 0.
			for (int i = 0; i < 50 && service.GetScheduleInfo("Pair").ExecutionResult == 0; i++, Thread.Sleep(100)) { }
			var info = service.GetScheduleInfo("Pair");
			// Deleting before the assertions keeps a failure from leaving the schedule behind for
			// other tests.
			server.Snapin.Delete(schedule.Cookie);
			Assert.Equal(new[] { 2, 0, 0 }, new[] { info.ProcessesExecuted, info.ProcessesNotExecuted, info.ProcessesFailed });
		}

		static void Click(Control form, string handler)
		{
			// Invokes the handler with a null sender and empty arguments, as a click would;
			// DoEvents then lets posted updates run.
			form.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, System.EventArgs.Empty });
			Application.DoEvents();
		}

		static void Select(Control form, string list, string text)
		{
			// Matches the item text or any subitem, so a row can be found by a value in any
			// column.
			Server.Find<ListView>(form, list).Items.Cast<ListViewItem>().First(item => item.Text == text || item.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(sub => sub.Text == text)).Selected = true;
		}

		/// <summary>The activities form starts a process (the spooler held, so its unit waits), then suspends, resumes and aborts the unit.</summary>
		[Fact]
		public void SpoolerUnitIsSuspendedResumedAndAborted()
		{
			Process("Held");
			ActivitiesNode activities = server.Node<ActivitiesNode>("Activities");
			ISpoolerServices spooler = activities.ActivitiesModel.CollaborationModel.CollaborationService.SpoolerServices;
			Control form = server.Form.ResultPane.Controls[0];
			// Holding the whole spooler keeps the unit queued long enough to be worked; finally
			// resumes it so later tests can run units.
			spooler.Suspend();
			try
			{
				server.Snapin.Refresh(activities.Cookie);
				Select(form, "lvProcesses", "Held");
				Click(form, "ProcessStartClicked");
				server.Snapin.Refresh(activities.Cookie);
				Server.Shot("spooler-list");
				Select(form, "lvRunningProcesses", "Held");
				SpoolerUnitInfo unit = (SpoolerUnitInfo) Server.Find<ListView>(form, "lvRunningProcesses").SelectedItems[0].Tag;
				Click(form, "ProcessSuspendClicked");
				Assert.Equal(ExecutionState.Suspended, spooler.GetSpoolerInfo().GetSpoolerUnit(0).ExecutionState);
				Click(form, "ProcessResumeClicked");
				Assert.NotEqual(ExecutionState.Suspended, spooler.GetSpoolerInfo().GetSpoolerUnit(0).ExecutionState);
				Click(form, "ProcessAbortClicked");
				// Abort removes the unit, leaving none in the spooler.
				Assert.Equal(0, spooler.GetSpoolerInfo().GetNumberOfSpoolerUnits());
			}
			finally
			{
				spooler.Resume();
			}
		}

		[Fact]
		public void HistoryListsARunAndIsCleared()
		{
			Process("Once", "IdleProcess").StartProcess(server.Snapin);
			ICollaborationService collaboration = server.Node<ActivitiesNode>("Activities").ActivitiesModel.CollaborationModel.CollaborationService;
			HistoriesNode histories = server.Node<HistoriesNode>("Activities", "History");
			// Refreshes the node on each poll, for up to about 5 s, until the run shows as a
			// child.
			for (int i = 0; i < 50 && histories.Children.Count == 0; i++, Thread.Sleep(100))
				server.Snapin.Refresh(histories.Cookie);
			Server.Shot("history");
			Assert.Contains(histories.Children.Cast<LANSANIA.MMC.Library.BaseNode>(), node => node.DisplayName.Contains("Once"));
			server.Command(histories, "Clear history");
			// Clearing is checked on the server's history, not just on the node.
			Assert.Equal(0, collaboration.GetSpoolerHistory().Count);
		}

		/// <summary>The event log viewer lists the server's events, filters them by today's date, exports and clears them.</summary>
		[Fact]
		public void EventLogIsViewedFilteredExportedAndCleared()
		{
			EventsNode events = server.Node<EventsNode>("Activities", "Events");
			Control form = server.Form.ResultPane.Controls[0];
			ListView list = Server.Find<ListView>(form, "lsvEvents");
			int all = list.Items.Count;
			Server.Find<CheckBox>(form, "chk_Filter_Date").Checked = true;
			Server.Find<DateTimePicker>(form, "dtp_Filter_DateFrom").Value = System.DateTime.Today;
			Click(form, "btn_Filter_Apply_Click");
			Server.Shot("events-filtered");
			// Equal counts mean filtering from today dropped nothing; the message reports both
			// counts on failure.
			Assert.True(all > 0 && list.Items.Count == all, all + " events, " + list.Items.Count + " from today");
			// The range moves wholly into the future, from tomorrow to the day after, so no event
			// can match.
			Server.Find<DateTimePicker>(form, "dtp_Filter_DateTo").Value = System.DateTime.Today.AddDays(2);
			Server.Find<DateTimePicker>(form, "dtp_Filter_DateFrom").Value = System.DateTime.Today.AddDays(1);
			Click(form, "btn_Filter_Apply_Click");
			Assert.Empty(list.Items);
			string export = Path.Combine(server.Dir, "events.txt");
			// When the save dialog opens over the console form, its editable file name box gets
			// the export path and Save is pressed.
			Server.WhenOpen<Form>(dialog =>
			{
				Server.All(dialog).OfType<ComboBox>().First(box => box.Visible && box.DropDownStyle == ComboBoxStyle.DropDown).Text = export;
				Server.All(dialog).OfType<Button>().First(button => button.Text.Replace("&", "") == "Save").PerformClick();
			}, server.Form);
			server.Command(events, "Export events...");
			Assert.Contains("Event Type:", File.ReadAllText(export));
			server.Command(events, "Clear events");
			Assert.Empty(list.Items);
		}
	}
}
