/*
 * Shows the identities of one collaboration application as an MMC scope node. Its three-column
 * report view holds one IdentityNode per identity in the identities model, and a single menu
 * command opens a wizard to create a new identity. Children are built lazily through
 * AppendSubNodes, guarded by childsInitialized; OnRefresh clears the flag and reloads the model
 * first. A ConnectionException on expand or refresh is turned into a message box. The wizard is
 * kept in a field from the menu command until the close or cancel callback, and on close the model
 * it stored under "Model" becomes a new child node.
 */
using System;
using System.Data;
using System.Text;
using System.ComponentModel;

using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Defines a node for collaboration identities.
	/// </summary>
	public class IdentitiesNode : LANSANIA.MMC.Library.ScopeHeaderNode
	{
        /// <summary>Model of the collaboration application this node is from.</summary>
        private ApplicationModel        applicationModel        = null;

        /// <summary>Model of the collaboration identities this node is from.</summary>
        private IdentitiesModel         identitiesModel         = null;

        /// <summary>List of collaboration identities this node is from.</summary>
        private IdentityInfos identities = null;

        /// <summary>Wizard for creating the identities.</summary>
        private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm      wizard          = null;

        /// <summary>The menu item for adding an identity node.</summary>
        private MenuItem addIdentityNode = null;

        private String  componentTypeName = "";

        /// <summary>
		/// Constructor
		/// </summary>
		public IdentitiesNode(LANSANIA.MMC.Library.SnapinBase snapin, ApplicationModel applicationModel, IdentitiesModel identitiesModel) : base(snapin)
		{
            // Starts with no children built, so the first expand fills the list through
            // AppendSubNodes.
            this.childsInitialized = false;
            this.supportRunTimePropertyPages = false;
            // The models are stored before Initialize runs, because Initialize hands
            // identitiesModel to the import/export helper.
            this.applicationModel = applicationModel;
            this.identitiesModel = identitiesModel;
            this.identities    = applicationModel.ApplicationInfo.IdentityInfos;

            Initialize();
		}
        /// <summary>
        /// Initialize this node.
        /// </summary>
        private void Initialize()
        {
            DisplayName = Resource_IdentitiesNode_DisplayName.GetString();
            this.componentTypeName = "Identities";
            // The helper instance is not stored; the node keeps no reference to it after this
            // line.
            new ImportExportNodeHelper(this, this.identitiesModel, this.Snapin, this.componentTypeName);

            // The open and closed states use different image indexes, while the result pane reuses
            // the closed image.
            this.OpenImageIndex = 89;
            this.ClosedImageIndex = 90;
            this.ResultImageIndex = 90;

            // Headers
            this.Headers.Add(new MMCColumnHeader(Resource_IdentityProviderNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.Left, 120));
            this.Headers.Add(new MMCColumnHeader(Resource_IdentityProviderNode_ColumnHeader_IdentityProviderName.GetString(), ColumnHeaderFormat.Left, 150));
            this.Headers.Add(new MMCColumnHeader(Resource_IdentityProviderNode_ColumnHeader_Description.GetString(), ColumnHeaderFormat.Left, 150));

            // Menu
            this.addIdentityNode = new MenuItem(Resource_IdentitiesNode_New.GetString(), 
                                                Resource_IdentitiesNode_New_Hint.GetString(), 
                                                new MenuCommandHandler(this.NewMenuHandler_NewIdentityNode));
            AddNewMenuItem(this.addIdentityNode);
            // Adding the refresh verb is what lets the console call OnRefresh on this node.
            this.MMC_Verbs |= LANSANIA.MMC.Library.Verbs.MMC_VERB_REFRESH;


            this.ViewMode = LANSANIA.MMC.Library.ViewMode.Report;


            this.helpFile = Resource_HelpFile_IdentityNode.GetString();
        }
        /// <summary>
        /// Appends the subnodes.
        /// </summary>
        private void AppendSubNodes()
        {
            if (this.childsInitialized)
            {
                return;
            }

            // The flag is set before the children are deleted and rebuilt, so if AppendEntities
            // throws, it stays true and a later expand does not retry; only OnRefresh clears it
            // again.
            this.childsInitialized = true;

            this.DeleteAllSubItems();
            AppendEntities();
        }
        /// <summary>
        /// Defines what happens on 'Refresh'.
        /// </summary>
        public override void OnRefresh()
        {
            // When CheckOpenForms returns false the refresh is abandoned and the flag, model and
            // children stay as they were.
            if (!this.snapin.CheckOpenForms(this))
            {
                return;
            }

            // Cleared before the try so AppendSubNodes rebuilds; the model is reloaded first, so
            // the new children reflect the identities just fetched.
            this.childsInitialized = false;
            try
            {
                this.identitiesModel.Refresh();
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
                String message = Resource_LostServerException_Text.GetString();
                // When CheckServer reports the server reachable, the text switches to the variant
                // asking to close the console; otherwise the plain lost-server text is shown, and
                // base.OnRefresh is skipped.
                if (identitiesModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(message, 
                                           Resource_LostServerException_Caption.GetString(), 
                                           MessageBoxButtons.OK, 
                                           MessageBoxIcons.Error);
                return;
            }

            // Unlike the journals node there is no menu state to update, so the base refresh is
            // the last step.
            base.OnRefresh();
        }
        /// <summary>
        /// Defines what happens on 'Expand'.
        /// </summary>
        public override void OnExpand()
        {
            try
            {
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
                String message = Resource_LostServerException_Text.GetString();
                // The same message choice as in OnRefresh; returning skips base.OnExpand.
                if (identitiesModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(message, 
                                           Resource_LostServerException_Caption.GetString(), 
                                           MessageBoxButtons.OK, 
                                           MessageBoxIcons.Error);
                return;
            }

            base.OnExpand();
        }
        /// <summary>
        /// Defines what happens on 'Double-click'.
        /// </summary>
        public override void OnDblClick()
        {
            this.Select();
            base.OnDblClick();
        }
        /// <summary>
        /// Appends the identity nodes.
        /// </summary>
        private void AppendEntities()
        {
            BaseNode identityNode;
            IdentityModel identityModel;
            // One node per identity, each with its own IdentityModel built from the application
            // and identities models; an empty list leaves the node with no children.
            foreach (IdentityInfo identity in identitiesModel.IdentityInfos)
            {
                identityModel = new IdentityModel(Snapin.LogManager, applicationModel, identitiesModel, identity);
                identityNode = new IdentityNode(Snapin, identityModel);
                identityNode.OnDeleteEvent += new NodeNotificationHandler(this.node_OnDeleteEvent);
                InsertItem(identityNode);
            }
        }
        /// <summary>
        /// Defines what happens on 'on delete event'.
        /// </summary>
        private void node_OnDeleteEvent(object sender, LANSANIA.MMC.Library.NodeEventArgs args)
        {
        }
        /// <summary>
        /// Defines what happens on 'New Menu Handler'.
        /// </summary>
        private void NewMenuHandler_NewIdentityNode(object item, LANSANIA.MMC.Library.BaseNode node)
        {
            // The server is checked before the rights, so a lost connection is reported instead of
            // an insufficient-rights message.
            if (!identitiesModel.CollaborationModel.ServerModel.CheckServer())
            {
                this.snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), 
                                           Resource_LostServerException_Caption.GetString(), 
                                           MessageBoxButtons.OK, 
                                           MessageBoxIcons.Error);
                return;
            }

            // Creating an identity requires the AdminUser protection level; without it an
            // informational box is shown and no wizard opens.
            if (!this.identitiesModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), 
                                      Resource_GrantedRights_Insufficient_Caption.GetString(), 
                                      MessageBoxButtons.OK, 
                                      MessageBoxIcons.Information);
                return; 
            }

            // The wizard is created and its settings filled only once; until a close or cancel
            // callback clears the field, the same instance with its earlier settings is shown
            // again.
            if (this.wizard == null)
            {
                this.wizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm(AdapterExtensionType.IdentityNode);
                this.wizard.Settings.Add("Node", this);
                this.wizard.Settings.Add("IdentitiesModel", this.identitiesModel);

                this.wizard.Settings.Add("CollaborationModel", this.applicationModel.CollaborationModel);
                this.wizard.Settings.Add("ApplicationInfo", this.applicationModel.ApplicationInfo);
                this.wizard.Settings.Add("NodeType", AdapterExtensionType.IdentityNode);

                String parentPath = this.identitiesModel.ParentPath; 
                this.wizard.Settings.Add("ParentPath", parentPath);

            }
            this.ShowWizard(this.wizard);
        }
        /// <summary>
        /// Defines what happens when 'WizardPageCanceled'.
        /// </summary>
        public override void OnWizardPageCanceled(object sender, System.EventArgs e)
        {
            try
            {
                // The field is cleared after the base call returns, so the next menu command
                // builds a fresh wizard; if the base call throws, the field keeps its wizard.
                base.OnWizardPageCanceled(sender, e);
                this.wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException ex)
            {
                // A SocketException raised while logging is swallowed, so a failed log write never
                // escapes from the cancel callback.
                try
                {
                    this.snapin.LogManager.Append(
                        LANSANIA.Diagnostics.Logging.LogLevel.ERR, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException se)
                {
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.snapin.LogManager.Append(
                        LANSANIA.Diagnostics.Logging.LogLevel.ERR, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException se)
                {
                }
            }
        }
        /// <summary>
        /// Defines what happens when 'WizardPageClosed'.
        /// </summary>
        public override void OnWizardPageClosed(object sender, System.EventArgs e)
        {
            // With no wizard pending, the base close and a refresh run and no node is built.
            if (this.wizard == null)
            {
                base.OnWizardPageClosed(sender, e);
                this.OnRefresh();
                return;
            }

            try
            {
                // The wizard is expected to store the created model under "Model"; if it is
                // missing, the null dereference below is caught and logged, and the wizard field
                // is cleared.
                IdentityModel       identityModel   = this.wizard.Settings["Model"] as IdentityModel;
                IdentityNode        node            = new IdentityNode(this.Snapin, identityModel);
            
                this.InsertItem(node);
				// Configuration starts only when the new identity has configuration; otherwise the
				// node is just inserted.
				if (identityModel.IdentityInfo.HasConfiguration)
				{
					node.StartConfiguration();
				}

                // The base close runs after the node is inserted; this path does not call
                // OnRefresh, so the new node stays as inserted rather than being rebuilt from the
                // model.
                base.OnWizardPageClosed(sender, e);
                // Cleared here and in the catches below, so no finished wizard is reused.
                this.wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException ex)
            {
                this.wizard = null;
                // Only the log write is attempted here, and a SocketException from it is
                // swallowed; base.OnWizardPageClosed is not reached on this path.
                try
                {
                    this.snapin.LogManager.Append(
                        LANSANIA.Diagnostics.Logging.LogLevel.ERR, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException se)
                {
                }
            }
            catch (System.Exception ex)
            {
                this.wizard = null;
                // Any other exception is handled like the SEHException above: the wizard is
                // dropped and the error logged.
                try
                {
                    this.snapin.LogManager.Append(
                        LANSANIA.Diagnostics.Logging.LogLevel.ERR, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException se)
                {
                }
            }
        }
    }
}
