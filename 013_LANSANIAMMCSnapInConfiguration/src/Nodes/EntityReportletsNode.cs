/*
 * Shows an entity's reportlets as child nodes under an MMC scope node and adds new ones through a
 * wizard. Children are built from entityReportletsModel.EntityReportletInfos on first expand, and
 * rebuilt after OnRefresh has reloaded that model; the inherited childsInitialized flag decides
 * whether a rebuild happens. The "new report" command checks the server and admin rights, then
 * shows a WizardForm whose Settings hold this node and its models. When the wizard closes, the
 * EntityReportletModel it left under "Model" becomes a new child, and the wizard field is cleared
 * so the next command starts fresh.
 */
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes {
    public class EntityReportletsNode: ScopeHeaderNode {
        private EntityModel entityModel;
        private EntityReportletsModel entityReportletsModel;
        private MenuItem addReportNode;
        /// <summary>
        /// Non-null from the first "new report" command until a cancel or close clears it;
        /// OnWizardPageClosed uses null to tell a plain close from one that must add a node.
        /// </summary>
        private WizardForm wizard;
        private string componentTypeName;
        /// <summary>
        /// childsInitialized starts false so the first OnExpand builds the list; both models must
        /// be set before Initialize, which hands entityReportletsModel to the import/export helper.
        /// </summary>
        public EntityReportletsNode(SnapinBase snapin, EntityModel entityModel, EntityReportletsModel entityReportletsModel): base(snapin) {
            this.childsInitialized = false;
            this.entityModel = entityModel;
            this.entityReportletsModel = entityReportletsModel;
            this.Initialize();
        }
        
        private void Initialize() {
            this.DisplayName = Resource_ReportsNode_DisplayName.GetString();
            this.componentTypeName = "Reportlets";
            // The helper is not kept in a field; it receives this node, the reportlets model, the
            // snap-in and componentTypeName, so componentTypeName must be assigned first.
            new ImportExportNodeHelper(this, this.entityReportletsModel, base.Snapin, this.componentTypeName);
            this.OpenImageIndex = 67;
            this.ClosedImageIndex = 67;
            this.ResultImageIndex = 67;

            this.Headers.Add(new MMCColumnHeader(Resource_ReportletsNode_ColumnHeader_ReportName.GetString(), 0, 150));
            this.Headers.Add(new MMCColumnHeader(Resource_ReportsNode_ColumnHeader_ReportConfigurable.GetString(), 0, 100));
            this.Headers.Add(new MMCColumnHeader(Resource_ReportsNode_ColumnHeader_ReportOrigin.GetString(), 0, 120));
            this.Headers.Add(new MMCColumnHeader(Resource_ReportsNode_ColumnHeader_ReportDescription.GetString(), 0, 120));

            this.addReportNode = new MenuItem(Resource_ReportsNode_New_Report.GetString(), Resource_ReportsNode_New_Report_Hint.GetString(), new MenuCommandHandler(this.NewMenuHandler_NewReportNode));
            this.AddNewMenuItem(this.addReportNode);

            this.MMC_Verbs |= 64u;

            this.ViewMode = Library.ViewMode.List;
            
            this.helpFile = Resource_HelpFile_ReportletNode.GetString();
        }
        
        public override void OnExpand() {
            // On a ConnectionException a warning is shown and base.OnExpand is skipped;
            // childsInitialized stays false, so the next expand tries again. If CheckServer then
            // reports the server reachable, the CloseMMC variant of the message replaces the plain
            // lost-server text.
            try {
                this.AppendSubNodes();
            } catch(ConnectionException) {
                string message = Resource_LostServerException_Text.GetString();
                if (this.entityReportletsModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 0, MessageBoxIcons.Warning);
                return;
            }
            base.OnExpand();
        }
        
        public override void OnDblClick() {
            this.Select();
            base.OnDblClick();
        }
        
        public override void OnRefresh() {
            // A false result from CheckOpenForms stops the refresh before the model or the child
            // list is touched.
            if (!this.snapin.CheckOpenForms(this))
                return;
            
            // Clearing the flag makes AppendSubNodes delete and rebuild every child; if Refresh
            // throws, the flag stays false and the old children remain until a later expand or
            // refresh succeeds.
            this.childsInitialized = false;
            try {
                this.entityReportletsModel.Refresh();
                this.AppendSubNodes();
            } catch(ConnectionException) {
                string message = Resource_LostServerException_Text.GetString();
                if (this.entityReportletsModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer()) {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 0, MessageBoxIcons.Warning);
                return;
            }
            base.OnRefresh();
        }
        
        private void AppendSubNodes() {
            // The flag is set only after InitializeChilds returns, so a failure partway leaves it
            // false and the next call deletes the partial list and starts over.
            if (this.childsInitialized) return;

            this.DeleteAllSubItems();
            
            this.InitializeChilds();
            
            this.childsInitialized = true;
        }
        
        private void InitializeChilds() {
            BaseNode tmpNode;
            EntityReportletModel tmpReportletModel;
            // One EntityReportletModel and one EntityReportletNode per ReportletInfo, in
            // enumeration order; an empty collection leaves no children.
            foreach(Server.Definition.Models.ReportletInfo reportletInfo in this.entityReportletsModel.EntityReportletInfos) {
                tmpReportletModel = new EntityReportletModel(base.Snapin.LogManager, this.entityModel.CollaborationModel, this.entityReportletsModel, reportletInfo);
                tmpNode = new EntityReportletNode(base.Snapin, tmpReportletModel);
                tmpNode.OnDeleteEvent += new NodeNotificationHandler(this.node_OnDeleteEvent);
                
                this.InsertItem(tmpNode);
            }
        }
        
        private void node_OnDeleteEvent(object sender, NodeEventArgs args) {
        }
        
        private void NewMenuHandler_NewReportNode(object item, BaseNode node) {
            // The server check comes before the rights check, so with the server gone the user
            // sees only the lost-server warning.
            if (!this.entityModel.CollaborationModel.ServerModel.CheckServer()) {
                this.snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), 0, MessageBoxIcons.Warning);
                return;
            }

            if (!this.entityReportletsModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser)) {
                base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), 0, MessageBoxIcons.Information);
                return;
            }

            // The wizard and its settings are built once and reused across menu clicks until
            // cancel or a close clears it.
            if (this.wizard == null) {
                this.wizard = new WizardForm(AdapterExtensionType.EntityReportNode);
                this.wizard.Settings.Add("Node", this);
                this.wizard.Settings.Add("EntityModel", this.entityModel);
                this.wizard.Settings.Add("CollaborationModel", this.entityModel.ApplicationModel.CollaborationModel);
                this.wizard.Settings.Add("EntityReportletsModel", this.entityReportletsModel);
                this.wizard.Settings.Add("ApplicationInfo", this.entityReportletsModel.EntityModel.ApplicationModel.ApplicationInfo);
                this.wizard.Settings.Add("NodeType", AdapterExtensionType.EntityReportNode);
                this.wizard.Settings.Add("ParentPath", this.entityReportletsModel.ParentPath);
            }

            this.ShowWizard(this.wizard);
        }

        public override void OnWizardPageCanceled(object sender, System.EventArgs e) {
            // The wizard is cleared only if the base call returns normally. A SocketException
            // thrown while logging is swallowed; any other logging failure propagates.
            try {
                base.OnWizardPageCanceled(sender, e);
                this.wizard = null;
            } catch(System.Runtime.InteropServices.SEHException seh_e) {
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, seh_e, "Error in canceling the wizard", "Wizard");
                } catch(System.Net.Sockets.SocketException){}
            } catch(System.Exception ex) {
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                } catch(System.Net.Sockets.SocketException){}
            }
        }

        public override void OnWizardPageClosed(object sender, System.EventArgs e) {
            // With no pending wizard, the close goes only to the base class and the list is
            // refreshed.
            if (this.wizard == null) {
                base.OnWizardPageClosed(sender, e);
                this.OnRefresh();
                return;
            }
            
            try {
                // Read with "as"; a missing or wrong-typed "Model" entry gives null, and the
                // ReportletInfo access below then throws into the general catch, which clears
                // the wizard.
                EntityReportletModel entityReportletModel = this.wizard.Settings["Model"] as EntityReportletModel;

                // childsInitialized is not reset, so this node sits beside the existing children
                // until the next refresh rebuilds the list from the model.
                EntityReportletNode entityReportletNode = new EntityReportletNode(base.Snapin, entityReportletModel);

                this.InsertItem(entityReportletNode);
                
                // Configuration starts only when the reportlet's info reports HasConfiguration,
                // and only after its node is already in the list.
                if (entityReportletModel.ReportletInfo.HasConfiguration) {
                    entityReportletNode.StartConfiguration();
                }

                base.OnWizardPageClosed(sender, e);

                // Cleared here and in the catches below, so no finished wizard is reused.
                this.wizard = null;
            } catch(System.Runtime.InteropServices.SEHException seh_e) {
                this.wizard = null;
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, seh_e, "Error in canceling the wizard", "Wizard");
                } catch(System.Net.Sockets.SocketException){}
            } catch(System.Exception ex) {
                this.wizard = null;
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                } catch(System.Net.Sockets.SocketException){}
            }
        }
    }
}
