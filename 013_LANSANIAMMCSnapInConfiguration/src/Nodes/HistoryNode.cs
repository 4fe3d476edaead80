/*
 * Shows one spooler process run as a row in a history result list. The constructor stores the
 * unit, the process and the collaboration model before calling Initialize, because Initialize
 * reads the process name. GetResultPaneName turns each column index into text, resolving process
 * and schedule names to display names through the collaboration model.
 */
using System;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes {
	using Exceptions = LANSANIA.MMC.SnapIn.Configuration.Resources;
	using GuiFactories = LANSANIA.MMC.SnapIn.Configuration.Resources.ResourceFactory;

	public class HistoryNode : ResultListNode, IHelpNode {
		#region private variables
		private SpoolerUnitInfo spoolerUnit;
		private SpoolerProcessInfo spoolerProcess;
		private CollaborationModel collaborationModel;
		#endregion
		public HistoryNode(SnapinBase snapin, SpoolerUnitInfo spoolerUnit, SpoolerProcessInfo spoolerProcess, CollaborationModel collaborationModel)
			: base(snapin) {
			supportRunTimePropertyPages = true;
			childsInitialized = false;
			this.spoolerUnit = spoolerUnit;
			this.spoolerProcess = spoolerProcess;
			this.collaborationModel = collaborationModel;
			Initialize();
		}
		public override void Initialize() {
			DisplayName = spoolerProcess.Process;
			ResultImageIndex = 43;
			helpFile = Exceptions.Resource_HelpFile_HistoriesNode.GetString();
		}
		#region IHelpNode implementation
		String IHelpNode.HelpLink {
			get {
				return Exceptions.Resource_HelpFile_HistoryNode_PropertyPage.GetString();
			}
		}
		string IHelpNode.HelpFile {
			get {
				return Snapin.HelpFile;
			}
		}
		#endregion
		#region BaseNode
		/// <summary>
		/// Columns 0 to 6 are process, schedule, start, end, result, process id and description.
		/// Any other index gives an empty string.
		/// </summary>
		protected override string GetResultPaneName(int column) {
			switch (column) {
				case 0:
					return ProcessDisplayName(spoolerProcess.Process);
				case 1:
					return ScheduleDisplayName(spoolerUnit.ScheduleName);
				case 2:
					DateTime dateTime = CommonHelpers.ToLocalTime(spoolerProcess.StartDate);
					return dateTime.ToString();
				case 3:
					return CommonHelpers.ToLocalTime(spoolerProcess.EndDate).ToString();
				case 4:
					// The numeric result is cast to ExecutionResult, and the enum member's name is
					// passed to the resource factory, so the cell shows the resource text for that
					// name rather than the number.
					return GuiFactories.CreateStringResource(((ExecutionResult)spoolerProcess.ExecutionResult).ToString()).GetResource();
				case 5:
					// A run with no ProcessId shows an empty cell instead of dereferencing null.
					return spoolerProcess.ProcessId != null ?
						spoolerProcess.ProcessId.HashId :
						string.Empty;
				case 6:
					return spoolerProcess.ExecutionDescription;
				default:
					return String.Empty;
			}
		}
		#endregion
		#region private methods
		/// <summary>
		/// When the schedule lookup yields null, the run is labelled as started manually.
		/// </summary>
		private String ScheduleDisplayName(String scheduleName) {
			ScheduleInfo scheduleInfo = collaborationModel.CollaborationInfo.ScheduleInfos[scheduleName];
			if (scheduleInfo != null) {
				return scheduleInfo.DisplayName;
			}
			else {
				return Exceptions.Resource_HistoryNode_Originator_StartedManually.GetString();
			}
		}
		/// <summary>
		/// An unknown process falls back to its raw name rather than to a resource text.
		/// </summary>
		private String ProcessDisplayName(String processName) {
			ProcessInfo processInfo = collaborationModel.CollaborationInfo.ProcessInfos[processName];
			return processInfo != null ?
				processInfo.DisplayName :
				processName;
		}
		#endregion
	}
}
