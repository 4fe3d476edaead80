/*
 * Shows an entity's journals as a report-view scope node whose children are one node per
 * integration method of each journal. Children are built lazily by AppendSubNodes behind the
 * childsInitialized flag, and OnRefresh clears that flag and reloads the model so the next append
 * rebuilds them. Two "new" menu commands check for admin rights and then open a wizard that is
 * cached in a field until it closes or is canceled. When a wizard closes, OnWizardPageClosed reads
 * the "Model" setting the wizard left behind, inserts nodes for it, may start their configuration,
 * then clears both wizard fields and refreshes. A ConnectionException during expand or refresh
 * shows a lost-server warning and skips SetState and the base handler.
 */
using System;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.Server.Definition.Models;
using ComponentType = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.ComponentType;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Summary description for EntityJournalsNode.
	/// </summary>
	public class EntityJournalsNode : ScopeHeaderNode
	{
		private EntityModel entityModel;
		private EntityJournalsModel entityJournalsModel;

		private MenuItem addJournalNode;
		private MenuItem addJournalPredefinedMethodNode;

		// wizards
		private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm wizard;
		/// <summary>
		/// Same lifecycle as wizard, for the predefined-method wizard. OnWizardPageClosed tells
		/// which wizard finished by which of the two fields is non-null.
		/// </summary>
		private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm predefinedWizard;

		/// <summary>
		/// Type name handed to the import/export helper in Initialize.
		/// </summary>
		private string componentTypeName;

		/// <summary>
		/// The models are assigned before Initialize because Initialize ends with SetState, which
		/// reads entityJournalsModel. The cleared flag makes the first expand build the children.
		/// </summary>
		public EntityJournalsNode(SnapinBase snapin, EntityModel entityModel, EntityJournalsModel entityJournalsModel) : base(snapin)
		{
			this.childsInitialized = false;
			this.entityModel = entityModel;
			this.entityJournalsModel = entityJournalsModel;
			this.Initialize();
		}

		public override void Initialize()
		{
			this.DisplayName = Resource_JournalsNode_DisplayName.GetString();
			this.componentTypeName = "Journals";

			// The helper gets this node, the model, the snap-in and the "Journals" type name. Its
			// reference is not kept here.
			new ImportExportNodeHelper(this, entityJournalsModel, this.Snapin, componentTypeName);

      this.OpenImageIndex = 85;
      this.ClosedImageIndex = 86;
      this.ResultImageIndex = 86;

      this.Headers.Add(new MMCColumnHeader(Resource_JournalsNode_ColumnHeader_IntegrationMethodName.GetString(), ColumnHeaderFormat.Left, 150));
			this.Headers.Add(new MMCColumnHeader(Resource_JournalsNode_ColumnHeader_IntegrationMethodType.GetString(), ColumnHeaderFormat.Left, 100));
			this.Headers.Add(new MMCColumnHeader(Resource_JournalsNode_ColumnHeader_IntegrationMethodPackage.GetString(), ColumnHeaderFormat.Left, 100));
			this.Headers.Add(new MMCColumnHeader(Resource_JournalsNode_ColumnHeader_IntegrationMethodOrigin.GetString(), ColumnHeaderFormat.Left, 100));
			this.Headers.Add(new MMCColumnHeader(Resource_JournalsNode_ColumnHeader_IntegrationMethodConfigurable.GetString(), ColumnHeaderFormat.Left, 120));
			this.Headers.Add(new MMCColumnHeader(Resource_JournalsNode_ColumnHeader_IntegrationMethodDescription.GetString(), ColumnHeaderFormat.Left, 120));

			// Both menu items must exist before SetState runs, because SetState sets Grayed on
			// addJournalPredefinedMethodNode.
			this.addJournalNode = new MenuItem(Resource_JournalsNode_New_Journal.GetString(), Resource_JournalsNode_New_Journal_Hint.GetString(), new MenuCommandHandler(NewMenuHandler_NewJournalNode));
			this.AddNewMenuItem(addJournalNode);

			this.addJournalPredefinedMethodNode = new MenuItem(Resource_JournalsNode_New_JournalMethod.GetString(),
				Resource_JournalsNode_New_JournalMethod_Hint.GetString(),
				new MenuCommandHandler(NewMenuHandler_NewPredefinedMethod));
			this.AddNewMenuItem(this.addJournalPredefinedMethodNode);

      MMC_Verbs |= 64u;
			this.ViewMode = ViewMode.Report;

			this.helpFile = Resource_HelpFile_JournalNode.GetString();

			this.SetState();
		}

		public override void OnExpand() 
		{
			try
			{
				this.AppendSubNodes();
			}
			catch (ConnectionException)
			{						
				LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString();

				if (this.entityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
				{
					Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				// Whatever CheckServer returns, the same lost-server warning is shown. The method
				// then returns without SetState or base.OnExpand.
				this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}

			this.SetState();

			base.OnExpand();
		}

		public override void OnDblClick()
		{
			this.Select();
			base.OnDblClick();
		}

		/// <summary>
		/// Builds the children once. Later calls return at once until OnRefresh clears
		/// childsInitialized.
		/// </summary>
		private void AppendSubNodes()
		{
			if (this.childsInitialized) 
			{
				return;
			}

			// Existing items are removed first so that a rebuild does not add a second copy of
			// every child.
			this.DeleteAllSubItems();
			this.InitializeChilds();

			// Set only after InitializeChilds completes. If it throws, the flag stays false and
			// the next expand tries again.
			this.childsInitialized = true;
		}

		public override void OnRefresh() 
		{
			// When CheckOpenForms returns false, the refresh is abandoned and the current children
			// and flag stay as they are.
			if (!this.snapin.CheckOpenForms(this))
			{
				return;
			}
			
			// Cleared before the model refresh so that AppendSubNodes rebuilds from the reloaded
			// journal list instead of returning early.
			this.childsInitialized = false;

			try
			{
				this.entityJournalsModel.Refresh();
				this.AppendSubNodes();
			}
			catch (ConnectionException)
			{						
				LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString();

				if (this.entityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
				{
					Resource_LostServerExceptionCloseMMC_Text.GetString();
				}

				this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return;
			}

			this.SetState();

			base.OnRefresh ();
		}

		private void SetState()
		{
			// Adding a predefined method needs at least one journal. For example, a Count of 0
			// grays the item and a Count of 2 enables it.
			this.addJournalPredefinedMethodNode.Grayed = (this.entityJournalsModel.EntityJournalInfos.Count <= 0);
			this.RefreshItem();
		}

		/// <summary>
		/// Creates one child per journal and method pair. For example, journals with 3 and 1
		/// methods give 4 children, and a journal with no methods gives none.
		/// </summary>
		private void InitializeChilds()
		{
			foreach (JournalInfo itemInfo in this.entityJournalsModel.EntityJournalInfos)
			{
				foreach (IntegrationMethodInfo methodInfo in itemInfo.IntegrationMethodInfos)
				{
					EntityJournalModel entityJournalModel = new EntityJournalModel(
						this.Snapin.LogManager,
						this.entityModel.CollaborationModel,
						this.entityJournalsModel,
						itemInfo,
						methodInfo);

					BaseNode entityJournalNode = new EntityJournalNode(this.Snapin, entityJournalModel);
					entityJournalNode.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);
					this.InsertItem(entityJournalNode);
				}
			}
		}

		private void node_OnDeleteEvent(object sender, NodeEventArgs args)
		{

		}

		private void NewMenuHandler_NewJournalNode(object item, BaseNode node)
		{
			// Users without AdminUser rights get an information box and no wizard.
			if (!this.entityJournalsModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
			{
				this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}

			// Settings are filled only when the wizard is created. A reused instance keeps the
			// values it was created with.
			if (this.wizard == null)
			{
				this.wizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm(AdapterExtensionType.EntityJournalNode);
				this.wizard.Settings.Add("Node", this);
				this.wizard.Settings.Add("CollaborationModel", this.entityModel.ApplicationModel.CollaborationModel);
				this.wizard.Settings.Add("EntityJournalsModel", this.entityJournalsModel);
				this.wizard.Settings.Add("ApplicationInfo", this.entityJournalsModel.EntityModel.ApplicationModel.ApplicationInfo);
				this.wizard.Settings.Add("NodeType", AdapterExtensionType.EntityJournalNode);
				this.wizard.Settings.Add("ParentPath", this.entityJournalsModel.ParentPath);
			}
			
			this.ShowWizard(this.wizard);
		}

		/// <summary>
		/// Same pattern as NewMenuHandler_NewJournalNode. This wizard gets no "Node" or
		/// "ApplicationInfo" settings.
		/// </summary>
		private void NewMenuHandler_NewPredefinedMethod(object item, BaseNode node)
		{
			if (!this.entityJournalsModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
			{
				this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
				return;
			}

			if (this.predefinedWizard == null)
			{
				this.predefinedWizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm(ComponentType.Journals);
				this.predefinedWizard.Settings.Add("CollaborationModel", this.entityModel.ApplicationModel.CollaborationModel);
				this.predefinedWizard.Settings.Add("EntityJournalsModel", this.entityJournalsModel);
				this.predefinedWizard.Settings.Add("NodeType", AdapterExtensionType.EntityJournalNode);
				this.predefinedWizard.Settings.Add("ParentPath", this.entityJournalsModel.ParentPath);
			}
			
			this.ShowWizard(this.predefinedWizard);
		}

		public override void OnWizardPageCanceled(object sender, EventArgs e)
		{
			try
			{
				base.OnWizardPageCanceled (sender, e);

				// Dropping both wizards makes the next menu command build a fresh one.
				this.predefinedWizard = null;
				this.wizard = null;
			}
			catch (System.Runtime.InteropServices.SEHException exc)
			{
				try
				{
					this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
				}
				catch (System.Net.Sockets.SocketException){}
			}
			catch (Exception exc) 
			{
				try
				{
					this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
				}
				catch (System.Net.Sockets.SocketException){}
			}
		}

		public override void OnWizardPageClosed(object sender, EventArgs e)
		{
			try
			{
				// Returns early when no wizard is pending. The finally block still runs, so the
				// base close and OnRefresh happen anyway.
				if (this.wizard == null && this.predefinedWizard == null)
				{
					return;
				}

				EntityJournalModel entityJournalModel;
				if (this.wizard != null)
				{
					// The wizard is expected to store the created model under "Model".
					entityJournalModel = this.wizard.Settings["Model"] as EntityJournalModel;

					// A new journal gets one node per integration method. Configuration starts for
					// each of them when the journal HasConfiguration.
					foreach (IntegrationMethodInfo methodInfo in entityJournalModel.JournalInfo.IntegrationMethodInfos)
					{
						EntityJournalModel newEntityJournalModel = new EntityJournalModel(
							this.entityJournalsModel.LogManager,
							this.entityModel.CollaborationModel,
							this.entityJournalsModel,
							entityJournalModel.JournalInfo,
							methodInfo);

						EntityJournalNode entityJournalNode = new EntityJournalNode(this.Snapin, newEntityJournalModel);
						this.InsertItem(entityJournalNode);

						if (newEntityJournalModel.JournalInfo.HasConfiguration)
						{
							entityJournalNode.StartConfiguration();
						}
					}
				}

				// predefined wizard
				if (this.predefinedWizard != null)
				{
					// A predefined method adds exactly one node, for the method the wizard chose.
					// Its configuration starts only when that method is not yet configured.
					entityJournalModel = this.predefinedWizard.Settings["Model"] as EntityJournalModel;
					EntityJournalModel newEntityJournalModel = new EntityJournalModel(
						this.entityJournalsModel.LogManager,
						this.entityModel.CollaborationModel,
						this.entityJournalsModel,
						entityJournalModel.JournalInfo,
						entityJournalModel.IntegrationMethodInfo);

					EntityJournalNode entityJournalNode = new EntityJournalNode(this.Snapin, newEntityJournalModel);
					this.InsertItem(entityJournalNode);

					if (!newEntityJournalModel.IntegrationMethodInfo.IsConfigured)
					{
						entityJournalNode.StartConfiguration();
					}
				}

				this.wizard = null;
				this.predefinedWizard = null;
			}
			catch (System.Runtime.InteropServices.SEHException exc)
			{
				try
				{
					this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
				}
				catch (System.Net.Sockets.SocketException){}
			}
			catch (Exception exc) 
			{
				try
				{
					this.snapin.LogManager.Append(LANSANIA.Diagnostics.Logging.LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
				}
				catch (System.Net.Sockets.SocketException){}
			}
			finally
			{
				this.wizard = null;
				this.predefinedWizard = null;
				base.OnWizardPageClosed (sender, e);
				this.OnRefresh();
			}
		}

	}
}
