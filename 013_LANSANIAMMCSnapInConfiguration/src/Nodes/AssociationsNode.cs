/*
 * MMC scope node that lists an application's associations and lets admin users add new ones
 * through a wizard. Child nodes are built lazily from associationsModel.AssociationInfos and
 * guarded by childsInitialized: expand builds them once, while refresh clears the flag, reloads
 * the model and rebuilds. A ConnectionException while loading turns into a warning box whose text
 * depends on whether the server still answers. The wizard field holds one wizard between openings
 * and is cleared on cancel and on close. On close, the model the wizard left in its settings
 * becomes a new child node. Property sheet failures are logged and shown to the user.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

using LANSANIA.MMC.Library;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension;
using LANSANIA.Diagnostics.Logging;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    /// <summary>
    /// MMC Node displaying the Associations
    /// </summary>
    public class AssociationsNode : ScopeHeaderNode, IHelpNode
    {
        #region Members

        /// <summary>
        /// Source of the association list and of the application and collaboration models used for
        /// server checks and wizard settings.
        /// </summary>
        AssociationsModel associationsModel;

        /// <summary>
        /// Null when no wizard is pending; once set, it is reused by the next New command.
        /// </summary>
        WizardForm wizard;

        MenuItem addAssociationNode;
        /// <summary>
        /// The component type name passed to the import/export helper.
        /// </summary>
        string componentTypeName;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="snapin">The associated snapin.</param>
        /// <param name="associationsModel">The associationsModel.</param>
        public AssociationsNode(SnapinBase snapin, AssociationsModel associationsModel)
            : base(snapin)
        {
            // Starting false makes the first expand build the child nodes.
            childsInitialized = false;

            // this implementation does not support run-time property pages, so that should be set to false
            // unless there's an implementation provided
            this.supportRunTimePropertyPages = false;

            this.associationsModel = associationsModel;

            this.Initialize();
        }

        /// <summary>
        /// Initializes the node.
        /// </summary>
        private void Initialize()
        {
            //We set the display name of this ScopeNode
            DisplayName = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_AssociationsNode_DisplayName.GetString();
            componentTypeName = "Associations";

            // The helper receives this node, the model, the snapin and the type name.
            ImportExportNodeHelper importExportHelper = new ImportExportNodeHelper(this, associationsModel, Snapin, componentTypeName);

            this.OpenImageIndex = 79;
            this.ClosedImageIndex = 80;
            this.ResultImageIndex = 80;

            // Four result columns: name, identity provider, identity provider name and
            // description, the last wider at 200.
            Headers.Add(new MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_AssociationNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.Left, 120));
            Headers.Add(new MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_AssociationNode_ColumnHeader_IdentityProvider.GetString(), ColumnHeaderFormat.Left, 120));
            Headers.Add(new MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_AssociationNode_ColumnHeader_IdentityProviderName.GetString(), ColumnHeaderFormat.Left, 120));
            Headers.Add(new MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_AssociationNode_ColumnHeader_Description.GetString(), ColumnHeaderFormat.Left, 200));

            // The New menu entry runs NewMenuHandler_NewAssociationNode when chosen.
            this.addAssociationNode = new MenuItem(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_AIS_SnapIn_Association_New.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_AIS_SnapIn_Association_New_Hint.GetString(), new MenuCommandHandler(NewMenuHandler_NewAssociationNode));

            this.AddNewMenuItem(this.addAssociationNode);

            // ORs a bit into the verb mask, so verbs already enabled by the base stay enabled.
            this.MMC_Verbs |= 64u;
            // Returned through IHelpNode.HelpLink.
            this.helpFile = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_HelpFile_AssociationNode.GetString();
        }

        /// <summary>
        /// Appends the sub nodes to this node.
        /// </summary>
        private void AppendSubNodes()
        {
            // Later calls return at once until OnRefresh resets the flag.
            if (this.childsInitialized)
            {
                return;
            }
            this.childsInitialized = true;
            // Existing children are cleared first so a rebuild does not list associations twice.
            this.DeleteAllSubItems();

            AppendAssociations();
        }
        #endregion

        #region Event handlers overrides

        public override void OnRefresh()
        {
            // When CheckOpenForms returns false the refresh is abandoned and the flag is left as
            // it was.
            if (!snapin.CheckOpenForms(this))
            {
                return;
            }
            // Resetting the flag makes AppendSubNodes rebuild instead of returning early.
            childsInitialized = false;

            try
            {
                // The model reloads from the server before nodes are rebuilt, so the tree shows
                // server state.
                associationsModel.Refresh();
                AppendSubNodes();
            }
            catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException)
            {
                string errorMessage = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString();
                // If the server answers CheckServer, the message asks to close MMC; otherwise it
                // reports the lost server. Either way base.OnRefresh is skipped.
                if (associationsModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    errorMessage
                        = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(errorMessage, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            base.OnRefresh();
        }

        public override void OnDblClick()
        {
            Select();

            base.OnDblClick();
        }

        public override void OnExpand()
        {
            try
            {
                // On the first expand this loads the children; later expands find the flag set and
                // add nothing.
                AppendSubNodes();
            }
            catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException)
            {
                string errorMessage = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString();
                if (associationsModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    errorMessage = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();

                }
                this.snapin.ShowMessageBox(errorMessage, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }
            base.OnExpand();
        }

        /// <summary>
        /// Appends the associations to the associations node.
        /// </summary>
        private void AppendAssociations()
        {
            AssociationModel associationModel;
            BaseNode associationNode;

            // Each association gets its own model and node, and the node's delete event is
            // subscribed before insertion.
            foreach (LANSANIA.Server.Definition.Models.AssociationInfo associationInfo in associationsModel.AssociationInfos)
            {
                associationModel = new AssociationModel(base.Snapin.LogManager, associationsModel.ApplicationModel.CollaborationModel, associationsModel, associationInfo);
                associationNode = new AssociationNode(base.Snapin, associationModel);
                associationNode.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);
                base.InsertItem(associationNode);
            }
        }

        /// <summary>
        /// Called when an association was deleted.
        /// </summary>
        /// <param name="sender">The node sending it.</param>
        /// <param name="args">The event arguments.</param>
        private void node_OnDeleteEvent(object sender, NodeEventArgs args)
        {
        }

        /// <summary>
        /// Handles the add association node menu item.
        /// </summary>
        /// <param name="item">The source item.</param>
        /// <param name="node">The source node.</param>
        private void NewMenuHandler_NewAssociationNode(object item, BaseNode node)
        {
            // Server availability is checked before rights, so a lost server gives the warning
            // whatever the user's rights.
            if (!associationsModel.CollaborationModel.ServerModel.CheckServer())
            {
                this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            // Only admin users may start the wizard; others get an insufficient-rights message.
            if (associationsModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                // The wizard and its settings are created only once and reused until a cancel or a
                // close sets the field back to null.
                if (this.wizard == null)
                {
                    // The settings keys are read by the wizard pages; after completion a "Model"
                    // entry is expected, which OnWizardPageClosed reads.
                    this.wizard = new WizardForm(AdapterExtensionType.AssociationNode);
                    this.wizard.Settings.Add("Node", this);
                    this.wizard.Settings.Add("CollaborationModel", associationsModel.ApplicationModel.CollaborationModel);
                    this.wizard.Settings.Add("AssociationsModel", associationsModel);
                    this.wizard.Settings.Add("ApplicationInfo", associationsModel.ApplicationModel.ApplicationInfo);
                    this.wizard.Settings.Add("Snapin", this.snapin);
                    this.wizard.Settings.Add("NodeType", AdapterExtensionType.AssociationNode);
                    this.wizard.Settings.Add("ParentPath", associationsModel.ParentPath);
                }

                this.ShowWizard(this.wizard);
            }
            else
            {
                base.Snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GrantedRights_Insufficient.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
            }
        }

        public override void OnWizardPageCanceled(object sender, EventArgs e)
        {
            try
            {
                // The field is cleared only if the base cancel returns normally; on an exception
                // it is logged and the wizard stays for reuse.
                base.OnWizardPageCanceled(sender, e);
                this.wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException ex)
            {
                try
                {
                    // A socket error while logging is swallowed so a logging failure cannot escape
                    // the cancel handler.
                    this.snapin.LogManager.Append(LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
            catch (Exception exc)
            {
                try
                {
                    this.snapin.LogManager.Append(LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                { }
            }
        }

        public override void OnWizardPageClosed(object sender, EventArgs e)
        {
            // With no pending wizard, closing only runs the base handler and a full refresh.
            if (this.wizard == null)
            {
                base.OnWizardPageClosed(sender, e);
                OnRefresh();
            }
            else
            {
                try
                {
                    // If "Model" is missing or not an AssociationModel this is null, and the next
                    // access throws into the catch below, which clears the wizard and logs.
                    AssociationModel associationModel = this.wizard.Settings["Model"] as AssociationModel;
                    AssociationNode node = new AssociationNode(base.Snapin, associationModel);

                    // The new node is inserted directly from the wizard's model instead of
                    // reloading the list from the server.
                    this.InsertItem(node);

                    // Configuration starts right away only for associations that report having
                    // one.
                    if (associationModel.AssociationInfo.HasConfiguration)
                    {
                        node.StartConfiguration();
                    }
                    base.OnWizardPageClosed(sender, e);
                    // Cleared here and in the catches below, so no finished wizard is reused.
                    this.wizard = null;
                }
                catch (System.Runtime.InteropServices.SEHException ex)
                {
                    this.wizard = null;
                    try
                    {
                        this.snapin.LogManager.Append(LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                    }
                    catch (System.Net.Sockets.SocketException)
                    { }
                }
                catch (Exception exc)
                {
                    // Any other failure also clears the wizard, so a half-finished one is never
                    // shown again.
                    this.wizard = null;
                    try
                    {
                        this.snapin.LogManager.Append(LogLevel.Error, exc, "", "SnapInBase");
                    }
                    catch (System.Net.Sockets.SocketException)
                    { }
                }
            }
        }

        #endregion

        #region IHelpNode Members

        string IHelpNode.HelpFile
        {
            get
            {
                // The help file comes from the snapin, while the link comes from this node's
                // resource string.
                return base.Snapin.HelpFile;
            }
        }

        string IHelpNode.HelpLink
        {
            get
            {
                return this.helpFile;
            }
        }
        #endregion

        #region error handling

        protected override void CreatePropertySheet()
        {
            try
            {
                // A failure building the sheet is logged, shown to the user and raised as a
                // property sheet action error, so it does not propagate.
                base.CreatePropertySheet();
            }
            catch (Exception exc)
            {
                base.Snapin.LogManager.Append(exc, "Error on creating property sheet", "PropertySheet");
                this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GeneralNodeShowPropertiesException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Stop);
                this.OnPropertySheetActionErrorRaised(this, new PropertySheetActionErrorRaisedArgs(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GeneralNodeShowPropertiesException.GetString(), exc));
            }
        }
        protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            base.OnPropertySheetThreadException(sender, t);
            // Runs after the base handler and tells the user that showing properties failed.
            this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GeneralNodeShowPropertiesException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Stop);
        }

        #endregion
    }
}
