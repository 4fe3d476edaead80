/*
 * Lists a collaboration's schedules as child nodes under an MMC scope node and adds new ones
 * through a wizard. Children come from
 * schedulesModel.CollaborationModel.CollaborationInfo.ScheduleInfos and are rebuilt when the node
 * is shown, on first expand, and after OnRefresh has reloaded schedulesModel, with the inherited
 * childsInitialized flag steering each rebuild. The "new schedule" command checks the server and
 * admin rights before showing a WizardForm kept between clicks. When it closes, its
 * "ScheduleModel" entry becomes a new child whose configuration starts at once, then the list is
 * refreshed and the wizard field cleared.
 */
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewSchedule;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes {
    public class SchedulesNode: ScopeHeaderNode {
        private MenuItem newScheduleMenu;
        private SchedulesModel schedulesModel;
        private string componentTypeName;
        /// <summary>
        /// Non-null between the first "new schedule" command and a cancel or close;
        /// OnWizardPageClosed treats null as a close with no schedule to add.
        /// </summary>
        private WizardForm wizard;

        public SchedulesNode(SnapinBase snapin, SchedulesModel schedulesModel): base(snapin) {
            this.childsInitialized = false;
            this.schedulesModel = schedulesModel;
            this.Initialize();
        }
        
        private void Initialize() {
            this.DisplayName = Resource_SchedulesNode_DisplayName.GetString();
            this.componentTypeName = "Schedules";
            new ImportExportNodeHelper(this, this.schedulesModel, base.Snapin, this.componentTypeName);
            this.OpenImageIndex = 35;
            this.ClosedImageIndex = 36;
            this.ResultImageIndex = 36;
            this.Headers.Add(new MMCColumnHeader(Resource_SchedulesNode_ColumnHeader_Name.GetString(), 0, 150));
            this.Headers.Add(new MMCColumnHeader(Resource_SchedulesNode_ColumnHeader_LastRun.GetString(), 0, 150));
            this.Headers.Add(new MMCColumnHeader(Resource_SchedulesNode_ColumnHeader_Result.GetString(), 0, 150));
            this.Headers.Add(new MMCColumnHeader(Resource_SchedulesNode_ColumnHeader_NextRun.GetString(), 0, 150));
           
            this.newScheduleMenu = new MenuItem(Resource_AIS_SnapIn_Schedule_New.GetString(), Resource_AIS_SnapIn_Schedule_New_Hint.GetString());
            this.newScheduleMenu.Handler += new MenuCommandHandler(this.newScheduleMenu_Handler);
            this.AddNewMenuItem(this.newScheduleMenu);

            this.MMC_Verbs |= 64u;

            this.ViewMode = Library.ViewMode.List;
            
            this.helpFile = Resource_HelpFile_SchedulesNode.GetString();
        }
        
        private void newScheduleMenu_Handler(object item, BaseNode node) {
            // Server first, then rights: with the server gone only the lost-server warning
            // appears.
            if (!this.schedulesModel.CollaborationModel.ServerModel.CheckServer()) {
                this.snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), 0, MessageBoxIcons.Warning);
                return;
            }

            if (!this.schedulesModel.CollaborationModel.AllowAction(ProtectionType.AdminUser)) {
                base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), 0, MessageBoxIcons.Information);
                return;
            }
            
            // The wizard is kept between menu clicks and only cleared on cancel or after a
            // close, so a second click reuses the same settings instead of building a
            // new form.
            if (this.wizard == null) {
                // No node type is passed here; the close handler reads a "ScheduleModel" entry
                // back from these Settings.
                this.wizard = new WizardForm();
                this.wizard.Settings.Add("Node", this);
                this.wizard.Settings.Add("CollaborationModel", this.schedulesModel.CollaborationModel);
            }

            this.ShowWizard(this.wizard);
        }

        public override void OnWizardPageCanceled(object sender, System.EventArgs e) {
            // The wizard is cleared only when the base call returns normally. A SocketException
            // raised while logging is swallowed; other logging failures propagate.
            try {
                base.OnWizardPageCanceled(sender, e);
                this.wizard = null;
            } catch(System.Runtime.InteropServices.SEHException seh_e) {
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, seh_e, "Error in canceling the wizard", "Wizard");
                } catch(System.Net.Sockets.SocketException){}
            } catch(System.Exception ex) {
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex, "", "SnapInBase");
                } catch(System.Net.Sockets.SocketException){}
            }
        }

        public override void OnWizardPageClosed(object sender, System.EventArgs e) {
            if (this.wizard == null) {
                base.OnWizardPageClosed(sender, e);
                this.OnRefresh();
                return;
            }

            // Read before the try with "as", so a wrong-typed entry yields null here instead of an
            // exception.
            ScheduleModel scheduleModel = this.wizard.Settings["ScheduleModel"] as ScheduleModel;

            try {
                ScheduleNode hinzugefuegtesScheduleNode = new ScheduleNode(base.Snapin, this.schedulesModel.CollaborationModel, scheduleModel);
                hinzugefuegtesScheduleNode.OnDeleteEvent += new NodeNotificationHandler(this.node_OnDeleteEvent);

                this.InsertItem(hinzugefuegtesScheduleNode);
                // StartConfiguration runs for every newly added schedule, without a condition.
                hinzugefuegtesScheduleNode.StartConfiguration();

                base.OnWizardPageClosed(sender, e);

                // OnRefresh reloads the model and, when CheckOpenForms allows, deletes and
                // rebuilds every child, so the node inserted above lasts only until that rebuild;
                // the wizard is still set during this call.
                this.OnRefresh();

                // Cleared here and, if anything above throws, in the catches below, so the next
                // menu click builds a fresh wizard.
                this.wizard = null;
            } catch(System.Runtime.InteropServices.SEHException seh_e) {
                this.wizard = null;
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, seh_e, "Error in canceling the wizard", "Wizard");
                } catch(System.Net.Sockets.SocketException){}
            } catch(System.Exception ex) {
                this.wizard = null;
                try {
                    this.snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex, "", "SnapInBase");
                } catch(System.Net.Sockets.SocketException){}
            }
        }

        public override void OnShow(bool show) {
            // Each show rebuilds the list from the current ScheduleInfos without calling
            // schedulesModel.Refresh. InitializeChilds leaves the flag false, so the next expand
            // deletes and rebuilds the list once more.
            if (show)
            {
                this.childsInitialized = false;
                this.InitializeChilds();
            }
            base.OnShow(show);
        }
        
        public override void OnRefresh() {
            if (!this.snapin.CheckOpenForms(this)) return;
            
            // Forces AppendSubNodes to rebuild; if Refresh throws, the flag stays false and the
            // old children remain until a later attempt succeeds.
            this.childsInitialized = false;
            try {
                this.schedulesModel.Refresh();
                this.AppendSubNodes();
            } catch(ConnectionException) {
                string message = Resource_LostServerException_Text.GetString();
                if (this.schedulesModel.CollaborationModel.ServerModel.CheckServer()) {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), 0, MessageBoxIcons.Warning);
                return;
            }
            base.OnRefresh();
        }
        
        public override void OnExpand() {
            // On a ConnectionException a warning is shown and base.OnExpand is skipped; the
            // CloseMMC text is used when CheckServer reports the server reachable again.
            try {
                this.AppendSubNodes();
            } catch(ConnectionException) {
                string message = Resource_LostServerException_Text.GetString();
                if (this.schedulesModel.CollaborationModel.ServerModel.CheckServer()) {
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
        
        private void AppendSubNodes() {
            // The flag is set only after InitializeChilds returns, so a failure partway leaves it
            // false and the next call starts over.
            if (this.childsInitialized) return;

            this.DeleteAllSubItems();
            
            this.InitializeChilds();
            
            this.childsInitialized = true;
        }
        
        private void InitializeChilds() {
            // The guard and delete let OnShow call this directly; reached through AppendSubNodes,
            // the list is deleted a second time before the rebuild.
            if (this.childsInitialized) return;
            
            this.DeleteAllSubItems();
            
            BaseNode tmpNode;
            ScheduleModel tmpScheduleModel;
            // Iterates the collaboration's ScheduleInfos, not a list held by schedulesModel; an
            // empty collection leaves no children.
            foreach(Server.Definition.Models.ScheduleInfo scheduleInfo in this.schedulesModel.CollaborationModel.CollaborationInfo.ScheduleInfos) {
                tmpScheduleModel = new ScheduleModel(base.Snapin.LogManager, this.schedulesModel.CollaborationModel, this.schedulesModel, scheduleInfo);
                tmpNode = new ScheduleNode(base.Snapin, this.schedulesModel.CollaborationModel, tmpScheduleModel);
                tmpNode.OnDeleteEvent += new NodeNotificationHandler(this.node_OnDeleteEvent);
                
                this.InsertItem(tmpNode);
            }
        }
        
        private void node_OnDeleteEvent(object sender, NodeEventArgs args) {
        }
    }
}
