/*
 * Groups the transformations, correlations, processes and reports nodes under one tree node and
 * shows RulesForm as its view. The four children are built from one CollaborationModel the first
 * time the node is expanded. The childsInitialized flag prevents rebuilding on later expands, and
 * a refresh clears it to force a rebuild, provided the open-forms check passes. The Select methods
 * and child properties rely on the fields AppendSubNodes assigns, so those fields are null until
 * it has run.
 */
using System.Windows.Forms;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Diagnostics.Base;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Process;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	#region Rules
	/// <summary>
	/// RulesNode.
	/// </summary>
	public class RulesNode : FormNode
	{
		private CollaborationModel collaborationModel;
		private TransformationsNode transformationsNode;
		private CorrelationsNode correlationsNode;
		private ProcessesNode processesNode;
		private ReportsNode reportsNode;

		/// <summary>
		/// Erstellt einen neuer RulesNode.
		/// </summary>
		/// <param name="snapin">Zu dem der Node zugeordnet hat.</param>
		/// <param name="collaborationModel">Collaboration-<see cref="Model"/>.</param>
		public RulesNode(SnapinBase snapin, CollaborationModel collaborationModel):base(snapin)
		{
			// Starting as false lets the first expand or refresh build the children.
			this.childsInitialized = false;
			//Model zuweisen
			this.collaborationModel = collaborationModel;
			//Anzeige berarbeiten, sofern Anpassung erforderlich
			Initialize();
		}

		private void Initialize()
		{
			this.DisplayName = Resources.Resource_RulesNode_DisplayName.GetString();
			// The form type shown for this node.
			this.controlType = typeof(RulesForm);
			this.OpenImageIndex = 32;
			this.ClosedImageIndex = 33;
			this.ResultImageIndex = 33;
			this.helpFile = Resources.Resource_HelpFile_RulesNode.GetString();
		}

		///<summary>
		///Fgt SubNodes der Collaboration-<see cref="Model"/> hinzu.
		///</summary>
		public override void OnExpand()
		{
			AppendSubNodes();
			base.OnExpand ();
		}

		/// <summary>
		/// Buttonklick.
		/// </summary>
		public override void OnDblClick()
		{
			this.Select();
			base.OnDblClick ();
		}

		/// <summary>
		/// OnRefresh.
		/// </summary>
		public override void OnRefresh()
		{
			// Refresh is abandoned when the open-forms check fails; children are kept as they are.
			if(!snapin.CheckOpenForms (this))
				return;
			// Clearing the flag makes AppendSubNodes rebuild all four children.
			childsInitialized = false;
			AppendSubNodes();
			base.OnRefresh();
		}

		/// <summary>
		/// Fgt SubNodes der Collaboration-<see cref="Model"/> hinzu.
		/// </summary>
		private void AppendSubNodes()
		{
			// Later expands reuse the existing children.
			if(childsInitialized)
				return;
			// Existing items are removed first, so a rebuild never duplicates children. New node
			// instances then replace the fields, and earlier references become stale.
			this.DeleteAllSubItems();
			//transformationsNode
			transformationsNode = new TransformationsNode(this.Snapin, collaborationModel.TransformationsModel, null);
			InsertItem(transformationsNode);

			//correlationsNode
			correlationsNode = new CorrelationsNode(this.Snapin, collaborationModel.CorrelationsModel, null);
			InsertItem(correlationsNode);

			//ProcessesNode
			processesNode = new ProcessesNode(this.Snapin, collaborationModel.ProcessesModel, null);
			InsertItem(processesNode);

			//reportsNode
			reportsNode = new ReportsNode(this.Snapin, collaborationModel, collaborationModel.ReportsModel, null);
			InsertItem(reportsNode);
			childsInitialized = true;
		}

		/// <summary>
		/// TransformationsNode.
		/// </summary>
		public TransformationsNode TransformationsNode
		{
			get{return transformationsNode;}
		}

		/// <summary>
		/// CorrelationsNode.
		/// </summary>
		public CorrelationsNode CorrelationsNode
		{
			get{return correlationsNode;}
		}


		/// <summary>
		/// Transformationsnode auswhlen.
		/// </summary>
		public void SelectTransformationsNode()
		{
			// transformationsNode is null until AppendSubNodes has run, so calling this earlier
			// throws; the same holds for the other Select methods.
			transformationsNode.Select();
		}

		/// <summary>
		/// Correlationsnode auswhlen.
		/// </summary>
		public void SelectCorrelationsNode()
		{
			correlationsNode.Select();
		}

		/// <summary>
		/// Processesnode auswhlen.
		/// </summary>
		public void SelectProcessesNode()
		{
			processesNode.Select();
		}

		/// <summary>
		/// Reportsnode auswhlen.
		/// </summary>
		public void SelectReportsNode()
		{
			reportsNode.Select();
		}

	}
	#endregion
}
