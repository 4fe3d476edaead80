using System;
using System.Diagnostics;
using System.Windows.Forms;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Systray.Resources;

namespace LANSANIA.Systray
{
	/// <summary>
	/// Content of one collaboration tab in the manager window: the spooler history of the
	/// collaboration (process, start, end, result), newest first; a column click sorts by it.
	/// </summary>
	public class CollaborationControl : UserControl
	{
		private ListView listView;
		private Sorter sorter = new Sorter();
		private SystrayStarter systrayStarter;
		private string collaborationName;

		public CollaborationControl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.listView = new ListView();
			this.listView.Dock = DockStyle.Fill;
			this.listView.View = View.Details;
			this.listView.FullRowSelect = true;
			this.listView.Columns.Add(Res.GetString("Process", this), 180, HorizontalAlignment.Left);
			this.listView.Columns.Add(Res.GetString("Started", this), 130, HorizontalAlignment.Left);
			this.listView.Columns.Add(Res.GetString("Ended", this), 130, HorizontalAlignment.Left);
			this.listView.Columns.Add(Res.GetString("Result", this), 120, HorizontalAlignment.Left);
			this.listView.ListViewItemSorter = this.sorter;
			this.listView.ColumnClick += new ColumnClickEventHandler(this.listView_ColumnClick);
			this.Controls.Add(this.listView);
			this.Name = "CollaborationControl";
		}

		public void Initialize(SystrayStarter systrayStarter, string collaborationName)
		{
			this.systrayStarter = systrayStarter;
			this.collaborationName = collaborationName;
			this.sorter.column = 1;
			Refresh();
		}

		/// <summary>
		/// Reads the history again from the server (also called from the form's refresh thread and F5).
		/// </summary>
		public override void Refresh()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(Refresh));
				return;
			}
			listView.BeginUpdate();
			try
			{
				ICollaborationService collaborationService = systrayStarter.ServerHandler.ServerService.GetCollaboration(collaborationName);
				listView.Items.Clear();
				foreach (SpoolerUnitInfo unit in collaborationService.GetSpoolerHistory())
				{
					ListViewItem item = new ListViewItem(unit.DisplayName);
					item.SubItems.Add(unit.StartDate == DateTime.MinValue ? "" : unit.StartDate.ToString());
					item.SubItems.Add(unit.EndDate == DateTime.MinValue ? "" : unit.EndDate.ToString());
					item.SubItems.Add(((ExecutionResult)unit.ExecutionResult).ToString());
					listView.Items.Add(item);
				}
				listView.Sort();
			}
			catch (Exception exc)
			{
				// WinForms calls Refresh itself too (e.g. when a message box disables the window),
				// also before Initialize and while the server is down: the list then stays as it is.
				if (systrayStarter != null)
				{
					systrayStarter.ServerHandler.LogError(exc, EventLogEntryType.Error);
				}
			}
			finally
			{
				listView.EndUpdate();
			}
			base.Refresh();
		}

		private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// A second click on the same column reverses the order.
			sorter.bAscending = sorter.column == e.Column ? !sorter.bAscending : true;
			sorter.column = e.Column;
			listView.Sort();
		}
	}
}
