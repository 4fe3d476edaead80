/*
 * Scope-pane node that lists the services of one association in the MMC snap-in. Its children are
 * built lazily from the association's ServiceInfos on expand or refresh, and childsInitialized
 * keeps repeated expands from rebuilding them. A New menu entry opens a wizard once the server is
 * reachable and the user has admin rights. The wizard instance is kept until it is canceled or
 * closed; on close, the new service's model is read from the wizard settings and inserted as a
 * child. A ConnectionException during expand or refresh is shown in a message box and not passed
 * on.
 */
using System;
using System.Text;
using LANSANIA.MMC.Library;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Diagnostics.Logging;
using System.Runtime.InteropServices;

using Resources = LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    public class AssociationServicesNode : ScopeHeaderNode
    {
        private AssociationModel associationModel;
        private AssociationServicesModel associationServicesModel;
        private MenuItem addServiceNode = null;
        /// <summary>
        /// Current new-service wizard. It stays non-null until the wizard is canceled or closed, so
        /// another menu click shows the same form with its settings already filled.
        /// </summary>
        private WizardForm wizard;
        private string componentTypeName;

        public AssociationServicesNode(SnapinBase snapin, AssociationModel associationModel, AssociationServicesModel associationServicesModel) : base(snapin)
        {
            // flag indicating, whether the childs have been initialized or not
            childsInitialized = false;

            this.associationModel = associationModel;
            this.associationServicesModel = associationServicesModel;

            Initialize();
        }

        #region Inherited Methods

        private void Initialize()
        {
            DisplayName = Resources.Resource_ServicesNode_DisplayName.GetString();
            componentTypeName = "Services";

            // The helper receives the node, the services model, the snap-in and the type name; the
            // node keeps no reference to it.
            new ImportExportNodeHelper(this, associationServicesModel, base.Snapin, componentTypeName);

            OpenImageIndex = 72;
            ClosedImageIndex = 73;
            ResultImageIndex = 73;

            Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceName.GetString(), ColumnHeaderFormat.Left, 150));
            Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceConfigurable.GetString(), ColumnHeaderFormat.Left, 100));
            Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceOrigin.GetString(), ColumnHeaderFormat.Left, 120));
            Headers.Add(new MMCColumnHeader(Resources.Resource_ServicesNode_ColumnHeader_ServiceDescription.GetString(), ColumnHeaderFormat.Left, 120));

            addServiceNode = new MenuItem(Resources.Resource_ServicesNode_New_Service.GetString(), Resources.Resource_ServicesNode_New_Service_Hint.GetString(), NewMenuHandler_NewServiceNode);

            AddNewMenuItem(addServiceNode);

            MMC_Verbs |= 64u;

            this.ViewMode = ViewMode.SmallIcon;

            helpFile = Resources.Resource_HelpFile_ServiceNode.GetString();
        }

        /// <summary>
        /// A ConnectionException shows a message and skips the base expand. If CheckServer succeeds
        /// again at that point, the LostServerExceptionCloseMMC text is shown instead of the plain
        /// lost-server text.
        /// </summary>
        public override void OnExpand()
        {
            try
            {
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
                string strText = Resources.Resource_LostServerException_Text.GetString();
                if (associationServicesModel.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
                    strText = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();

                Snapin.ShowMessageBox(strText, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            base.OnExpand();
        }

        public override void OnDblClick()
        {
            Select();
            base.OnDblClick();
        }

        /// <summary>
        /// update the result pane
        /// </summary>
        public override void OnRefresh()
        {            
            // The refresh is abandoned while Snapin.CheckOpenForms returns false for this node.
            if (!Snapin.CheckOpenForms(this))
            {                
                return;
            }

            // Reset so that AppendSubNodes rebuilds the children from the refreshed model instead
            // of returning early.
            childsInitialized = false;
            
            try
            {
                associationServicesModel.Refresh();
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
                string strText = Resources.Resource_LostServerException_Text.GetString();
                if (associationServicesModel.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
                    strText = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();

                Snapin.ShowMessageBox(strText, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            base.OnRefresh();
            return;
        }

        /// <summary>
        /// Expands this node in the scope pane.
        /// </summary>
        private void AppendSubNodes()
        {
            // if the childs have already been initialized and
            // we get an expand request, we must not reinitialize the childs again
            if (childsInitialized) return;

            // Existing children are removed before the new ones are inserted, so a refresh does
            // not duplicate nodes.
            DeleteAllSubItems();

            InitializeChilds();

            childsInitialized = true;
        }



        /// <summary>
        /// Creates one AssociationServiceNode per ServiceInfo of the association. Each node gets
        /// its own AssociationServiceModel, which shares the collaboration and services models.
        /// </summary>
        private void InitializeChilds()
        {
            BaseNode node;
            AssociationServiceModel associationService;

            foreach (ServiceInfo associationServiceInfo in associationModel.AssociationInfo.ServiceInfos)
            {
                associationService = new AssociationServiceModel(Snapin.LogManager, associationModel.EntityModel.CollaborationModel, associationServicesModel, associationServiceInfo);
                node = new AssociationServiceNode(Snapin, associationService);
                node.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);

                InsertItem(node);
            }
        }

        void node_OnDeleteEvent(object sender, NodeEventArgs args)
        {

        }

        #endregion

        /// <summary>
        /// Server reachability is checked first, then admin rights, and only after both is a wizard
        /// created or reused. If either check fails, a message is shown and nothing opens.
        /// </summary>
        private void NewMenuHandler_NewServiceNode(object item, BaseNode node)
        {
            if (!associationServicesModel.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
            {
                Snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            if (!associationModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(), Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }

            if (wizard == null)
            {
                // The settings are filled only when the wizard is first created; a reused wizard
                // keeps the values it was given then. OnWizardPageClosed later reads the Model
                // entry back from the same collection.
                wizard = new WizardForm(AdapterExtensionType.AssociationServiceNode);
                wizard.Settings.Add("Node", this);
                wizard.Settings.Add("AsssociationModel", associationModel);
                wizard.Settings.Add("CollaborationModel", associationModel.EntityModel.ApplicationModel.CollaborationModel);
                wizard.Settings.Add("AssociationServicesModel", associationServicesModel);
                wizard.Settings.Add("ApplicationInfo", associationServicesModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo);
                wizard.Settings.Add("Snapin", Snapin);
                wizard.Settings.Add("NodeType", AdapterExtensionType.AssociationServiceNode);
                wizard.Settings.Add("ParentPath", associationServicesModel.ParentPath);
            }

            ShowWizard(wizard);
        }

        /// <summary>
        /// Clears the stored wizard so the next New click builds a fresh one; if the base handler
        /// throws, the wizard stays set. Errors are logged, and socket failures raised by the
        /// logging call itself are swallowed so a lost log connection does not escape the handler.
        /// </summary>
        public override void OnWizardPageCanceled(object sender, EventArgs e)
        {
            try
            {
                base.OnWizardPageCanceled(sender, e);
                this.wizard = null;
            }
            catch (SEHException exc)
            {
                try
                {
                    Snapin.LogManager.Append(LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException) { }
            }
            catch (Exception exc)
            {
                try
                {
                    Snapin.LogManager.Append(LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException) { }
            }
        }

        /// <summary>
        /// Event handler for wizard closing.
        /// Appends new information to node and results.
        /// </summary>
        /// <param name="sender">The wizard sending the event.</param>
        /// <param name="e">Additional arguments.</param>
        public override void OnWizardPageClosed(object sender, EventArgs e)
        {
            // Without a stored wizard there is no new model to insert, so the node only refreshes
            // itself from the server.
            if (wizard == null)
            {
                base.OnWizardPageClosed(sender, e);
                this.OnRefresh();
                return;
            }

            // Expects the wizard to have stored the created AssociationServiceModel under the
            // Model key. The new node is inserted on its own, without rebuilding the other
            // children.
            AssociationServiceModel model = wizard.Settings["Model"] as AssociationServiceModel;
            // Cleared before the insert, so a throw below does not leave the finished wizard set.
            this.wizard = null;
            AssociationServiceNode node = new AssociationServiceNode(Snapin, model);
            InsertItem(node);

            // start configuration to enable App, App Channel & Medium config for new service instance
            if (model.ServiceInfo.HasConfiguration)
            {
                node.StartConfiguration();
            }

            base.OnWizardPageClosed(sender, e);
        }

    }
}
