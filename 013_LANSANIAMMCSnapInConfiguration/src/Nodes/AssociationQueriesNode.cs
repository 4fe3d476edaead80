/*
 * Shows an association's queries as a scope node in report view, with one child node per query and
 * integration-method pair. Children are built lazily on first expand and rebuilt on refresh; the
 * childsInitialized flag links OnExpand, OnRefresh and AppendSubNodes. Two context menu items open
 * either a new-query wizard or a predefined-method wizard, each created once and cached in a
 * field. When a wizard closes, the close handler reads its "Model" setting to insert new children,
 * clears both wizard fields and refreshes the node. Connection failures while loading show a
 * lost-server message instead of propagating.
 */
using System;
using System.Net.Sockets;
using System.Text;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.Diagnostics.Logging;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    using System.ComponentModel;
    using LANSANIA.MMC.Library.Forms.Wizard;
    using LANSANIA.Server.Definition.Models;
    using T = LANSANIA.MMC.SnapIn.Configuration.Resources;

    /// <summary>
    /// Scopenode <c>QueriesNode</c> represent category Queries
    /// </summary>
    public class AssociationQueriesNode : ScopeHeaderNode
    {
        /// <summary>
        /// Used for the server check, the admin-rights check and the wizard settings, and passed to
        /// each child's model.
        /// </summary>
        private AssociationModel associationModel;
        /// <summary>
        /// Supplies the AssociationQueryInfos that drive the child nodes and the graying in
        /// SetState; refreshed by OnRefresh.
        /// </summary>
        private AssociationQueriesModel associationQueriesModel;
        /// <summary>
        /// Both menu items are kept as fields so SetState can change their Grayed flag after
        /// creation.
        /// </summary>
        private MenuItem addQueryNode;
        private MenuItem addQueryPredefinedMethodNode;

        /// <summary>
        /// Null means no new-query wizard is pending; OnWizardPageClosed uses this to decide which
        /// path builds the new nodes.
        /// </summary>
        private WizardForm wizard;
        /// <summary>
        /// Written with its full name to tell it apart from the WizardForm type used for the plain
        /// new-query wizard.
        /// </summary>
        private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm predefinedWizard;

        /// <summary>
        /// Set in Initialize and passed to ImportExportNodeHelper.
        /// </summary>
        private string componentTypeName;
        
        public AssociationQueriesNode(SnapinBase snapin, AssociationModel associationModel, AssociationQueriesModel associationQueriesModel)
            : base(snapin)
        {
            // Both models must be assigned before Initialize, because Initialize ends in SetState,
            // which reads associationQueriesModel.
            this.childsInitialized = false;
            this.associationModel = associationModel;
            this.associationQueriesModel = associationQueriesModel;
            this.Initialize();
        }

        /// <summary>
        /// Initialize node <c>QueriesNode</c>
        /// </summary>
        public override void Initialize()
        {
            this.DisplayName = T.Resource_QueriesNode_DisplayName.GetString();

            componentTypeName = "Queries";


            // The helper is not stored in a field; only its constructor call, which receives this
            // node and the queries model, matters here.
            new ImportExportNodeHelper(this, associationQueriesModel, base.Snapin, componentTypeName);

            // The open state uses one image index, while the closed and result states share the
            // other.
            this.OpenImageIndex = 63;
            this.ClosedImageIndex = 64;
            this.ResultImageIndex = 64;

            // Column header for query pane
            this.Headers.Add(new MMCColumnHeader(T.Resource_QueriesNode_ColumnHeader_IntegrationMethodName.GetString(), ColumnHeaderFormat.Left, 150));
            // Six columns in total, one per integration-method attribute, from name to
            // description.
            this.Headers.Add(new MMCColumnHeader(T.Resource_QueriesNode_ColumnHeader_IntegrationMethodType.GetString(), ColumnHeaderFormat.Left, 100));
            this.Headers.Add(new MMCColumnHeader(T.Resource_QueriesNode_ColumnHeader_IntegrationMethodPackage.GetString(), ColumnHeaderFormat.Left, 100));
            this.Headers.Add(new MMCColumnHeader(T.Resource_QueriesNode_ColumnHeader_IntegrationMethodOrigin.GetString(), ColumnHeaderFormat.Left, 100));
            this.Headers.Add(new MMCColumnHeader(T.Resource_QueriesNode_ColumnHeader_IntegrationMethodConfigurable.GetString(), ColumnHeaderFormat.Left, 120));
            this.Headers.Add(new MMCColumnHeader(T.Resource_QueriesNode_ColumnHeader_IntegrationMethodDescription.GetString(), ColumnHeaderFormat.Left, 120));

            // Add context menu handler for new query creation wizard
            addQueryNode = new MenuItem(T.Resource_QueriesNode_New_Query.GetString(),
                    T.Resource_QueriesNode_New_Query_Hint.GetString(),
                    new MenuCommandHandler(NewMenuHandler_NewQueryNode));

            // Registered under the node's New menu, so the handler runs with this node as context.
            this.AddNewMenuItem(addQueryNode);

            // Add context menu handler for new predifend method creation wizard
            addQueryPredefinedMethodNode = new MenuItem(T.Resource_QueriesNode_New_QueryMethod.GetString(),
                    T.Resource_QueriesNode_New_QueryMethod_Hint.GetString(),
                    new MenuCommandHandler(NewMenuHandler_NewPredefinedMethod));

            this.AddNewMenuItem(addQueryPredefinedMethodNode);

            // OR-ed in so the Refresh verb is added on top of any verbs already set.
            this.MMC_Verbs |= MMC_VERB.Refresh;
            this.ViewMode = ViewMode.Report;

            this.helpFile = T.Resource_HelpFile_QueriesNode.GetString();

            // This must stay after the menu items are created, since SetState dereferences
            // addQueryPredefinedMethodNode.
            SetState();
        }

        /// <summary>
        /// Handles node expand events.
        /// Sub nodes already initialized are not initialized again.
        /// </summary>
        public override void OnExpand()
        {
            // Only ConnectionException is handled here; any other exception from loading leaves
            // this method.
            try
            {
                //Lazy loading
                if (this.childsInitialized == false)
                    this.AppendSubNodes();
            }
            catch (ConnectionException)
            {
                string text = T.Resource_LostServerException_Text.GetString();
                // If CheckServer returns true, the message switches to the close-MMC variant;
                // otherwise the plain lost-server text is shown.
                if (this.associationQueriesModel.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer()) text = T.Resource_LostServerExceptionCloseMMC_Text.GetString();
                this.snapin.ShowMessageBox(
                    text,
                    T.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK,
                    MessageBoxIcons.Warning);
                // Returning skips SetState and base.OnExpand, and childsInitialized stays false,
                // so the next expand tries the load again.
                return;
            }

            // Runs after loading so the predefined-method item reflects the current query count.
            SetState();

            base.OnExpand();
        }

        /// <summary>
        /// Handles node Double click events, to select the node
        /// </summary>
        public override void OnDblClick()
        {
            this.Select();
            base.OnDblClick();
        }

        /// <summary>
        /// Handles node refresh events.
        /// All sub nodes are initialized.
        /// </summary>
        public override void OnRefresh()
        {
            //Ask for closing all open form
            if (!this.snapin.CheckOpenForms(this)) return;

            // Clearing the flag forces AppendSubNodes to delete and rebuild every child instead of
            // skipping.
            this.childsInitialized = false;
            try
            {
                // The model is refreshed before the children are rebuilt, so the new nodes reflect
                // the latest query infos.
                associationQueriesModel.Refresh();
                this.AppendSubNodes();
            }
            catch (ConnectionException)
            {
                string text = T.Resource_LostServerException_Text.GetString();
                if (this.associationQueriesModel.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer()) text = T.Resource_LostServerExceptionCloseMMC_Text.GetString();
                this.snapin.ShowMessageBox(
                    text,
                    T.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK,
                    MessageBoxIcons.Warning);
                // After a failure the flag stays false. Children may be stale (if Refresh threw)
                // or partial (if the rebuild threw), until a later expand or refresh succeeds.
                return;
            }

            this.SetState();

            base.OnRefresh();
        }

        /// <summary>
        /// Set State of menue.
        /// </summary>
        private void SetState()
        {
            // gray out the predefined method item while there are no queries
            this.addQueryPredefinedMethodNode.Grayed = (this.associationQueriesModel.AssociationQueryInfos.Count <= 0);

            // Redraws this node so the changed menu state and children become visible.
            RefreshItem();
        }

        #region ChildNode Methods
        /// <summary>
        /// Initialize childs when its not done yet.
        /// </summary>
        private void AppendSubNodes()
        {
            //The childs are not initialized
            if (this.childsInitialized == false)
            {
                // Existing children are removed first, so a rebuild after refresh does not
                // duplicate nodes.
                this.DeleteAllSubItems();

                this.InitializeChilds();

                // The flag is set only after InitializeChilds finishes; if that throws, the next
                // expand retries.
                this.childsInitialized = true;
            }
        }

        /// <summary>
        /// Initialize Childs of this node. 
        /// For each query information and his Integrationmethodinfo create a Querynode
        /// </summary>
        private void InitializeChilds()
        {
            // Children are flattened across both levels. For example, two QueryInfos with 2 and 1
            // integration methods produce 3 child nodes.
            foreach (QueryInfo qi in this.associationQueriesModel.AssociationQueryInfos)
            {
                foreach (IntegrationMethodInfo iMI in qi.IntegrationMethodInfos)
                {
                    // Each child gets its own model, bound to one QueryInfo and one
                    // IntegrationMethodInfo.
                    AssociationQueryModel associationQueryModel = new AssociationQueryModel(base.Snapin.LogManager, this.associationModel.EntityModel.CollaborationModel, this.associationQueriesModel, qi, iMI);
                    AssociationQueryNode associationQueryNode = new AssociationQueryNode(base.Snapin, associationQueryModel);

                    // Subscribed for every child; the handler below has an empty body.
                    associationQueryNode.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);

                    this.InsertItem(associationQueryNode);
                }
            }
        }

        /// <summary>
        /// Handles delete events of subnodes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void node_OnDeleteEvent(object sender, NodeEventArgs args)
        {
        }
        #endregion

        #region Context Menu Handlers
        /// <summary>
        /// Create the wizard used to create a new query node.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="node"></param>
        private void NewMenuHandler_NewQueryNode(object item, BaseNode node)
        {
            // The server is checked before rights, so a lost connection is reported ahead of a
            // rights message.
            if (!this.associationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
            {
                snapin.ShowMessageBox(
                    T.Resource_LostServerException_Text.GetString(),
                    T.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK,
                    MessageBoxIcons.Warning);
                return;
            }

            // Only users passing the AdminUser protection check may start the wizard.
            if (!this.associationModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                this.Snapin.ShowMessageBox(
                    T.Resource_GrantedRights_Insufficient.GetString(),
                    T.Resource_GrantedRights_Insufficient_Caption.GetString(),
                    MessageBoxButtons.OK,
                    MessageBoxIcons.Information);
                return;
            }

            // An existing wizard is shown again, so its settings are filled only when it is first
            // created.
            if (this.wizard == null)
            {
                this.wizard = new WizardForm(AdapterExtensionType.AssociationQueryNode);

                this.wizard.Settings.Add("Node", this);
                this.wizard.Settings.Add("AsssociationModel", this.associationModel);
                this.wizard.Settings.Add("CollaborationModel", this.associationModel.EntityModel.ApplicationModel.CollaborationModel);
                this.wizard.Settings.Add("AssociationQueriesModel", this.associationQueriesModel);
                this.wizard.Settings.Add("ApplicationInfo", this.associationQueriesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo);
                this.wizard.Settings.Add("Snapin", snapin);
                this.wizard.Settings.Add("NodeType", AdapterExtensionType.AssociationQueryNode);
                this.wizard.Settings.Add("ParentPath", this.associationQueriesModel.ParentPath);
            }

            // The wizard's cancel and close events arrive through OnWizardPageCanceled and
            // OnWizardPageClosed.
            this.ShowWizard(this.wizard);
        }

        /// <summary>
        /// Opens the predefined-method wizard. Unlike the new-query handler, it checks only admin
        /// rights and not the server connection.
        /// </summary>
        private void NewMenuHandler_NewPredefinedMethod(object item, BaseNode node)
        {
            if (!this.associationQueriesModel.AssociationModel.EntityModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                this.Snapin.ShowMessageBox(
                    T.Resource_GrantedRights_Insufficient.GetString(),
                    T.Resource_GrantedRights_Insufficient_Caption.GetString(),
                    MessageBoxButtons.OK,
                    MessageBoxIcons.Information);
                return;
            }

            if (this.predefinedWizard == null)
            {
                // Configured for the Queries component type, so it produces a query model that
                // OnWizardPageClosed reads back.
                this.predefinedWizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm(LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.ComponentType.Queries);
                this.predefinedWizard.Settings.Add("CollaborationModel", this.associationModel.EntityModel.ApplicationModel.CollaborationModel);
                this.predefinedWizard.Settings.Add("AssociationQueriesModel", this.associationQueriesModel);
                this.predefinedWizard.Settings.Add("NodeType", AdapterExtensionType.AssociationQueryNode);
                this.predefinedWizard.Settings.Add("ParentPath", this.associationQueriesModel.ParentPath);
            }

            this.ShowWizard(this.predefinedWizard);
        }
        #endregion

        #region Wizard event handlers
        /// <summary>
        /// Handles <c>WizardCanceledEvents</c>, set the wizard member null.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnWizardPageCanceled(object sender, EventArgs e)
        {
            // Clearing both fields on cancel means the next menu click builds a fresh wizard with
            // new settings.
            try
            {
                base.OnWizardPageCanceled(sender, e);

                this.predefinedWizard = null;
                this.wizard = null;
            }
            catch (Exception exception)
            {
                // Failures are logged rather than rethrown. A SocketException from the logger is
                // swallowed, so cancel never throws out of this handler.
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, exception, "Error in canceling the wizard", "Wizard");
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>
        /// Create new query node after the wizard was closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnWizardPageClosed(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // This return still runs the finally block, so the node is refreshed even when
                    // no wizard was pending.
                    if (this.wizard == null && this.predefinedWizard == null)
                        return;

                    if (this.wizard != null)
                    {
                        // If the "Model" setting is missing or of another type, queryModel is
                        // null, the loop throws, and the error is logged below.
                        AssociationQueryModel queryModel = this.wizard.Settings["Model"] as AssociationQueryModel;

                        // One child per integration method of the new query. Configuration starts
                        // for each child when the query reports HasConfiguration.
                        foreach (IntegrationMethodInfo qimi in queryModel.QueryInfo.IntegrationMethodInfos)
                        {
                            AssociationQueryModel model = new AssociationQueryModel(this.associationQueriesModel.LogManager, this.associationModel.EntityModel.CollaborationModel, this.associationQueriesModel, queryModel.QueryInfo, qimi);

                            AssociationQueryNode node = new AssociationQueryNode(base.Snapin, model);

                            base.InsertItem(node);

                            if (model.QueryInfo.HasConfiguration)
                            {
                                node.StartConfiguration();
                            }
                        }
                    }

                    if (this.predefinedWizard != null)
                    {
                        AssociationQueryModel model = this.predefinedWizard.Settings["Model"] as AssociationQueryModel;
                        // A new model is built from the wizard's QueryInfo and
                        // IntegrationMethodInfo, tied to this node's queries model and log
                        // manager.
                        AssociationQueryModel model2 = new AssociationQueryModel(this.associationQueriesModel.LogManager, this.associationModel.EntityModel.CollaborationModel, this.associationQueriesModel, model.QueryInfo, model.IntegrationMethodInfo);

                        AssociationQueryNode node = new AssociationQueryNode(base.Snapin, model2);

                        base.InsertItem(node);

                        // Here configuration is triggered by the method itself being unconfigured,
                        // not by the query's HasConfiguration flag.
                        if (!model2.IntegrationMethodInfo.IsConfigured)
                        {
                            node.StartConfiguration();
                        }
                    }

                    // Clearing both fields lets the next menu click create new wizards.
                    this.wizard = null;
                    this.predefinedWizard = null;


                }
                catch (Exception exception)
                {
                    try
                    {
                        snapin.LogManager.Append(LogLevel.Error, exception, "Error in canceling the wizard", "Wizard");
                    }
                    catch (SocketException)
                    {
                    }
                }
            }
            finally
            {
                // Both fields are cleared whether the insertion succeeded, failed or returned
                // early.
                this.wizard = null;
                this.predefinedWizard = null;
                // OnRefresh rebuilds all children from the refreshed model, replacing the nodes
                // inserted above. If open forms are not closed, it returns early and those nodes
                // stay.
                base.OnWizardPageClosed(sender, e);

                // my be not the best way, but the only one that worked
                this.OnRefresh();
            }
        }
        #endregion
    }
}
