/*
 * Shows the journals of one collaboration association as an MMC scope node. Its report view holds
 * one child node per integration method of each journal, and two menu commands open wizards for
 * adding a journal or a predefined journal method. Children are built lazily: OnExpand and
 * OnRefresh both go through AppendSubNodes, which rebuilds only while childsInitialized is false,
 * and OnRefresh clears that flag and reloads the journals model first. A ConnectionException on
 * either path becomes a message box instead of propagating. Each wizard stays in a field from its
 * menu command until the close or cancel callback; on close, the model each wizard stored under
 * "Model" becomes new child nodes, both fields are cleared and the node refreshes.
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

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	/// <summary>
	/// Defines a node for collaboration association journals.
	/// </summary>
	public class AssociationJournalsNode : LANSANIA.MMC.Library.ScopeHeaderNode
	{
        /// <summary>Model of the collaboration associations this node is from.</summary>
        private AssociationJournalsModel    associationJournalsModel    = null;
        
        /// <summary>Model of the collaboration association this node is from.</summary>
        private AssociationModel            associationModel            = null;

        /// <summary>The menu item for adding an journal node.</summary>
        private MenuItem addJournalNode = null;

        /// <summary>The menu item for adding a integration method node.</summary>
        private MenuItem    addJournalPredefinedMethodNode   = null;

        /// <summary>Wizard for creating the journals.</summary>
        private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm      wizard                      = null;

        /// <summary>Wizard for creating the journals.</summary>
        private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm      predefinedWizard            = null;

        /// <summary>The component type of this node.</summary>
        private String componentTypeName = null;

        /// <summary>
		/// Constructor.
		/// </summary>
        public AssociationJournalsNode(LANSANIA.MMC.Library.SnapinBase snapin, AssociationModel associationModel, AssociationJournalsModel associationJournalsModel) : base(snapin)
		{
            // Starts with no children built, so the first OnExpand fills the list through
            // AppendSubNodes.
            this.childsInitialized = false;
            
            // Both models must be stored before Initialize runs, because Initialize hands
            // associationJournalsModel to the import/export helper and SetState reads its journal
            // list; with the fields still null those calls would fail.
            this.associationModel = associationModel;
            this.associationJournalsModel = associationJournalsModel;

            Initialize();
		}
        /// <summary>
        /// Initialize the node.
        /// </summary>
        public override void Initialize()
        {
            DisplayName = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_DisplayName.GetString();
            this.componentTypeName = "Journals";
            // The helper instance is not stored; the node keeps no reference to it after this
            // line.
            new ImportExportNodeHelper(this, this.associationJournalsModel, this.Snapin, this.componentTypeName);

            // The open and closed states use different image indexes, while the result pane reuses
            // the closed image.
            this.OpenImageIndex = 85;
            this.ClosedImageIndex = 86;
            this.ResultImageIndex = 86;

            // Headers
            this.Headers.Add(new LANSANIA.MMC.Library.MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_ColumnHeader_IntegrationMethodName.GetString(), 
                LANSANIA.MMC.Library.ColumnHeaderFormat.Left, 
                150));
            this.Headers.Add(new LANSANIA.MMC.Library.MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_ColumnHeader_IntegrationMethodType.GetString(), 
                LANSANIA.MMC.Library.ColumnHeaderFormat.Left, 
                100));
            this.Headers.Add(new LANSANIA.MMC.Library.MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_ColumnHeader_IntegrationMethodPackage.GetString(), 
                LANSANIA.MMC.Library.ColumnHeaderFormat.Left, 
                100));
            this.Headers.Add(new LANSANIA.MMC.Library.MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_ColumnHeader_IntegrationMethodOrigin.GetString(),
                LANSANIA.MMC.Library.ColumnHeaderFormat.Left, 
                100));
            this.Headers.Add(new LANSANIA.MMC.Library.MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_ColumnHeader_IntegrationMethodConfigurable.GetString(), 
                LANSANIA.MMC.Library.ColumnHeaderFormat.Left, 
                120));
            this.Headers.Add(new LANSANIA.MMC.Library.MMCColumnHeader(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_ColumnHeader_IntegrationMethodDescription.GetString(), 
                LANSANIA.MMC.Library.ColumnHeaderFormat.Left, 
                120));


            // Menu
            this.addJournalNode = new LANSANIA.MMC.Library.MenuItem(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_New_Journal.GetString(), 
                                                                LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_New_Journal_Hint.GetString(), 
                                                                new LANSANIA.MMC.Library.MenuCommandHandler(this.NewMenuHandler_NewJournalNode));
            AddNewMenuItem(this.addJournalNode);

            this.addJournalPredefinedMethodNode = new LANSANIA.MMC.Library.MenuItem(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_New_JournalMethod.GetString(), 
                                                                                LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_JournalsNode_New_JournalMethod_Hint.GetString(), 
                                                                                new LANSANIA.MMC.Library.MenuCommandHandler(this.NewMenuHandler_NewPredefinedMethod));
            // Whether this command is enabled is decided in SetState from the number of journals,
            // not here.
            AddNewMenuItem(this.addJournalPredefinedMethodNode);

            // Adding the refresh verb is what lets the console call OnRefresh on this node.
            this.MMC_Verbs |= LANSANIA.MMC.Library.Verbs.MMC_VERB_REFRESH;
            
            this.ViewMode = LANSANIA.MMC.Library.ViewMode.Report;
            this.helpFile = Resource_HelpFile_JournalNode.GetString();
            // SetState must run after both menu items exist, since it writes
            // addJournalPredefinedMethodNode.Grayed and would dereference null if called earlier.
            SetState();
        }
        /// <summary>
        /// Defines what happens on 'Expand'.
        /// </summary>
        public override void OnExpand()
        {
            try
            {
                // Reading the journals while building children can throw ConnectionException; it
                // is caught below so the expand ends with a message instead of an unhandled error.
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
                String message = Resource_LostServerException_Text.GetString();
                // CheckServer is asked again here: when it reports the server reachable, the text
                // switches to the variant asking to close the console; otherwise the plain
                // lost-server text is shown.
                if (this.associationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(message, 
                                           Resource_LostServerException_Caption.GetString(), 
                                           MessageBoxButtons.OK, 
                                           MessageBoxIcons.Error);
                // Returning here skips SetState and base.OnExpand, and childsInitialized stays
                // false, so the next expand tries to build the children again.
                return;
            }
            
            SetState();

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
        /// Defines what happens on 'Refresh'.
        /// </summary>
        public override void OnRefresh()
        {
            // When CheckOpenForms returns false the refresh is abandoned before anything changes:
            // the flag, the model and the children are left as they were.
            if (!this.snapin.CheckOpenForms(this))
            {
                return;
            }

            // Cleared before the try so AppendSubNodes rebuilds even though children exist; if the
            // model refresh throws, the flag stays false and the next expand retries.
            this.childsInitialized = false;
            try
            {
                // The model is reloaded before rebuilding, so the new child nodes reflect the
                // journal list just fetched.
                this.associationJournalsModel.Refresh();
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
                String message = Resource_LostServerException_Text.GetString();
                if (this.associationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(message, 
                                           Resource_LostServerException_Caption.GetString(), 
                                           MessageBoxButtons.OK, 
                                           MessageBoxIcons.Error);
                // On failure neither SetState nor base.OnRefresh runs.
                return;
            }

            SetState();

            base.OnRefresh();
        }
        /// <summary>
        /// Sets the state of this node
        /// </summary>
        private void SetState()
        {
            // Predefined methods need an existing journal: with Count 0 the command is grayed,
            // with Count 3 it is enabled.
            this.addJournalPredefinedMethodNode.Grayed = associationJournalsModel.AssociationJournalInfos.Count <= 0;
            RefreshItem();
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

            // Old children are removed before rebuilding, so a refresh does not leave stale nodes
            // next to the new ones.
            this.DeleteAllSubItems();
            InitializeChilds();
            // The flag is set only after InitializeChilds returns, so an exception while building
            // leaves it false and a later expand or refresh rebuilds from scratch.
            this.childsInitialized = true;
        }
        /// <summary>
        /// Initialize the node childs.
        /// </summary>
        private void InitializeChilds()
        {
            BaseNode                    node;
            JournalInfo                 journal;
            AssociationJournalModel     model;

            // One child per journal and integration method pair: two journals with 3 and 1 methods
            // give 4 nodes, and a journal with no methods adds none.
            foreach (JournalInfo journalInfo in associationJournalsModel.AssociationJournalInfos)
            {
                journal = journalInfo;
                foreach (IntegrationMethodInfo integrationMethodInfo in journal.IntegrationMethodInfos)
                {
                    // Each node gets its own model bound to both the journal and the single
                    // integration method it shows.
                    model   = new AssociationJournalModel(this.Snapin.LogManager, this.associationModel.EntityModel.CollaborationModel, this.associationJournalsModel, journal, integrationMethodInfo);
                    node    = new AssociationJournalNode(this.Snapin, model);
                    node.OnDeleteEvent += new LANSANIA.MMC.Library.NodeNotificationHandler(this.node_OnDeleteEvent);
                    InsertItem(node);
                }
            }
        }
        /// <summary>
        /// Defines what happens on 'on delete event'.
        /// </summary>
        private void node_OnDeleteEvent(object sender, LANSANIA.MMC.Library.NodeEventArgs args)
        {
        }
        /// <summary>
        /// Defines what happens on 'New Journal node'.
        /// </summary>
        private void NewMenuHandler_NewJournalNode(object item, LANSANIA.MMC.Library.BaseNode node)
        {
            // The server is checked before the rights, so a lost connection is reported instead of
            // an insufficient-rights message.
            if (!associationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
            {
                this.snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), 
                                           Resource_LostServerException_Caption.GetString(), 
                                           MessageBoxButtons.OK, 
                                           MessageBoxIcons.Error);
                return;
            }

            // Creating a journal requires the AdminUser protection level; without it an
            // informational box is shown and no wizard opens.
            if (!this.associationModel.EntityModel.ApplicationModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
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
                this.wizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension.WizardForm(AdapterExtensionType.AssociationJournalNode);
                this.wizard.Settings.Add("Node", this);
                this.wizard.Settings.Add("CollaborationModel", this.associationModel.EntityModel.ApplicationModel.CollaborationModel);
                this.wizard.Settings.Add("AsssociationModel", this.associationModel);
                this.wizard.Settings.Add("AssociationJournalsModel", this.associationJournalsModel);

                this.wizard.Settings.Add("ApplicationInfo", this.associationJournalsModel.AssociationModel.EntityModel.ApplicationModel.ApplicationInfo);
                this.wizard.Settings.Add("NodeType", AdapterExtensionType.AssociationJournalNode);

                this.wizard.Settings.Add("ParentPath", this.associationJournalsModel.ParentPath);
            }

            this.ShowWizard(this.wizard);
        }
        /// <summary>
        /// Defines what happens on 'New Predefine Method'.
        /// </summary>
        private void NewMenuHandler_NewPredefinedMethod(object item, LANSANIA.MMC.Library.BaseNode node)
        {
            // Unlike the new-journal command, this one checks only the AdminUser right and does
            // not ask the server first.
            if (!this.associationJournalsModel.AssociationModel.EntityModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), 
                                      Resource_GrantedRights_Insufficient_Caption.GetString(), 
                                      MessageBoxButtons.OK, 
                                      MessageBoxIcons.Information);
                return; 
            }

            // The same reuse rule as for the journal wizard applies: settings are added only when
            // the instance is new.
            if (this.predefinedWizard == null)
            {
                this.predefinedWizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.WizardForm(LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod.ComponentType.Journals);
                this.predefinedWizard.Settings.Add("CollaborationModel",            this.associationModel.EntityModel.ApplicationModel.CollaborationModel);
                this.predefinedWizard.Settings.Add("AssociationJournalsModel",      this.associationJournalsModel);
                this.predefinedWizard.Settings.Add("NodeType",                      AdapterExtensionType.AssociationJournalNode);

                this.predefinedWizard.Settings.Add("ParentPath",                    this.associationJournalsModel.ParentPath);
            }

            this.ShowWizard(this.predefinedWizard);
        }
        /// <summary>
        /// Defines what happens on 'WizardPageCanceled'.
        /// </summary>
        public override void OnWizardPageCanceled(object sender, System.EventArgs e)
        {
            try
            {
                // The wizard fields are cleared after the base call returns, so the next menu
                // command builds a fresh wizard with current settings; if the base call throws,
                // the fields keep their wizards.
                base.OnWizardPageCanceled(sender, e);
                this.predefinedWizard = null;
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
                // Any other exception is logged the same way as the SEHException above, and its
                // own SocketException during logging is swallowed too.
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
        /// Defines what happens on 'WizardPageClosed'.
        /// </summary>
        public override void OnWizardPageClosed(object sender, System.EventArgs e)
        {
            try
            {
                // With no wizard pending this returns at once, but the finally block still runs,
                // so the base close and the refresh happen anyway.
                if (this.wizard == null && this.predefinedWizard == null)
                {
                    return;
                }

                if (this.wizard != null)
                {
                    // The wizard is expected to leave its created model under "Model"; if the
                    // entry is absent or of another type the cast gives null, the loop below
                    // throws, and the general catch logs it.
                    AssociationJournalModel     model = this.wizard.Settings["Model"] as AssociationJournalModel;

                    // One node is added per integration method of the new journal, and
                    // configuration starts on each of them when the journal has configuration: a
                    // configurable journal with 2 methods starts configuration twice.
                    foreach (IntegrationMethodInfo im in model.JournalInfo.IntegrationMethodInfos)
                    {
                        AssociationJournalModel     newModel    = new AssociationJournalModel(this.associationJournalsModel.LogManager, this.associationModel.EntityModel.CollaborationModel, this.associationJournalsModel, model.JournalInfo, im);
                        AssociationJournalNode      node        = new AssociationJournalNode(this.Snapin, newModel);
            
                        this.InsertItem(node);
                        if (newModel.JournalInfo.HasConfiguration)
                        {
                            node.StartConfiguration();
                        }
                    }
                }
                if (this.predefinedWizard != null)
                {
                    // The predefined wizard yields a single journal and integration method, so
                    // exactly one node is added on this path.
                    AssociationJournalModel     model       = this.predefinedWizard.Settings["Model"] as AssociationJournalModel;
                    AssociationJournalModel     newModel    = new AssociationJournalModel(this.associationJournalsModel.LogManager, this.associationModel.EntityModel.CollaborationModel, this.associationJournalsModel, model.JournalInfo, model.IntegrationMethodInfo);
                    AssociationJournalNode      node        = new AssociationJournalNode(this.Snapin, newModel);
        
                    this.InsertItem(node);
                    // Here the test is on the integration method rather than the journal:
                    // configuration starts only when that method is not yet configured.
                    if (!newModel.IntegrationMethodInfo.IsConfigured)
                    {
                        node.StartConfiguration();
                    }
                }
                // Cleared here and again in finally, so a caught exception does not keep the
                // finished wizards.
                this.wizard             = null;
                this.predefinedWizard   = null;
            }
            catch (System.Runtime.InteropServices.SEHException ex)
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
            finally
            {
                // Runs on every path, including the early return and both catches; it clears both
                // wizards, closes through the base, then calls OnRefresh.
                this.wizard             = null;
                this.predefinedWizard   = null;
                base.OnWizardPageClosed(sender, e);
                // OnRefresh clears childsInitialized, deletes the children and rebuilds them from
                // the reloaded model, so the nodes inserted above are replaced by the rebuilt
                // list; if CheckOpenForms returns false, they stay as inserted.
                this.OnRefresh();
            }
        }
    }
}
