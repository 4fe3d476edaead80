/*
 * A user control for an MMC snap-in node that shows three lists: the processes of each spooler
 * unit (executed, then pending), the schedules, and the processes that can be run through a
 * schedule. Assigning ContextNode takes the node's ActivitiesModel, subscribes to the node's
 * refresh, select and deselect events, and loads all three lists at once. After that, a 10-second
 * timer reloads them while the node is selected, and DoRefresh uses the refreshIsRunning flag so
 * that refreshes never overlap. Each list rebuilds its right-click menu from the selected row's
 * Tag, and the menu items call server services to suspend, resume or abort a spooler unit, start a
 * process, or execute, enable or break a schedule. A SocketException in these paths shows a
 * lost-server message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.MMC.SnapIn.Configuration.Forms
{
	#region using directives

	using LANSANIA.MMC.Library;
	using LANSANIA.MMC.SnapIn.Configuration.Nodes;
	using LANSANIA.MMC.SnapIn.Configuration.Models;
	using LANSANIA.Adapter.Integration;
	using LANSANIA.MMC.SnapIn.Configuration.Resources;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Models.SpoolerSource;
	using LANSANIA.Server.Definition.Services;
	using LANSANIA.Server.Definition.Services.Exceptions;
	using LANSANIA.Server.Definition.Toolkit;
	using LANSANIA.MMC.SnapIn.Configuration.Misc;

	#endregion directives

	/// <summary>
	/// Shows the running processes, the schedules and the executable processes.
	/// </summary>
	public class ActivitiesForm : System.Windows.Forms.UserControl, LANSANIA.MMC.Library.ISnapinLink
	{
		private System.Windows.Forms.ColumnHeader clmHeaderProcessName;
		private System.Windows.Forms.ColumnHeader clmHeaderDescription;
		private System.Windows.Forms.ColumnHeader clmHeaderStatus;
		private System.Windows.Forms.ColumnHeader clmHeaderProgress;
		private System.Windows.Forms.ColumnHeader clmHeaderStartTime;
		/// <summary>
		/// Shared by all three list views; the constructor fixes the position of each icon, and the
		/// item builders refer to those positions by number.
		/// </summary>
		private System.Windows.Forms.ImageList imglActivitites;
		/// <summary>
		/// Holds the designer-created components, including this image list; Dispose releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvRunningProcesses;
		private System.Windows.Forms.ContextMenu ctxRunningProcesses;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListView lvSchedules;
		private System.Windows.Forms.ListView lvProcesses;
		private System.Windows.Forms.ContextMenu ctxProcesses;
		private System.Windows.Forms.ColumnHeader clmSchedule;
		private System.Windows.Forms.ContextMenu ctxSchedules;
		private System.Windows.Forms.ContextMenu ctxSchedulesRunning;
		/// <summary>
		/// Designer sets Interval to 10000 ms and SynchronizingObject to this control, so Elapsed
		/// runs on the UI thread and can touch the list views directly.
		/// </summary>
		private System.Timers.Timer timerActivity;
		private System.Windows.Forms.MenuItem menuItemProcessResume;
		private System.Windows.Forms.MenuItem menuItemProcessAbort;
		private System.Windows.Forms.MenuItem menuItemProcessStart;
		private System.Windows.Forms.MenuItem menuItemScheduleExecute;
		private System.Windows.Forms.MenuItem menuItemScheduleEnable;
		private System.Windows.Forms.MenuItem menuItemScheduleSuspend;

		private System.Windows.Forms.MenuItem menuItemProcessSuspend;

		#region Member Variables

		/// <summary>
		/// The selected node in the MMC snapin. (if there is a selection)
		/// </summary>
		ActivitiesNode contextNode;
		/// <summary>
		/// Taken from the node in the ContextNode setter; every list loader and menu handler reads
		/// through it, so they need a non-null ActivitiesNode to have been assigned first.
		/// </summary>
		private ActivitiesModel activitiesModel;
		/// <summary>
		/// Re-entry guard for DoRefresh; true only while a refresh is in progress.
		/// </summary>
		private bool refreshIsRunning;

		#endregion

		/// <summary>
		/// The icons are added after InitializeComponent, which has already attached the image list
		/// to the views. The order of the Add calls fixes the indexes used later: 0 for spooler
		/// rows, 1 and 2 for processes, and 3, 5, 6 and 7 for schedules.
		/// </summary>
		public ActivitiesForm()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// adding icons to the imagelist
			imglActivitites.Images.Add(Resource_Icon_History_Small.GetIcon()); //0
			imglActivitites.Images.Add(Resource_Icon_Process_Open_Small.GetIcon());//1
			imglActivitites.Images.Add(Resource_Icon_Process_NotConfigured_Small.GetIcon());//2
			imglActivitites.Images.Add(Resource_Icon_Schedules_Closed_Small.GetIcon());//3
			imglActivitites.Images.Add(Resource_Icon_Schedules_Disabled_Small.GetIcon());//4
			// Indexes 4 and 5 hold the same icon; CreateScheduleItem uses 5 for disabled recurring
			// schedules.
			imglActivitites.Images.Add(Resource_Icon_Schedules_Disabled_Small.GetIcon());//5
			imglActivitites.Images.Add(Resource_Icon_Schedules_Manual_Small.GetIcon());	 //6
			imglActivitites.Images.Add(Resource_Icon_Schedules_NotConfigured_Small.GetIcon());//7
			
			// initialize variables
			this.contextNode = null;
			this.activitiesModel = null;
			this.refreshIsRunning = false;
			// Starts unselected, so the timer stays off until the node raises its select event.
			this.isNodeSelected = false;
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				// The timer is stopped first so that no further Elapsed refresh is raised while
				// the control is being torn down.
				timerActivity.Close();
				timerActivity.Dispose();
				// Unsubscribing drops the node's references to this control's handlers, so the
				// node no longer calls into a disposed control.
				RemoveEventHandler();
				if(components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivitiesForm));
			this.lvRunningProcesses = new System.Windows.Forms.ListView();
			this.clmProcessId = new System.Windows.Forms.ColumnHeader();
			this.clmHeaderProcessName = new System.Windows.Forms.ColumnHeader();
			this.clmSchedule = new System.Windows.Forms.ColumnHeader();
			this.clmHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.clmHeaderProgress = new System.Windows.Forms.ColumnHeader();
			this.clmHeaderStartTime = new System.Windows.Forms.ColumnHeader();
			this.clmHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.ctxRunningProcesses = new System.Windows.Forms.ContextMenu();
			this.menuItemProcessSuspend = new System.Windows.Forms.MenuItem();
			this.menuItemProcessResume = new System.Windows.Forms.MenuItem();
			this.menuItemProcessAbort = new System.Windows.Forms.MenuItem();
			this.imglActivitites = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lvSchedules = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.label2 = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lvProcesses = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.ctxProcesses = new System.Windows.Forms.ContextMenu();
			this.menuItemProcessStart = new System.Windows.Forms.MenuItem();
			this.label3 = new System.Windows.Forms.Label();
			this.ctxSchedules = new System.Windows.Forms.ContextMenu();
			this.menuItemScheduleExecute = new System.Windows.Forms.MenuItem();
			this.ctxSchedulesRunning = new System.Windows.Forms.ContextMenu();
			this.menuItemScheduleSuspend = new System.Windows.Forms.MenuItem();
			this.menuItemScheduleEnable = new System.Windows.Forms.MenuItem();
			this.timerActivity = new System.Timers.Timer();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerActivity)).BeginInit();
			this.SuspendLayout();
			// 
			// lvRunningProcesses
			// 
			this.lvRunningProcesses.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvRunningProcesses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				 this.clmProcessId,
																				 this.clmHeaderProcessName,
																				 this.clmSchedule,
																				 this.clmHeaderStatus,
																				 this.clmHeaderProgress,
																				 this.clmHeaderStartTime,
																				 this.clmHeaderDescription});
			this.lvRunningProcesses.ContextMenu = this.ctxRunningProcesses;
			resources.ApplyResources(this.lvRunningProcesses, "lvRunningProcesses");
			this.lvRunningProcesses.FullRowSelect = true;
			this.lvRunningProcesses.HideSelection = false;
			this.lvRunningProcesses.MultiSelect = false;
			this.lvRunningProcesses.Name = "lvRunningProcesses";
			this.lvRunningProcesses.SmallImageList = this.imglActivitites;
			this.lvRunningProcesses.UseCompatibleStateImageBehavior = false;
			this.lvRunningProcesses.View = System.Windows.Forms.View.Details;
			this.lvRunningProcesses.SelectedIndexChanged += new System.EventHandler(this.lvRunningProcesses_SelectedIndexChanged);
			// 
			// clmProcessId
			// 
			resources.ApplyResources(this.clmProcessId, "clmProcessId");
			// 
			// clmHeaderProcessName
			// 
			resources.ApplyResources(this.clmHeaderProcessName, "clmHeaderProcessName");
			// 
			// clmSchedule
			// 
			resources.ApplyResources(this.clmSchedule, "clmSchedule");
			// 
			// clmHeaderStatus
			// 
			resources.ApplyResources(this.clmHeaderStatus, "clmHeaderStatus");
			// 
			// clmHeaderProgress
			// 
			resources.ApplyResources(this.clmHeaderProgress, "clmHeaderProgress");
			// 
			// clmHeaderStartTime
			// 
			resources.ApplyResources(this.clmHeaderStartTime, "clmHeaderStartTime");
			// 
			// clmHeaderDescription
			// 
			resources.ApplyResources(this.clmHeaderDescription, "clmHeaderDescription");
			// 
			// ctxRunningProcesses
			// 
			this.ctxRunningProcesses.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.menuItemProcessSuspend,
																				 this.menuItemProcessResume,
																				 this.menuItemProcessAbort});
			// 
			// menuItemProcessSuspend
			// 
			this.menuItemProcessSuspend.Index = 0;
			resources.ApplyResources(this.menuItemProcessSuspend, "menuItemProcessSuspend");
			this.menuItemProcessSuspend.Click += new System.EventHandler(this.ProcessSuspendClicked);
			// 
			// menuItemProcessResume
			// 
			this.menuItemProcessResume.Index = 1;
			resources.ApplyResources(this.menuItemProcessResume, "menuItemProcessResume");
			this.menuItemProcessResume.Click += new System.EventHandler(this.ProcessResumeClicked);
			// 
			// menuItemProcessAbort
			// 
			this.menuItemProcessAbort.Index = 2;
			resources.ApplyResources(this.menuItemProcessAbort, "menuItemProcessAbort");
			this.menuItemProcessAbort.Click += new System.EventHandler(this.ProcessAbortClicked);
			// 
			// imglActivitites
			// 
			this.imglActivitites.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imglActivitites, "imglActivitites");
			this.imglActivitites.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.lvRunningProcesses);
			this.panel1.Controls.Add(this.label1);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Controls.Add(this.lvSchedules);
			this.panel2.Controls.Add(this.label2);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// lvSchedules
			// 
			this.lvSchedules.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvSchedules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																			this.columnHeader1,
																			this.columnHeader5,
																			this.columnHeader6});
			resources.ApplyResources(this.lvSchedules, "lvSchedules");
			this.lvSchedules.FullRowSelect = true;
			this.lvSchedules.HideSelection = false;
			this.lvSchedules.MultiSelect = false;
			this.lvSchedules.Name = "lvSchedules";
			this.lvSchedules.SmallImageList = this.imglActivitites;
			this.lvSchedules.UseCompatibleStateImageBehavior = false;
			this.lvSchedules.View = System.Windows.Forms.View.Details;
			this.lvSchedules.SelectedIndexChanged += new System.EventHandler(this.lvSchedules_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// splitter2
			// 
			resources.ApplyResources(this.splitter2, "splitter2");
			this.splitter2.Name = "splitter2";
			this.splitter2.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.Controls.Add(this.lvProcesses);
			this.panel3.Controls.Add(this.label3);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// lvProcesses
			// 
			this.lvProcesses.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvProcesses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																			this.columnHeader7,
																			this.columnHeader10});
			this.lvProcesses.ContextMenu = this.ctxProcesses;
			resources.ApplyResources(this.lvProcesses, "lvProcesses");
			this.lvProcesses.FullRowSelect = true;
			this.lvProcesses.HideSelection = false;
			this.lvProcesses.MultiSelect = false;
			this.lvProcesses.Name = "lvProcesses";
			this.lvProcesses.SmallImageList = this.imglActivitites;
			this.lvProcesses.UseCompatibleStateImageBehavior = false;
			this.lvProcesses.View = System.Windows.Forms.View.Details;
			this.lvProcesses.SelectedIndexChanged += new System.EventHandler(this.lvProcesses_SelectedIndexChanged);
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader10
			// 
			resources.ApplyResources(this.columnHeader10, "columnHeader10");
			// 
			// ctxProcesses
			// 
			this.ctxProcesses.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																			this.menuItemProcessStart});
			// 
			// menuItemProcessStart
			// 
			this.menuItemProcessStart.Index = 0;
			resources.ApplyResources(this.menuItemProcessStart, "menuItemProcessStart");
			this.menuItemProcessStart.Click += new System.EventHandler(this.ProcessStartClicked);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// menuItemScheduleExecute
			// 
			this.menuItemScheduleExecute.Index = 0;
			resources.ApplyResources(this.menuItemScheduleExecute, "menuItemScheduleExecute");
			this.menuItemScheduleExecute.Click += new System.EventHandler(this.ScheduleExecuteClicked);
			// 
			// ctxSchedulesRunning
			// 
			this.ctxSchedulesRunning.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				 this.menuItemScheduleExecute,
																				 this.menuItemScheduleSuspend});
			// 
			// menuItemScheduleSuspend
			// 
			this.menuItemScheduleSuspend.Index = 1;
			resources.ApplyResources(this.menuItemScheduleSuspend, "menuItemScheduleSuspend");
			this.menuItemScheduleSuspend.Click += new System.EventHandler(this.BreakSchedule);
			// 
			// menuItemScheduleEnable
			// 
			this.menuItemScheduleEnable.Index = -1;
			resources.ApplyResources(this.menuItemScheduleEnable, "menuItemScheduleEnable");
			this.menuItemScheduleEnable.Click += new System.EventHandler(this.ScheduleEnableClicked);
			// 
			// timerActivity
			// 
			this.timerActivity.Interval = 10000;
			this.timerActivity.SynchronizingObject = this;
			this.timerActivity.Elapsed += new System.Timers.ElapsedEventHandler(this.timerActivity_Elapsed);
			// 
			// ActivitiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.panel1);
			this.Name = "ActivitiesForm";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timerActivity)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region ISnapinLink Members

		/// <summary>
		/// ISnapinLink member; the snap-in assigns the node this view belongs to.
		/// </summary>
		public LANSANIA.MMC.Library.BaseNode ContextNode
		{   
			get
			{           			
				return contextNode;
			}
			set
			{
				// Handlers are removed from the previous node before it is replaced; otherwise the
				// old node would keep triggering refreshes here.
				this.RemoveEventHandler();

				// The "as" cast means any node that is not an ActivitiesNode is treated like null,
				// which only stops the timer and leaves the lists as they are.
				contextNode = value as ActivitiesNode;
				if (contextNode == null)
					this.timerActivity.Enabled = false;
				else
				{
					// The model must be set before DoRefresh, because every loader reads
					// activitiesModel.
					activitiesModel = contextNode.ActivitiesModel;
					this.AddEventHandler();

					// Loads the lists at once instead of waiting for the first timer tick.
					this.DoRefresh();

					// The timer should only be active if our node is currently active
					timerActivity.Enabled = isNodeSelected;
				}
			}
		}
		#endregion



		#region Schedules
		/// <summary>
		/// adds schedule-items to the schedule-list view
		/// </summary>
		private void ListSchedules()
		{
			// Fetches the schedules from the server and stores them in the shared
			// CollaborationInfo.ScheduleInfos cache before building one row per schedule.
			CollaborationModel collaborationModel = this.activitiesModel.CollaborationModel;

			try
			{
				this.lvSchedules.BeginUpdate();
				this.lvSchedules.Items.Clear();
				// Replaces the cached list that ScheduleDisplayName reads when the spooler list is
				// built.
				collaborationModel.CollaborationInfo.ScheduleInfos = collaborationModel.CollaborationService.ScheduleInfoServices.GetScheduleInfos();
				foreach(ScheduleInfo scheduleInfo in collaborationModel.CollaborationInfo.ScheduleInfos)
				{
					lvSchedules.Items.Add(this.CreateScheduleItem(scheduleInfo));
				}
				// Called with null args to reset the context menu; after Clear nothing is
				// selected, so the menu ends up null.
				this.lvSchedules_SelectedIndexChanged(this, null);
			}
			catch (System.Net.Sockets.SocketException)
			{
				// Only socket errors are handled here; other exceptions pass to the caller after
				// EndUpdate runs in finally.
				this.ShowServerMessage();
			}
			finally
			{
				this.lvSchedules.EndUpdate();
			}
		}


		/// <summary>
		/// create schedule item
		/// </summary>
		/// <param name="scheduleInfo">schedule info</param>
		/// <returns>returns schedule item</returns>
		private ListViewItem CreateScheduleItem(ScheduleInfo scheduleInfo)
		{
			ListViewItem scheduleItem;  //create listviewitem instance
			int scheduleImageIndex;     //imageindex

			// Later checks override earlier ones: not configured or not referencing (7) beats
			// one-shot (6), which beats enabled (3) or disabled (5). For example, an enabled
			// one-shot schedule that is not configured gets icon 7.
			if (scheduleInfo.Enabled)
				scheduleImageIndex = 3;
			else
				scheduleImageIndex = 5;

			if (scheduleInfo.Recurrence == ScheduleRecurrence.OneShot)
				scheduleImageIndex = 6;

			if (!scheduleInfo.IsConfigured || !scheduleInfo.IsReferencing)
				scheduleImageIndex = 7;
			
			scheduleItem = new ListViewItem(scheduleInfo.DisplayName, scheduleImageIndex);
			// DateTime.MinValue means there is no next run; one-shot schedules then show the "not
			// scheduled" text, and recurring ones show the "disabled" text.
			if (scheduleInfo.Recurrence == ScheduleRecurrence.OneShot)
			{
				scheduleItem.SubItems.Add(scheduleInfo.NextExecution == DateTime.MinValue 
					? Resource_ScheduleNode_NotScheduled.GetString()
					: CommonHelpers.ToLocalTime(scheduleInfo.NextExecution).ToString());
			}
			else
			{
				scheduleItem.SubItems.Add(scheduleInfo.NextExecution == DateTime.MinValue 
					? Resource_ScheduleNode_Disabled.GetString()
					: CommonHelpers.ToLocalTime(scheduleInfo.NextExecution).ToString());
			}

			// The third column lists the display names of the processes the schedule refers to.
			scheduleItem.SubItems.Add(ProcessesDisplayNames(scheduleInfo.ProcessesList));
			// The Tag carries the ScheduleInfo that the context menu and the enable/break/execute
			// handlers read back.
			scheduleItem.Tag = scheduleInfo;
			return scheduleItem;
		}


		/// <summary>
		/// builds a display string from a list of process keys-names
		/// </summary>
		/// <param name="processesList">process-key-names</param>
		/// <returns>returns display-name-string</returns>
		private string ProcessesDisplayNames(string processesList)
		{
			string processesDisplayNames = String.Empty;

			// Null or empty input gives an empty string without any lookup.
			if (processesList == null || processesList.Length == 0)
				return processesDisplayNames;

			// Keys are separated by semicolons, for example "A;B".
			string[] processes = processesList.Split(';');

			foreach(string processKey in processes)
			{
				// Looked up in the ProcessInfos cache filled by ListProcesses; keys with no match
				// (null) are skipped.
				ProcessInfo process = activitiesModel.CollaborationModel.CollaborationInfo.ProcessInfos[processKey];
				if (process != null)
				{
					processesDisplayNames += process.DisplayName + "; ";
				}
			}
			// Strips the trailing "; ". With display names Alpha and Beta, "Alpha; Beta; " becomes
			// "Alpha; Beta". If no key matches, the string stays empty.
			if (processesDisplayNames.Length > 2)
				processesDisplayNames = processesDisplayNames.Substring(0, processesDisplayNames.Length - 2);

			return processesDisplayNames;
		}



		/// <summary>
		/// handles when a schedule item is selected in the schedule-list view
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lvSchedules_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//sets chontext menu = null
			lvSchedules.ContextMenu = null;

			//if one item are selected
			if (lvSchedules.SelectedItems.Count == 1)
			{
				// A menu is built only for exactly one selected row; MultiSelect is off in the
				// designer.
				this.RefreshScheduleContextMenu(lvSchedules.SelectedItems[0]);
			}
		}


		/// <summary>
		/// renew/create right click menu
		/// </summary>
		/// <param name="item">schedule-item</param>
		private void RefreshScheduleContextMenu(ListViewItem item)
		{
			lvSchedules.ContextMenu = null; // set ContextMenu = null, because there are menu- items left in it

			if (item != null)
			{
				ScheduleInfo scheduleInfo = item.Tag as ScheduleInfo;
				if (scheduleInfo != null)
				{
					// The menu is rebuilt from scratch for each selection, so the items always
					// match the current schedule's state.
					this.ctxSchedules.MenuItems.Clear(); // cut out all menu-items
					// For recurring schedules, Enable and Suspend are mutually exclusive by
					// Enabled; one-shot schedules get neither.
					if (scheduleInfo.Recurrence != ScheduleRecurrence.OneShot && ! scheduleInfo.Enabled)
					{
						this.ctxSchedules.MenuItems.Add(this.menuItemScheduleEnable);
					}
					if (scheduleInfo.Recurrence != ScheduleRecurrence.OneShot && scheduleInfo.Enabled)
					{
						this.ctxSchedules.MenuItems.Add(this.menuItemScheduleSuspend);
					}

					// Execute is offered only when the schedule is both configured and
					// referencing, the same condition that keeps it off icon 7.
					if (scheduleInfo.IsConfigured && scheduleInfo.IsReferencing)
					{
						this.ctxSchedules.MenuItems.Add(this.menuItemScheduleExecute);
					}
					lvSchedules.ContextMenu = this.ctxSchedules; // hang in the ContextMenu
				}
				else
				{
					// A row whose Tag is not a ScheduleInfo gets the designer's
					// ctxSchedulesRunning menu instead.
					this.lvSchedules.ContextMenu = this.ctxSchedulesRunning;
				}
			}
		}


		/// <summary>
		/// execute schedule
		/// </summary>
		/// <param name="sender">selected</param>
		/// <param name="e"></param>
		private void ScheduleExecuteClicked(object sender, System.EventArgs e)
		{
			CollaborationModel collaborationModel = this.activitiesModel.CollaborationModel;

			if (this.lvSchedules.SelectedItems.Count == 1)
			{
				ScheduleInfo scheduleInfo = this.lvSchedules.SelectedItems[0].Tag as ScheduleInfo;
				if (scheduleInfo != null)
				{
					try
					{
						// Runs the schedule on the server by its Name. The list is not reloaded
						// here, so the result shows up on the next refresh.
						collaborationModel.CollaborationService.ScheduleInfoServices.ExecuteScheduleInfo(scheduleInfo.Name);
					}
					catch (Exception)
					{
						// Any failure, including a socket error, shows the configuration-error
						// warning instead of the lost-server message.
						this.contextNode.Snapin.ShowMessageBox(Resource_ConfigurationException.GetString(),
							Resource_Warning.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
					}
				}
			}
		}

		/// <summary>
		/// calls the function <see cref="EnableOrBreakSchedule"/> and enables the schedule
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ScheduleEnableClicked(object sender, System.EventArgs e)
		{
			// Acts only on a single selected row; the helper then rebuilds that row from the
			// server's answer.
			if (this.lvSchedules.SelectedItems.Count == 1)
			{
				EnableOrBreakSchedule(true, lvSchedules.SelectedItems[0]);
			}
		}

		/// <summary>
		/// enables a schedule
		/// </summary>
		/// <param name="enable">enable or break schedule</param>
		/// <param name="item">selected schedule-item</param>
		private void EnableOrBreakSchedule(bool enable, ListViewItem item)
		{
			// Sends the change to the server and keeps the schedules model and the list row in
			// step with whatever the server returns, even when the call fails.
			CollaborationModel collaborationModel = this.activitiesModel.CollaborationModel;

			try
			{
				ScheduleInfo scheduleInfo = item.Tag as ScheduleInfo;
				if (scheduleInfo != null)
				{
					if (enable)
					{
						// Enabled is set on the local object before UpdateScheduleInfo, so the
						// update sends the enabled state; breaking needs only the name.
						scheduleInfo.Enabled = true;
					}

					// The schedule is removed from SchedulesModel here and added back in the
					// finally block below, so the model ends up holding the object the server
					// returned rather than the edited one.
					try
					{
						// OriginalValuesAccepted
						this.activitiesModel.CollaborationModel.SchedulesModel.ScheduleInfos.Remove(scheduleInfo);
					}
					catch (System.Net.Sockets.SocketException) 
					{
						// socket exceptions are handled by the outer catch
						throw;
					}
					catch (Exception ex)
					{
						// other types of exceptions are only logged
						collaborationModel.LogManager.Append(ex, "Error in Activities Form");
					}
					// The service is taken from the schedule object itself, not from the
					// collaboration service.
					IScheduleInfoServices services = scheduleInfo.Service as IScheduleInfoServices;

					try
					{
						try
						{
							// Both calls return the server's new ScheduleInfo, which replaces the
							// local one.
							if (enable)
							{
								scheduleInfo = services.UpdateScheduleInfo(scheduleInfo.Name, scheduleInfo);
							}
							else
							{
								scheduleInfo = services.BreakScheduleInfo(scheduleInfo.Name);
							}
						}
						catch (SynchronizationConflictException)
						{
							// On a synchronization conflict, the current state is reloaded from
							// the server and the user is warned.
							scheduleInfo = services.GetScheduleInfo(scheduleInfo.Name);
							this.contextNode.Snapin.ShowMessageBox(Resource_ActivitiesForm_Schedule_SynchronizationError.GetString(),
								Resource_SynchronizationException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
						}
						catch(ConfigurationException) 
						{
							// A ConfigurationException only reloads the current state, without a
							// message.
							scheduleInfo = services.GetScheduleInfo(scheduleInfo.Name);
						}
					}
					finally
					{

						// OriginalValuesRefused
						this.activitiesModel.CollaborationModel.SchedulesModel.ScheduleInfos.Add(scheduleInfo);

						// The row is replaced at the same index by a fresh item built from the
						// returned schedule, reselected, and given a rebuilt menu. This runs even
						// when the server call threw.
						int scheduleIndex = item.Index;
						this.lvSchedules.Items.Remove(item);
						item = null;
						item = this.lvSchedules.Items.Insert(scheduleIndex, this.CreateScheduleItem(scheduleInfo));
						item.Selected = true;
						RefreshScheduleContextMenu(item);
					}
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
				// Socket errors rethrown from the inner blocks end up here.
				this.ShowServerMessage();
			}
		}


		/// <summary>
		/// calls the function <see cref="EnableOrBreakSchedule"/> and breaks a schedule 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BreakSchedule(object sender, System.EventArgs e)
		{
			// Same single-selection check as ScheduleEnableClicked, but passes false so that the
			// helper breaks the schedule.
			if (this.lvSchedules.SelectedItems.Count == 1)
			{
				this.EnableOrBreakSchedule(false, this.lvSchedules.SelectedItems[0]);
			}
		}

		#endregion

		#region Spooler

        /// <summary>
        /// Lists all spooler items in the inner list view
        /// </summary>
		public void ListSpoolerItems()
		{
			// Socket errors are not caught here; they reach the caller, for example the timer
			// handler or ProcessStartClicked.
			try
			{
				this.lvRunningProcesses.BeginUpdate();
				this.lvRunningProcesses.Items.Clear();

				SpoolerUnitInfo spoolerUnitInfo;
				// Units are walked by index. Within each unit, executed processes are listed
				// before pending ones, and every row is tagged with its unit.
				SpoolerInfo spoolerInfo = this.activitiesModel.SpoolerServices.GetSpoolerInfo();
				for (int spoolerIndex = 0; spoolerIndex < spoolerInfo.GetNumberOfSpoolerUnits(); spoolerIndex++)
				{
					spoolerUnitInfo = spoolerInfo.GetSpoolerUnit(spoolerIndex);
					foreach(SpoolerProcessInfo spooler in spoolerUnitInfo.ProcessesExecuted)
					{
						this.lvRunningProcesses.Items.Add((this.GenerateListViewItem(spooler, spoolerUnitInfo)));
					}
					foreach(SpoolerProcessInfo spooler in spoolerUnitInfo.ProcessesToExecute)
					{
						this.lvRunningProcesses.Items.Add((this.GenerateListViewItem(spooler, spoolerUnitInfo)));
					}
				}

				// Resets the context menu to match the now-empty selection.
				this.lvRunningProcesses_SelectedIndexChanged(this, null);
			}
			finally
			{
				this.lvRunningProcesses.EndUpdate();
			}
		}

		/// <summary>
		/// gets Display Name of the current schedule
		/// </summary>
		/// <param name="scheduleName">schedule-key-name</param>
		/// <returns>schedule display name</returns>
		private string ScheduleDisplayName(string scheduleName)
		{
			ScheduleInfo scheduleInfo = null;

			try
			{
				// Reads the schedule cache left by the last ListSchedules call, not the server.
				scheduleInfo = this.activitiesModel.CollaborationModel.CollaborationInfo.ScheduleInfos[scheduleName];
			}
			catch(System.Net.Sockets.SocketException)
			{
				string messageText = Resource_LostServerException_Text.GetString();

				// The grandparent node is cast to ServerNode; if CheckServer returns true, the
				// text that asks to close the console is shown instead.
				if (((ServerNode)this.contextNode.ParentNode.ParentNode).ServerModel.CheckServer())
				{
					messageText = Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				System.Windows.Forms.MessageBox.Show(this, messageText, Resource_LostServerException_Caption.GetString(), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// A spooler unit with no matching schedule is shown as started manually.
			if (scheduleInfo != null)
				return scheduleInfo.DisplayName;
			else
				return Resource_HistoryNode_Originator_StartedManually.GetString();
		}

		/// <summary>
		/// gets Display Name of the current process
		/// </summary>
		/// <param name="processName">process-key-name</param>
		/// <returns>process display name</returns>
		private string ProcessDisplayName(string processName)
		{
			ProcessInfo processInfo = null;

			try
			{
				processInfo = this.activitiesModel.CollaborationModel.CollaborationInfo.ProcessInfos[processName];
			}
			catch(System.Net.Sockets.SocketException)
			{
				ShowServerMessage();
			}
			// Falls back to the raw key when the process is not in the cache.
			if (processInfo != null)
				return processInfo.DisplayName;
			else
				return processName;
		}


		/// <summary>
		/// Fills a ListViewItem with spooler information
		/// </summary>
		/// <param name="spoolerProcessInfo">current <see cref="SpoolerProcessInfo"/></param>
		/// <param name="spoolerUnitInfo">current <see cref="SpoolerUnitInfo"/></param>
		/// <returns>listview-item</returns>
		private ListViewItem GenerateListViewItem(SpoolerProcessInfo spoolerProcessInfo, SpoolerUnitInfo spoolerUnitInfo)
		{
			// Produces the seven columns of the running list in designer order: id, process,
			// schedule, status, progress, start time and description. Both branches below add the
			// last three.
			ProcessExecutionProgress progress = default(ProcessExecutionProgress);
			ListViewItem item;
			
			// Icon 0 is used for every spooler row; the id column is blank when no ProcessId is
			// set.
			if (spoolerProcessInfo.ProcessId != null)
				item = new ListViewItem(spoolerProcessInfo.ProcessId.HashId, 0);
			else
				item = new ListViewItem(string.Empty, 0);
			item.SubItems.Add(ProcessDisplayName(spoolerProcessInfo.Process));
			item.SubItems.Add(ScheduleDisplayName(spoolerUnitInfo.ScheduleName));
			// The execution state's enum name is used as a resource key to get the displayed text.
			item.SubItems.Add(ResourceFactory.CreateStringResource(spoolerUnitInfo.ExecutionState.ToString()).GetResource());

			if (spoolerProcessInfo.ProcessExecutionProgress != null)
			{
				progress = (ProcessExecutionProgress)spoolerProcessInfo.ProcessExecutionProgress;
				string progressText;
				// Item 3 of 10 at step 2 of 5 gives "3/10 (2/5)"; with TotalItems 0 it gives "3
				// (2/5)".
				if (progress.TotalItems > 0)
				{
					progressText = string.Format("{0}/{1}", progress.CurrentItem.ToString(), progress.TotalItems.ToString());
				}
				else
				{
					progressText = string.Format("{0}", progress.CurrentItem.ToString());
				}

				progressText += string.Format(" ({0}/{1})", progress.CurrentStep.ToString(), progress.TotalSteps.ToString()); //(x/y) statt x/y
				item.SubItems.Add(progressText);
				// DateTime.MinValue marks a start date that is not set and leaves the column
				// blank.
				if (spoolerProcessInfo.StartDate != DateTime.MinValue)
				{
					item.SubItems.Add(CommonHelpers.ToLocalTime(spoolerProcessInfo.StartDate).ToString());
				}
				else
				{
					item.SubItems.Add(string.Empty);
				}
				// Shows "item (step)", or the item alone, or a blank; a step description without
				// an item description is not shown.
				if (progress.ItemDescription != null && progress.ItemDescription.Length > 0)
				{
					if (progress.StepDescription != null && progress.StepDescription.Length > 0)
					{
						item.SubItems.Add(string.Format("{0} ({1})", progress.ItemDescription, progress.StepDescription));
					}
					else
					{
						item.SubItems.Add(progress.ItemDescription);
					}
				}
				else
				{
					item.SubItems.Add(string.Empty);
				}
			}
			else
			{
				// Without progress data, the progress and description columns stay blank.
				item.SubItems.Add(string.Empty);
				if (spoolerProcessInfo.StartDate != DateTime.MinValue)
				{
					item.SubItems.Add(CommonHelpers.ToLocalTime(spoolerProcessInfo.StartDate).ToString());
				}
				else
				{
					item.SubItems.Add(string.Empty);
				}
				item.SubItems.Add(string.Empty);
			}

			// The Tag is the unit, not the process, so suspend, resume and abort act on the whole
			// spooler unit.
			item.Tag = spoolerUnitInfo;

			return item;
		}

		/// <summary>
		/// handles the selection of an item in lv
		/// </summary>
		/// <param name="sender">listview</param>
		/// <param name="e"></param>
		private void lvRunningProcesses_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The menu is attached only while a row is selected.
			if (this.lvRunningProcesses.SelectedItems.Count == 0)
			{
				this.lvRunningProcesses.ContextMenu = null;
			}
			else
			{
				this.lvRunningProcesses.ContextMenu = this.ctxRunningProcesses;
			}
		}


		/// <summary>
		/// handles the context menu method suspend
		/// </summary>
		/// <param name="sender">suspend-menu-entry</param>
		/// <param name="e"></param>
		private void ProcessSuspendClicked(object sender, System.EventArgs e)
		{
			if (this.lvRunningProcesses.SelectedItems.Count == 1)
			{
				SpoolerUnitInfo spoolerUnitInfo = lvRunningProcesses.SelectedItems[0].Tag as SpoolerUnitInfo;
				if (spoolerUnitInfo != null)
				{

					try
					{
						// Suspends by unit name; the list changes only on the next refresh.
						activitiesModel.CollaborationModel.CollaborationService.SpoolerServices.SuspendSpoolerUnit(spoolerUnitInfo.Name);
					}
					catch (System.Net.Sockets.SocketException)
					{
						this.ShowServerMessage();
					}
					catch (Exception)
					{
						// Any error other than a socket error gets the generic "operation failed"
						// box.
						string description = Resource_ActivitiesForm_OperationFailed.GetString();
						this.contextNode.Snapin.ShowMessageBox(description, Resource_Error.GetString(), 
							MessageBoxButtons.OK, MessageBoxIcons.Error);
					}

				}
			}
		}

		/// <summary>
		/// handles the context menu method resume
		/// </summary>
		/// <param name="sender">resume-menu-entry</param>
		/// <param name="e"></param>
		private void ProcessResumeClicked(object sender, System.EventArgs e)
		{
			if (this.lvRunningProcesses.SelectedItems.Count == 1)
			{
				SpoolerUnitInfo spoolerUnitInfo = lvRunningProcesses.SelectedItems[0].Tag as SpoolerUnitInfo;
				if (spoolerUnitInfo != null)
				{

					try
					{
						// Resume follows the same pattern as suspend.
						activitiesModel.CollaborationModel.CollaborationService.SpoolerServices.ResumeSpoolerUnit(spoolerUnitInfo.Name);
					}
					catch (System.Net.Sockets.SocketException)
					{
						this.ShowServerMessage();
					}
					catch (Exception)
					{
						string description = Resource_ActivitiesForm_OperationFailed.GetString();
						this.contextNode.Snapin.ShowMessageBox(description, Resource_Error.GetString(), 
							MessageBoxButtons.OK, MessageBoxIcons.Error);
					}
				}
			}
		}


		/// <summary>
		/// handles the context menu method abort
		/// </summary>
		/// <param name="sender">abort-menu-entry</param>
		/// <param name="e"></param>
		private void ProcessAbortClicked(object sender, System.EventArgs e)
		{
			if (this.lvRunningProcesses.SelectedItems.Count == 1)
			{
				SpoolerUnitInfo spoolerUnitInfo = lvRunningProcesses.SelectedItems[0].Tag as SpoolerUnitInfo;
				if (spoolerUnitInfo != null)
				{

					try
					{
						// Abort follows the same pattern; the aborted row stays in the list until
						// the next refresh.
						activitiesModel.CollaborationModel.CollaborationService.SpoolerServices.AbortSpoolerUnit(spoolerUnitInfo.Name);
					}
					catch (System.Net.Sockets.SocketException)
					{
						this.ShowServerMessage();
					}
					catch (Exception)
					{
						string description = Resource_ActivitiesForm_OperationFailed.GetString();
						this.contextNode.Snapin.ShowMessageBox(description, Resource_Error.GetString(), 
							MessageBoxButtons.OK, MessageBoxIcons.Error);
					}
				}
			}
		}

		#endregion

		#region Process
		/// <summary>
		/// add all processes in the process list-view
		/// </summary>
		private void ListProcesses()
		{
			// Lists only processes that can run through a schedule, and refreshes the shared
			// ProcessInfos cache on the way.
			CollaborationModel collaborationModel = this.activitiesModel.CollaborationModel;

			try
			{
				lvProcesses.BeginUpdate();
				lvProcesses.Items.Clear();
				// Replaces the cache that ProcessesDisplayNames and ProcessDisplayName look names
				// up in.
				collaborationModel.CollaborationInfo.ProcessInfos = collaborationModel.CollaborationService.ProcessInfoServices.GetProcessInfos();

				foreach(ProcessInfo processInfo in collaborationModel.CollaborationInfo.ProcessInfos)
				{
					if (ProcessInfoHelper.IsExecutableViaSchedule(processInfo))
					{
						// Icon 1 is used for configured processes and icon 2 for those not
						// configured.
						ListViewItem item = new ListViewItem(processInfo.DisplayName, (processInfo.IsConfigured) ? 1 : 2);
						item.SubItems.Add(processInfo.Description);
						item.Tag = processInfo;
						lvProcesses.Items.Add(item);
					}
				}
				// Resets the menu, since nothing is selected after Clear.
				this.lvProcesses_SelectedIndexChanged(this, null);
			}
			finally
			{
				lvProcesses.EndUpdate();
			}
		}


		/// <summary>
		/// handles when a process item is selected on the process-list view
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lvProcesses_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			lvProcesses.ContextMenu = null;
			if (lvProcesses.SelectedItems.Count == 1)
			{
				ProcessInfo processInfo = lvProcesses.SelectedItems[0].Tag as ProcessInfo;
				// Only configured processes get the Start menu, so unconfigured ones cannot be
				// started from here.
				if (processInfo.IsConfigured)
				{
					lvProcesses.ContextMenu = this.ctxProcesses;
				}
			}
		}


		/// <summary>
		/// handles the context menu method start
		/// </summary>
		/// <param name="sender">start-menu-entry</param>
		/// <param name="e"></param>
		private void ProcessStartClicked(object sender, System.EventArgs e)
		{
			if (this.lvProcesses.SelectedItems.Count == 1)
			{
				ProcessInfo processInfo = this.lvProcesses.SelectedItems[0].Tag as ProcessInfo;
				if (processInfo != null)
				{
					try
					{
						// Starts the process on the server without waiting, then reloads the
						// spooler list right away so that the new run appears.
						this.activitiesModel.CollaborationModel.CollaborationService.SpoolerServices.ExecuteProcessAsynch(processInfo.Name, "Start", null);
						this.ListSpoolerItems();
					}
					catch (System.Net.Sockets.SocketException)
					{
						this.ShowServerMessage();
					}
					catch (Exception)
					{
						string description = Resource_ActivitiesForm_OperationFailed.GetString();
						this.contextNode.Snapin.ShowMessageBox(description, Resource_Error.GetString(), 
							MessageBoxButtons.OK, MessageBoxIcons.Error);
					}
				}
			}
		}

		#endregion process

		#region Utility

		/// <summary>
		/// shows a message that the connection to the server was lost
		/// </summary>
		private void ShowServerMessage()
		{
			string messageText = Resource_LostServerException_Text.GetString();

			// The node is assumed to sit two levels below a ServerNode; CheckServer decides which
			// of the two texts to show.
			if (((ServerNode)this.contextNode.ParentNode.ParentNode).ServerModel.CheckServer())
			{
				messageText = Resource_LostServerExceptionCloseMMC_Text.GetString();
			}

			this.contextNode.Snapin.ShowMessageBox(messageText, Resource_LostServerException_Caption.GetString(), 
				MessageBoxButtons.OK, MessageBoxIcons.Warning);
		}

		#endregion utility

		#region misc

		private void contextNode_OnRefreshEvent(object sender, System.EventArgs e)
		{
			// The node's refresh event goes through the same guarded DoRefresh.
			this.DoRefresh();
		}

		private void timerActivity_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				// The timer is turned off during the refresh so that ticks don't pile up. It is
				// turned back on only if the node is still selected; if an exception is thrown, it
				// stays off until the next select event.
				this.timerActivity.Enabled = false;
				this.DoRefresh();
				this.timerActivity.Enabled = this.isNodeSelected;
			}
			catch (System.Net.Sockets.SocketException)
			{
				ShowServerMessage();
			}
			catch (Exception ex)
			{
				try
				{
					// Other errors are only logged; logging can itself hit a socket error.
					activitiesModel.LogManager.Append(ex, "Error in Activities Form");
				}
				catch (System.Net.Sockets.SocketException)
				{
					ShowServerMessage();
				}
			}
		}

		private void DoRefresh()
		{
			// A refresh request that arrives while one is running is dropped, not queued.
			if (this.refreshIsRunning)
				return;
			try
			{
				this.refreshIsRunning = true;
				// The spooler list is built first, so its schedule and process names come from the
				// caches of the previous refresh. Processes are loaded before schedules, so
				// ProcessesDisplayNames sees the fresh process list.
				this.ListSpoolerItems();
				this.ListProcesses();
				this.ListSchedules();
			}
			finally
			{
				// The flag is cleared even on failure; otherwise every later refresh would be
				// skipped.
				this.refreshIsRunning = false;
			}
		}

		private void AddEventHandler()
		{
			if (this.contextNode != null)
			{
				// Refresh events reload the lists; select and deselect switch the timer on and
				// off.
				this.contextNode.OnRefreshEvent += new System.EventHandler(this.contextNode_OnRefreshEvent);
				this.contextNode.OnSelectScopeEvent += new NodeNotificationHandler(this.contextNode_OnSelectResultEvent);
				this.contextNode.OnDeselectScopeEvent += new NodeNotificationHandler(this.contextNode_OnDeselectScopeEvent);
			}
		}

		private void RemoveEventHandler()
		{
			if (this.contextNode != null)
			{
				// New delegates with the same target and method compare equal to the ones added,
				// so these removals detach them.
				this.contextNode.OnRefreshEvent -= new System.EventHandler(this.contextNode_OnRefreshEvent);
				this.contextNode.OnSelectScopeEvent -= new NodeNotificationHandler(this.contextNode_OnSelectResultEvent);
				this.contextNode.OnDeselectScopeEvent -= new NodeNotificationHandler(this.contextNode_OnDeselectScopeEvent);
			}
		}

		#endregion misc

		#region OnSelect/Deselect handling
		private void contextNode_OnSelectResultEvent(object sender, NodeEventArgs args)
			{
			// Selecting only starts the timer; the first timed refresh comes one interval later.
			this.isNodeSelected              = true;
			this.timerActivity.Enabled = true;
			}

		private void contextNode_OnDeselectScopeEvent(object sender, NodeEventArgs args)
			{
			// Deselecting stops periodic refreshes until the node is selected again.
			this.isNodeSelected              = false;
			this.timerActivity.Enabled = false;
			}

		/// <summary>
		/// First column of the running-processes list, holding the process hash id.
		/// </summary>
		private ColumnHeader clmProcessId;
		/// <summary>
		/// Tracks the node's select state; the ContextNode setter and the timer read it to decide
		/// whether the timer runs.
		/// </summary>
		private bool isNodeSelected;
		#endregion
		} // class ActivitiesForm
	} // namespace LANSANIA.MMC.SnapIn.Configuration.Forms
