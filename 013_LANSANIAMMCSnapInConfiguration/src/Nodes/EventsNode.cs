/*
 * Shows a collaboration's event log as a node whose result pane hosts EventsForm, with top menu
 * commands to clear the log and export it to text. The log file path comes from the collaboration
 * info through EventLogFileName. A refresh first raises OnRefreshEvent to its subscribers and then
 * runs the base refresh. Clearing the log also writes a log entry and refreshes, while exporting
 * writes one labeled text block per event.
 */
using System;
using System.Windows.Forms;
using System.IO;

using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;

using LANSANIA.Server.Definition.Models;

using LANSANIA.Diagnostics.Logging.Reader;

using MenuItem = LANSANIA.MMC.Library.MenuItem;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Summary description for EventsNode.
	/// </summary>
	public class EventsNode : FormNode
	{
		private CollaborationModel collaborationModel;

		private MenuItem clearEvents;
		private MenuItem exportEvents;

		/// <summary>
		/// Explicit accessors over the private delegate, which OnRefresh invokes.
		/// </summary>
		public event System.EventHandler OnRefreshEvent
		{
			add {	this.onRefreshEvent += value; }
			remove { this.onRefreshEvent -= value; }
		}
		private System.EventHandler onRefreshEvent;

		public EventsNode(SnapinBase snapin, CollaborationModel collaborationModel) : base(snapin)
		{
			this.childsInitialized = false;
			this.collaborationModel = collaborationModel;
			this.Initialize();
		}

		private void Initialize()
		{
			this.DisplayName = Resource_Events_DisplayName.GetString();
			this.controlType = typeof(EventsForm);

      this.OpenImageIndex = 45;
      this.ClosedImageIndex = 46;
      this.ResultImageIndex = 46;

      this.clearEvents = new MenuItem(Resource_EventsNode_EventLog_Clear.GetString(), Resource_EventsNode_EventLog_Clear_Hint.GetString());
      this.clearEvents.Handler += new MenuCommandHandler(NewMenuHandler_Cleanup);
      this.AddTopMenuItem(clearEvents);

      this.exportEvents = new MenuItem(Resource_EventsNode_EventLog_Export.GetString(), Resource_EventsNode_EventLog_Export_Hint.GetString());
      this.AddTopMenuItem(exportEvents);
      this.exportEvents.Handler += new MenuCommandHandler(NewMenuHandler_Export);

			MMC_Verbs |= 64u; 
			this.helpFile = Resource_HelpFile_EventNode.GetString();
		}

		public string EventLogFileName
		{
			// Returns null when either the model or its CollaborationInfo is missing.
			get 
			{
				if (this.collaborationModel == null || this.collaborationModel.CollaborationInfo == null)
				{
					return null;
				}
				return this.collaborationModel.CollaborationInfo.LogFile;
			}
		}

		public override void OnExpand() 
		{
			base.OnExpand ();
		}

		public override void OnDblClick()
		{
			this.Select();
			base.OnDblClick();
		}

		public override void OnRefresh ()
		{
			// The delegate is null when nothing has subscribed.
			if (this.onRefreshEvent != null)
			{
				this.onRefreshEvent(this, new EventArgs());
			}

			base.OnRefresh ();
		}


		/// <summary>
		/// Clears the log only after the user answers OK. The finally block logs the clearing and
		/// refreshes even if the reader throws, and the exception still propagates afterwards.
		/// </summary>
		protected void NewMenuHandler_Cleanup(object sender, BaseNode arg)
		{
			if (this.snapin.ShowMessageBox(Resource_EventsNode_EventLog_Cleanup.GetString(), Resource_EventsNode_EventLog_Cleanup_Caption.GetString(), MessageBoxButtons.OKCancel, MessageBoxIcons.Warning).Equals(System.Windows.Forms.DialogResult.OK))
			{
				try
				{
					EventFileBlockReader fileReader = new EventFileBlockReader(this.EventLogFileName);
					fileReader.Clear();
				}
				finally
				{
					// The message is formatted with the collaboration's name.
					this.snapin.LogManager.Append(Resource_EventsNode_EventLog_Cleared.GetString(this.collaborationModel.CollaborationInfo.Name));
					this.OnRefresh();
				}
			}
		}

		/// <summary>
		/// Writes each event as a labeled block in a text file chosen by the user. The file is
		/// overwritten, and OverwritePrompt asks the user first.
		/// </summary>
		protected void NewMenuHandler_Export(object sender, BaseNode arg)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.AddExtension = true;
			dlg.DefaultExt = ".txt";
			dlg.CheckPathExists = true;
			dlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.OverwritePrompt = true;
			dlg.Title = Resource_EventsNode_EventLog_Export_Hint.GetString();

			if (dlg.ShowDialog().Equals(DialogResult.OK))
			{
				EventFileEnumerator fileReader = new EventFileEnumerator(this.EventLogFileName);

				StreamWriter writer = new StreamWriter(dlg.FileName, false);
				try
				{
					while (fileReader.MoveNext())
					{
						LANSANIA.Diagnostics.Logging.LoggingEntry entry = fileReader.Current;

						writer.WriteLine("Event Type: \t" + entry.LogLevel);
						writer.WriteLine("Event Source:\t" + entry.Source);
						writer.WriteLine("Event Category:\t" + entry.Category);
						// Date and time use the current culture's short date and long time
						// formats.
						writer.WriteLine("Event Date:\t" + entry.DateTime.ToShortDateString());
						writer.WriteLine("Event Time:\t" + entry.DateTime.ToLongTimeString());
						writer.WriteLine("Machine:\t" + entry.MachineName);
						// A null user name is written as "(N/A)".
						writer.WriteLine("User Name:\t" + (entry.UserName == null ? "(N/A)" : entry.UserName));
						writer.WriteLine("Description:");
						writer.WriteLine(entry.Message);
						// WriteLine of a newline puts two blank lines after each message,
						// separating the events.
						writer.WriteLine(Environment.NewLine);
					}
				}
				finally
				{
					// Disposing the writer in finally flushes and closes the file even if reading
					// an entry throws.
					if (writer != null)
					{
						writer.Dispose();
					}
				}
			}			
		}
	}
}
