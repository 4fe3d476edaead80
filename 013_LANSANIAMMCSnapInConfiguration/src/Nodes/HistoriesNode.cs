/*
 * Shows the execution history of a spooler as an MMC node, with one HistoryNode per executed
 * process of each spooler unit returned by the histories model. The list is rebuilt on refresh, on
 * show, and after a confirmed clear command deletes the history through the model.
 * InitializeChilds rebuilds only while childsInitialized is false, so every path that wants fresh
 * data clears the flag first. GetSortCompareInfo lets the start and end time columns sort as dates
 * rather than as text.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Security.Cryptography.X509Certificates;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using MMC;

using MenuItem = LANSANIA.MMC.Library.MenuItem;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Summary description for HistoriesNode.
	/// </summary>
	public class HistoriesNode : ScopeHeaderNode
	{
		private HistoriesModel	historiesModel			= null;
        private MenuItem        clearHistoryEntries     = null;

        public HistoriesNode(SnapinBase snapin, HistoriesModel historiesModel) : base(snapin) 
		{
			childsInitialized = false;
			this.historiesModel = historiesModel;
			Initialize();
		}

		private void Initialize()
		{
			// ScopeTreeNode
			DisplayName = Resources.Resource_HistoriesNode_DisplayName.GetString();
			OpenImageIndex = 42;
			ClosedImageIndex = 43;
			ResultImageIndex = 43;

			// ResultPane
			// Liste der Spalten
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_HistoriesNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_HistoriesNode_ColumnHeader_Originator.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_HistoriesNode_ColumnHeader_StartTime.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_HistoriesNode_ColumnHeader_EndTime.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_HistoriesNode_ColumnHeader_Status.GetString(), ColumnHeaderFormat.Left, 120));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_HistoriesNode_ColumnHeader_ProcessId.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resources.Resource_HistoriesNode_ColumnHeader_Details.GetString(), ColumnHeaderFormat.Left, 120));

			this.clearHistoryEntries = new MenuItem(Resources.Resource_HistoriesNode_Spooler_Clear.GetString(),
				Resources.Resource_HistoriesNode_Spooler_Clear_Hint.GetString());
            clearHistoryEntries.Handler += new MenuCommandHandler(this.NewMenuHandler_Cleanup);

			this.AddTopMenuItem(clearHistoryEntries);

			// MMC-Verbs
			base.MMC_Verbs |= MMC_VERB.Refresh;
			this.ViewMode = Library.ViewMode.Report;

			helpFile = Resources.Resource_HelpFile_HistoriesNode.GetString();
		}

		/// <summary>
		/// Clearing the flag forces InitializeChilds, called through AppendSubNodes, to rebuild.
		/// </summary>
		public override void OnRefresh()
		{
			childsInitialized = false;
			AppendSubNodes();
			base.OnRefresh();
		}
		
		/// <summary>
		/// The flag is not cleared here, so an expand after the first build only calls RefreshItem
		/// and keeps the existing children.
		/// </summary>
		public override void OnExpand()
		{
			AppendSubNodes();
			base.OnExpand();
		}

		public override void OnDblClick()
		{
			Select();
			base.OnDblClick();
		}

		private void AppendSubNodes() 
		{
			RefreshItem();
			InitializeChilds();
		}

		/// <summary>
		/// Each time the node is shown, the children are fetched and rebuilt; hiding it leaves them
		/// as they are.
		/// </summary>
		public override void OnShow(bool show)
		{
			if(show)
			{
				childsInitialized = false;
				InitializeChilds();
			}
			base.OnShow(show);
		}
        
        /// <summary>
        /// Runs only when the user confirms with OK. The finally block writes the log entry and
        /// clears the flag even when the deletion throws. The exception then propagates, so
        /// InitializeChilds is reached only after a successful deletion.
        /// </summary>
        protected void NewMenuHandler_Cleanup(object sender, BaseNode arg)
        {
            if (snapin.ShowMessageBox(Resources.Resource_HistoriesNode_Spooler_Cleanup.GetString(),
                Resources.Resource_HistoriesNode_Spooler_Cleanup_Caption.GetString(),
                MessageBoxButtons.OKCancel, MessageBoxIcons.Warning).Equals(DialogResult.OK))
            {
                try
                {
                    this.historiesModel.DeleteSpoolerHistoryInfos();
                    this.RefreshItem();
                }
                finally
                {
                    // The cleared message is formatted with the collaboration's name.
                    this.snapin.LogManager.Append(Resources.Resource_HistoriesNode_Spooler_Cleared.GetString(this.historiesModel.CollaborationModel.CollaborationInfo.Name));
                    this.childsInitialized = false;
                }
                this.InitializeChilds();
            }
        }
		
		private void InitializeChilds()
		{
			if (this.childsInitialized)
				return;

			this.DeleteAllSubItems();

            HistoryNode node;
            SpoolerUnitInfo info = null;
			SpoolerUnitInfos subNodeInfos = this.historiesModel.GetHistorySpoolerInfos(true);
			
            try
            {
				// BeginUpdate sits inside the try so that the finally block always pairs it with
				// EndUpdate.
				this.BeginUpdate();

                // Counts down: i-- != 0 tests the old value and then decrements. With Count 3 the
                // body sees 2, 1, 0, and with Count 0 it never runs, so units and their processes
                // are inserted in reverse order.
                for (int i = subNodeInfos.Count; i-- != 0; )
                {
                    info = subNodeInfos[i];
                    SpoolerProcessInfos processes	= info.ProcessesExecuted;
                    for (int f = processes.Count; f-- != 0; )
                    {
                        SpoolerProcessInfo process	= processes[f];
                        node	= new HistoryNode(this.snapin,
                            info, process, this.historiesModel.CollaborationModel);
                        this.InsertItem(node);
                    }
                }
            }
			finally
			{
				// Marks the list as built even when the loop throws partway. A failure in
				// GetHistorySpoolerInfos above the try leaves the flag unchanged.
				this.childsInitialized = true;
			
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Reads the displayed text of cell nCol from the node found by lParam. Columns 2 and 3,
		/// start and end time by the header order, are parsed as DateTime; if parsing fails, or the
		/// node was not found and the text is null, the raw string is returned. Every other column
		/// compares as its raw string.
		/// </summary>
		public override IComparable GetSortCompareInfo(int nCol, int lParam) 
		{ 
			string value		= null;
			IComparable obValue = null;

			BaseNode node = base.Snapin.FindNode(lParam);
			if(node != null) 
			{
				RESULTDATAITEM rItem	= new RESULTDATAITEM();
				// Only the string field is requested; the node fills rItem.str, which is read back
				// as a string below.
				rItem.mask				= RDI.RDI_STR;
				rItem.lParam			= lParam;
				rItem.nCol				= nCol;
				node.GetDisplayInfo(ref rItem);
				value					= Marshal.PtrToStringAuto(rItem.str);
			}

			switch(nCol)
			{
				// DateTime
			    case 2:
			    case 3:
				    try
				    {
					    DateTime date	= DateTime.Parse(value);
					    obValue			= date;
				    }
				    catch(Exception) 
				    {
					    obValue			= value;
				    }
				    break;
				// String
				default:
					obValue				= value;
					break;
			}
			return obValue; 
		}
	}
}
