using System;

using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Node implementation for displaying the activities.
	/// </summary>
	public class ActivitiesNode : FormNode
	{
		private ActivitiesModel activitiesModel;

		SchedulesNode scheduleNode;
		HistoriesNode historiesNode;
		EventsNode eventsNode;
		private EventHandler onRefreshEvent;

		#region constructors...

		/// <summary>
		/// The standard constructor for the node is provided by the class <see cref="ActivitiesModel" />.
		/// </summary>
		/// <param name="snapin">the snapin instance, which working on the node</param>
		/// <param name="activitiesModel">the datamodel with the data for the node</param>
		public ActivitiesNode(SnapinBase snapin, ActivitiesModel activitiesModel)
			: base(snapin)
		{
			// Cleared so the first expand builds the child nodes.
			childsInitialized = false;

			this.activitiesModel = activitiesModel;
			Initialize();
		}

		#endregion //constructors

		#region Functions...

		/// <summary>
		/// Initialize the new node instance
		/// </summary>
		private void Initialize()
		{
			DisplayName = Resource_ActivitiesNode_DisplayName.GetString();
			this.controlType = typeof(ActivitiesForm);
			// Image indexes point into the snap-in image list; 16 is open, 17 is closed and
			// result.
			this.OpenImageIndex = 16;
			this.ClosedImageIndex = 17;
			this.ResultImageIndex = 17;
			MMC_Verbs |= MMC_VERB.Refresh;
			helpFile = Resource_HelpFile_ActivitiesNode.GetString();
		}

		/// <summary>
		/// Creates the schedules, histories and events nodes and inserts them into the child-nodelist,
		/// function is called automatically, when the node is expanded
		/// </summary>
		public override void OnExpand()
		{
			AppendSubNodes();
			base.OnExpand();
		}

		/// <summary>
		/// Selects the node and sets the control type
		/// </summary>
		public override void OnDblClick()
		{
			Select();
			base.OnDblClick();
		}

		/// <summary>
		/// Refresh this node
		/// </summary>
		public override void OnRefresh()
		{
			// Subscribers are notified before the base refresh runs.
			if (onRefreshEvent != null)
				onRefreshEvent(this, new EventArgs());	

			base.OnRefresh();
		}

		/// <summary>
		/// Appends the schedules, histories and events child nodes.
		/// </summary>
		private void AppendSubNodes()
		{
			// Children are built once; later expands keep the existing nodes.
			if (childsInitialized)
				return;

			// Clears any items inserted earlier so the three children are not duplicated.
			DeleteAllSubItems();

			// The order of insertion sets the display order: schedules, histories, events.
			scheduleNode = new SchedulesNode(Snapin, activitiesModel.CollaborationModel.SchedulesModel);
			InsertItem(scheduleNode);

			historiesNode = new HistoriesNode(Snapin, activitiesModel.CollaborationModel.HistoriesModel);
			InsertItem(historiesNode);

			eventsNode = new EventsNode(Snapin, activitiesModel.CollaborationModel);
			InsertItem(eventsNode);
			
			childsInitialized = true;
		}

		#endregion //Functions

	
		public ActivitiesModel ActivitiesModel
		{
			get
			{
				return activitiesModel;
			}
		}


		public event EventHandler OnRefreshEvent
		{
			add
			{
				this.onRefreshEvent += value;
			}
			remove
			{
				this.onRefreshEvent -= value;
			}
		}
	}
}
