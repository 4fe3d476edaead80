/*
 * MMC scope node that lists an entity's query integration methods and lets an admin add new ones.
 * Child nodes are built lazily: AppendSubNodes creates one EntityQueryNode per
 * IntegrationMethodInfo of every QueryInfo and sets childsInitialized. Later expands reuse those
 * children until OnRefresh clears the flag and reloads the model. The two "New" menu items open
 * either the adapter-extension wizard or the predefined-method wizard. Each wizard is created once
 * and kept in a field until the cancel or close callback clears it. OnWizardPageClosed reads the
 * created model back from the wizard's "Model" setting, inserts nodes for it, starts configuration
 * where needed and then refreshes.
 */
using System;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.Library;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Wizards;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models.Base;
using ComponentType = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.ComponentType;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes {
    /// <summary>
    /// Summary description for EntityQueriesNode.
    /// </summary>
    public class EntityQueriesNode : ScopeHeaderNode {
        #region NodeVariables
        /// <summary>
        /// Supplies the QueryInfos from which child nodes are built and is reloaded by OnRefresh.
        /// </summary>
        private EntityQueriesModel entityQueriesModel;
        /// <summary>
        /// Gives access to the collaboration and server models used for the server and rights
        /// checks and for building child models.
        /// </summary>
        private EntityModel entityModel;

        //Menues  -----------------------------------------------------
        private MenuItem addQueryNode;
        /// <summary>
        /// Kept in a field so that SetState can gray it out when the entity has no queries.
        /// </summary>
        private MenuItem addQueryPredefinedMethodNode;
        //Wizard ------------------------------------------------------
        private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm wizard;
        /// <summary>
        /// Non-null while a predefined-method wizard exists; OnWizardPageClosed decides what to
        /// insert by which of the two wizard fields is set.
        /// </summary>
        private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm predefinedWizard;
        /// <summary>
        /// Name handed to ImportExportNodeHelper for this node's import and export.
        /// </summary>
        private string                       componentTypeName;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the EntityQueriesNode with the given entity and its queries.
        /// </summary>
        /// <param name="snapin"></param>
        /// <param name="entityModel"></param>
        /// <param name="entityQueriesModel"></param>
        public EntityQueriesNode(SnapinBase snapin, EntityModel entityModel, EntityQueriesModel entityQueriesModel) : base(snapin) {
            // Both models are assigned before Initialize runs, because Initialize builds the
            // import/export helper from entityQueriesModel and calls SetState, which reads it.
            this.childsInitialized = false;
            this.entityModel = entityModel;
            this.entityQueriesModel = entityQueriesModel;
            Initialize();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initialiation of the node.
        /// </summary>
        public override void Initialize() {
            this.DisplayName = Resource_QueriesNode_DisplayName.GetString();
            this.componentTypeName  = "Queries";

            new ImportExportNodeHelper(this, this.entityQueriesModel, Snapin, componentTypeName);
            this.OpenImageIndex   = 63;
            this.ClosedImageIndex = 64;
            this.ResultImageIndex = 64;

            // Six columns, one per field shown on each child query row.
            this.Headers.Add(new MMCColumnHeader(Resource_QueriesNode_ColumnHeader_IntegrationMethodName.GetString(),        ColumnHeaderFormat.StringColumnFormat, 150));
            this.Headers.Add(new MMCColumnHeader(Resource_QueriesNode_ColumnHeader_IntegrationMethodType.GetString(),        ColumnHeaderFormat.StringColumnFormat, 100));
            this.Headers.Add(new MMCColumnHeader(Resource_QueriesNode_ColumnHeader_IntegrationMethodPackage.GetString(),     ColumnHeaderFormat.StringColumnFormat, 100));
            this.Headers.Add(new MMCColumnHeader(Resource_QueriesNode_ColumnHeader_IntegrationMethodOrigin.GetString(),      ColumnHeaderFormat.StringColumnFormat, 100));
            this.Headers.Add(new MMCColumnHeader(Resource_QueriesNode_ColumnHeader_IntegrationMethodConfigurable.GetString(), ColumnHeaderFormat.StringColumnFormat, 120));
            this.Headers.Add(new MMCColumnHeader(Resource_QueriesNode_ColumnHeader_IntegrationMethodDescription.GetString(),  ColumnHeaderFormat.StringColumnFormat, 120));

            // create "New ..." menus
            this.addQueryNode = new MenuItem(Resource_QueriesNode_New_Query.GetString(), Resource_QueriesNode_New_Query_Hint.GetString(), new MenuCommandHandler(NewMenuHandler_NewQueryNode));
            this.AddNewMenuItem(this.addQueryNode);
            this.addQueryPredefinedMethodNode = new MenuItem(Resource_QueriesNode_New_QueryMethod.GetString(), Resource_QueriesNode_New_QueryMethod_Hint.GetString(), new MenuCommandHandler(NewMenuHandler_NewPredefinedMethod));
            this.AddNewMenuItem(this.addQueryPredefinedMethodNode);

            // Initialize the possible menu items
            this.MMC_Verbs |= 64u;
            this.ViewMode = ViewMode.Large;

            helpFile = Resource_HelpFile_QueriesNode.GetString();
            // SetState has to run after the menu items are created, because it sets the Grayed
            // flag on addQueryPredefinedMethodNode.
            SetState();
        }

        public override void OnExpand() {
            try {
                // After the first expand, AppendSubNodes returns at once because childsInitialized
                // is already set.
                AppendSubNodes();
            } catch (ConnectionException) {
                string text = Resource_LostServerException_Text.GetString();
                // The message text depends on CheckServer: when the server answers, the close-MMC
                // text is shown instead of the plain lost-server text. The return skips SetState
                // and the base handler.
                if (entityQueriesModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
                    text = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.Snapin.ShowMessageBox(text, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            SetState();
            base.OnExpand();
        }

        public override void OnDblClick() {
            Select();
            base.OnDblClick();
        }

        public override void OnRefresh() {
            // When CheckOpenForms returns false, nothing is refreshed.
            if (!snapin.CheckOpenForms(this)) return;

            // Clearing the flag makes AppendSubNodes rebuild the children from the reloaded model
            // instead of returning early.
            childsInitialized = false;

            try {
                entityQueriesModel.Refresh();
                AppendSubNodes();
            } catch (ConnectionException) {
                string text = Resource_LostServerException_Text.GetString();
                if (entityQueriesModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
                    text = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.Snapin.ShowMessageBox(text, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            SetState();
            base.OnRefresh();
        }

        private void SetState() {
            // Grayed when the entity has no queries; the plain "New query" item stays enabled.
            this.addQueryPredefinedMethodNode.Grayed = this.entityQueriesModel.EntityQueryInfos.Count <= 0;
            this.RefreshItem();
        }

        private void AppendSubNodes() {
            if (this.childsInitialized) return;
            // Existing children are removed first, so a rebuild does not duplicate nodes.
            this.DeleteAllSubItems();
            InitializeChilds();
            this.childsInitialized = true;
        }

        private void InitializeChilds() {
            BaseNode child;
            foreach (QueryInfo queryInfo in this.entityQueriesModel.EntityQueryInfos) {
                // Example: two queries with three and one integration methods give four child
                // nodes; a query with no methods gives none.
                foreach (IntegrationMethodInfo integrationMethodInfo in queryInfo.IntegrationMethodInfos) {
                    EntityQueryModel eqm = new EntityQueryModel(this.Snapin.LogManager, this.entityModel.CollaborationModel, this.entityQueriesModel, queryInfo, integrationMethodInfo);
                    child = new EntityQueryNode(this.Snapin, eqm);
                    child.OnDeleteEvent +=new NodeNotificationHandler(node_OnDeleteEvent);
                    this.InsertItem(child);
                }
            }
        }

        private void node_OnDeleteEvent(object sender, NodeEventArgs args) {
        }

        // New menu
        private void NewMenuHandler_NewQueryNode(object item, BaseNode node) {
            // The server check comes before the rights check, and either failure shows a message
            // and returns without opening the wizard.
            if(!entityModel.CollaborationModel.ServerModel.CheckServer()) {
                Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            } 
            if(!entityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser)) {
                this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }
            // Settings are filled only when the wizard is created; a reused wizard keeps the
            // models it was given at creation.
            if (wizard == null) { 
                wizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm(AdapterExtensionType.EntityQueryNode);
                wizard.Settings.Add("Node",                this);
                wizard.Settings.Add("EntityModel",         this.entityQueriesModel.EntityModel);
                wizard.Settings.Add("EntityQueriesModel",  this.entityQueriesModel);
                wizard.Settings.Add("CollaborationModel",  this.entityQueriesModel.EntityModel.ApplicationModel.CollaborationModel);
                wizard.Settings.Add("ApplicationInfo",     this.entityQueriesModel.EntityModel.ApplicationModel.ApplicationInfo);

                wizard.Settings.Add("NodeType",            AdapterExtensionType.EntityQueryNode);
                wizard.Settings.Add("ParentPath",          this.entityQueriesModel.ParentPath);
            }
            ShowWizard(wizard);
        }

        private void NewMenuHandler_NewPredefinedMethod(object item, BaseNode node) {
            // This handler checks only admin rights before showing its wizard.
            if(!entityQueriesModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser)) {
                this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }
            // Same create-once rule as the adapter-extension wizard; the "ParentPath" and
            // "NodeType" settings are added only at creation.
            if (predefinedWizard == null) { 
                predefinedWizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm(ComponentType.Queries);
                predefinedWizard.Settings.Add("CollaborationModel",        entityModel.ApplicationModel.CollaborationModel);
                predefinedWizard.Settings.Add("EntityQueriesModel",        this.entityQueriesModel);
                predefinedWizard.Settings.Add("NodeType",                  AdapterExtensionType.EntityQueryNode);
                predefinedWizard.Settings.Add("ParentPath",                this.entityQueriesModel.ParentPath);
            }
            ShowWizard(predefinedWizard);
        }

        /// <summary>
        /// This method is called, if the WizardPage is cancelled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnWizardPageCanceled(object sender, EventArgs e) {
            try             {
                base.OnWizardPageCanceled(sender, e);

                // Both fields are cleared, so the next "New" command builds a fresh wizard with
                // fresh settings.
                predefinedWizard = null;
                wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException ex)
            {
                // SEHException derives from Exception, so it has to be caught first; both branches
                // log the same way. A SocketException thrown while logging is swallowed, so a
                // cancel never throws that exception.
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                {}
            }
            catch (Exception ex) 
            {
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
        }

        /// <summary>
        /// This method is called, when any WizardPage of the wizard is closed. It inserts a node for each
        /// query method that was created by the wizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnWizardPageClosed(object sender, EventArgs e) 
        {
            try 
            {
                // This early return still runs the finally block, so the base handler and
                // OnRefresh run even when no wizard was active.
                if (wizard == null && predefinedWizard == null) return;
                
                EntityQueryModel eqm;
                EntityQueryModel newModel;
                EntityQueryNode entityQueryNode;
                if (wizard != null) {
                    // If the "Model" setting is missing or not an EntityQueryModel, eqm is null
                    // and the resulting exception is logged by the catch below.
                    eqm    = wizard.Settings["Model"] as EntityQueryModel;
                    // Each integration method of the newly created query gets its own
                    // EntityQueryModel and node, all sharing the same QueryInfo.
                    foreach (IntegrationMethodInfo integrationMethodInfo in eqm.QueryInfo.IntegrationMethodInfos) {
                        newModel = new EntityQueryModel(entityQueriesModel.LogManager, entityModel.CollaborationModel, entityQueriesModel, eqm.QueryInfo, integrationMethodInfo);
                        entityQueryNode = new EntityQueryNode(this.Snapin, newModel);
                        InsertItem(entityQueryNode);
                        // Configuration starts for every node of the query when the query as a
                        // whole has a configuration.
                        if (newModel.QueryInfo.HasConfiguration) {
                            entityQueryNode.StartConfiguration();
                        }
                    }
                }
                if (predefinedWizard != null) {
                    eqm    = predefinedWizard.Settings["Model"]        as EntityQueryModel;
                    // The predefined wizard yields one integration method, so exactly one node is
                    // added.
                    newModel = new EntityQueryModel(entityQueriesModel.LogManager, entityModel.CollaborationModel, entityQueriesModel, eqm.QueryInfo, eqm.IntegrationMethodInfo);
                    entityQueryNode = new EntityQueryNode(this.Snapin, newModel);
                    InsertItem(entityQueryNode);
                    // Here the decision uses the method's own IsConfigured flag, not the query's
                    // HasConfiguration.
                    if (!newModel.IntegrationMethodInfo.IsConfigured) {
                        entityQueryNode.StartConfiguration();
                    }
                }
                // Cleared here on success and again in finally for the error paths.
                wizard = null;
                predefinedWizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException ex)
            {
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
            catch(Exception ex) {
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            } finally {
                // Finally clears both wizards and refreshes even after a logged error. When
                // CheckOpenForms allows it, OnRefresh then rebuilds the children from the model,
                // which replaces the nodes inserted above.
                wizard = null;
                predefinedWizard = null;
                base.OnWizardPageClosed(sender, e);
                this.OnRefresh();
            }
        }
        #endregion

        #region Properties
        #endregion
    }
}
