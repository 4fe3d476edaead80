/*
 * MMC scope node that lists an application's entities and offers a "New Entity" wizard. Child
 * nodes are built lazily: AppendSubNodes runs once until childsInitialized is cleared, creating a
 * fresh EntityModel and EntityNode for each EntityInfo in the entities model. OnRefresh clears the
 * flag and reloads the model before rebuilding. The wizard is kept in a field between the menu
 * click and its close or cancel. On close, the node inserts the entity model the wizard produced.
 */
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.Server.Definition.Models;
using System;
using System.Text;
using Resources = LANSANIA.MMC.SnapIn.Configuration.Resources;


namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    public class EntitiesNode : ScopeHeaderNode
    {
        ApplicationModel applicationModel;
        EntitiesModel entitiesModel;
        EntityInfos entities;
        /// <summary>
        /// Holds the wizard from the menu click until it is closed or cancelled; null means no
        /// wizard is pending.
        /// </summary>
        WizardForm wizard;

        #region Contructors
        public EntitiesNode(SnapinBase snapin, ApplicationModel applicationModel, EntitiesModel entitiesModel) : base(snapin)
        {
            // Children are not built here. The first expand or refresh builds them.
            childsInitialized = false;
            supportRunTimePropertyPages = false;

            this.applicationModel = applicationModel;
            this.entitiesModel = entitiesModel;
            this.entities = applicationModel.ApplicationInfo.EntityInfos;
            Initialize();
        }
        #endregion

        #region Private fields

        private MenuItem addEntityNode;
        private string componentTypeName;
        #endregion

        #region Initializing
        /// <summary>
        ///		Called to initialize member variables and nodes
        /// </summary>
        private void Initialize()
        {

            DisplayName = Resources.Resource_EntitiesNode_DisplayName.GetString();

            componentTypeName = "Entities";
            ImportExportNodeHelper importExportNodeHelper = new ImportExportNodeHelper(this, entitiesModel, Snapin, componentTypeName);

            OpenImageIndex = 54;
            ClosedImageIndex = 55;
            ResultImageIndex = 55;

            #region Columns
            // Four result columns: name, identity provider, identity provider name and
            // description, with widths of 120, 120, 120 and 150.
            Headers.Add(new MMCColumnHeader(Resources.Resource_EntityNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.LeftAlign, 120));
            Headers.Add(new MMCColumnHeader(Resources.Resource_EntityNode_ColumnHeader_IdentityProvider.GetString(), ColumnHeaderFormat.LeftAlign, 120));
            Headers.Add(new MMCColumnHeader(Resources.Resource_EntityNode_ColumnHeader_IdentityProviderName.GetString(), ColumnHeaderFormat.LeftAlign, 120));
            Headers.Add(new MMCColumnHeader(Resources.Resource_EntityNode_ColumnHeader_Description.GetString(), ColumnHeaderFormat.LeftAlign, 150));

            #endregion

            #region Add New tasks
            addEntityNode = new MenuItem(Resources.Resource_EntitiesNode_New_Entity.GetString(), Resources.Resource_EntitiesNode_New_Entity_Hint.GetString(), NewMenuHandler_NewEntityNode);
            AddNewMenuItem(addEntityNode);
            #endregion


            this.MMC_Verbs |= 64u;
            helpFile = Resources.Resource_HelpFile_EntityNode.GetString();

        }
        #endregion

        void AppendSubNodes()
        {
                // Repeated expands return here without rebuilding. The flag is set before the
                // build, so if building throws, later expands also return early until OnRefresh
                // clears the flag.
                if (childsInitialized==true)
                {
                    return;
                }
                childsInitialized=true;
                // Clears existing child nodes before appending, so a rebuild after a refresh does
                // not duplicate them.
                DeleteAllSubItems();
                AppendEntities();
        }
        public override void OnRefresh()
        {
            //Check for open forms
            if (snapin.CheckOpenForms(this) == false)
            {
                return;
            }

            // Clears the flag so the AppendSubNodes call below rebuilds the children from the
            // reloaded model.
            childsInitialized = false;
            try
            {
                entitiesModel.Refresh();
                AppendSubNodes();
            }
            catch (Models.Exceptions.ConnectionException)
            {
                string message = Resources.Resource_LostServerException_Text.GetString();
                // The text shown depends on CheckServer. If it returns true, the close-MMC text is
                // used; otherwise the plain lost-server text is shown. In either case,
                // base.OnRefresh is skipped.
                if (entitiesModel.CollaborationModel.ServerModel.CheckServer() == true)
                {
                    message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            base.OnRefresh();
        }

        public override void OnDblClick()
        {
            // Selects the node before the base double-click handling runs.
            this.Select();
            base.OnDblClick();
        }

        public override void OnExpand()
        {
            try
            {
                AppendSubNodes();
            }
            catch (Models.Exceptions.ConnectionException)
            {
                string message = Resources.Resource_LostServerException_Text.GetString();
                if (entitiesModel.CollaborationModel.ServerModel.CheckServer() == true)
                {
                    message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            // Reached only when the children were built or already present; a connection error
            // returns above instead.
            base.OnExpand();
        }

        void AppendEntities()
        {
            BaseNode node;
            EntityModel entityModel;

            foreach (EntityInfo entityInfo in entitiesModel.EntityInfos)
            {
                // Each rebuild creates new models and nodes, so nodes from earlier builds are not
                // reused.
                entityModel = new EntityModel(Snapin.LogManager, entitiesModel.CollaborationModel, entitiesModel.ApplicationModel, entitiesModel, entityInfo);

                node = new EntityNode(Snapin, entityModel);

                node.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);
                InsertItem(node);
            }
        }

        void node_OnDeleteEvent(object sender, NodeEventArgs args)
        {

        }

        void NewMenuHandler_NewEntityNode(object item, BaseNode node)
        {
            // The server check runs first, then the admin-rights check. Either failure shows a
            // message and returns without opening a wizard.
            if (entitiesModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer() == false)
            { 
                snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            if (entitiesModel.CollaborationModel.AllowAction(ProtectionType.AdminUser) == false)
            {
                Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(), Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }            


            // Settings are filled only when the wizard is created, so a wizard that is still held
            // keeps the values it was given then.
            if (wizard == null)
            {
                wizard = new WizardForm(AdapterExtensionType.EntityNode);
                wizard.Settings.Add("Node", this);
                wizard.Settings.Add("EntitiesModel", entitiesModel);
                wizard.Settings.Add("CollaborationModel", applicationModel.CollaborationModel);
                wizard.Settings.Add("NodeType", AdapterExtensionType.EntityNode);
                wizard.Settings.Add("ApplicationInfo", applicationModel.ApplicationInfo);
                wizard.Settings.Add("ParentPath", entitiesModel.ParentPath);
            }
            ShowWizard(wizard);
        }

        public override void OnWizardPageCanceled(object sender, EventArgs e)
        {
            try
            {
                // If the base call throws, the field is not cleared, and the next "New Entity"
                // click reuses the same wizard.
                base.OnWizardPageCanceled(sender, e);
                wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException ex)
            {
                try
                {
                    // A SocketException raised while logging is swallowed, so the handler never
                    // throws.
                    snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
            catch (System.Exception ex1)
            {
                try
                {
                    snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex1, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
        }

        public override void OnWizardPageClosed(object sender, EventArgs e)
        {
            // With no pending wizard, there is no new model to insert, so the whole list is
            // refreshed instead.
            if (wizard == null)
            {
                base.OnWizardPageClosed(sender, e);
                OnRefresh();
                return;
            }
            try
            {
                // The wizard is expected to leave the created model under "Model". If it is
                // missing, `model` is null, the property access below throws, and the general
                // catch logs the error and clears the field.
                EntityModel model = wizard.Settings["Model"] as EntityModel;
                EntityNode node = new EntityNode(Snapin, model);
                InsertItem(node);
                // Configuration starts right away only for entities whose info reports
                // HasConfiguration.
                if (model.EntityInfo.HasConfiguration == true)
                {
                    node.StartConfiguration();
                }
                base.OnWizardPageClosed(sender, e);
                wizard = null;

            }
            catch (System.Runtime.InteropServices.SEHException ex)
            {
                // Clearing the field on error means the next menu click builds a fresh wizard
                // instead of reusing a failed one.
                wizard = null;
                try
                {
                    snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex, "Error in closing the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
            catch (System.Exception ex1)
            {
                wizard = null;
                try
                {
                    snapin.LogManager.Append(Diagnostics.Logging.LogLevel.Error, ex1, "Error in closing the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
        }
    }
}
