/*
 * Shows correlations as an MMC scope node that works at two levels. The root node lists every
 * correlation with no category, plus one child node per category name. A category node lists only
 * the correlations whose Category matches its name. Children are built lazily by AppendSubNodes
 * and guarded by childsInitialized; a refresh reloads the model and clears that flag to force a
 * rebuild. The "new correlation" menu command opens a wizard whose Settings dictionary carries
 * this node, the models and the category. When the wizard closes, the CorrelationModel it returns
 * becomes a new child node, and its editor may open right away.
 */
using System;
using System.Collections;

using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.Transformation.UI;
using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    /// <summary>
    /// One class serves both levels. The isCategoryNode flag chooses the display name, which
    /// children are built and whether category sub-nodes appear.
    /// </summary>
    public class CorrelationsNode : ScopeHeaderNode
    {

        private MenuItem addCorrelation;
        /// <summary>
        /// Kept between menu clicks. While it is non-null, addCorrelation_Handler reuses the same
        /// form and settings. OnWizardPageClosed treats null as "no wizard result to process".
        /// </summary>
        private WizardForm wizard;
        /// <summary>
        /// Null or empty marks the root node; any other value names the category this node filters
        /// on.
        /// </summary>
        private string categoryName;
        private CorrelationsModel correlationsModel;
        private bool isCategoryNode;
        private string componentTypeName;

        public CorrelationsNode(SnapinBase snapin, CorrelationsModel correlationsModel, string categoryName)
            : base(snapin)
        {
            this.categoryName = categoryName;
            // For example, null or "" gives a root node, while "Billing" gives a category node
            // showing only correlations whose Category is "Billing".
            this.isCategoryNode = (categoryName != null && categoryName.Length > 0);
            // Starts false so the first expand builds the children.
            this.childsInitialized = false;
            this.correlationsModel = correlationsModel;

            // Must run after the fields above are set, because Initialize reads categoryName,
            // isCategoryNode and correlationsModel.
            this.Initialize();
        }

        private void Initialize()
        {
            this.DisplayName = this.isCategoryNode ? this.categoryName : Resources.Resource_CorrelationsNode_DisplayName.GetString();
            this.componentTypeName = "Correlations";

            ImportExportNodeHelper importExportNodeHelper = new ImportExportNodeHelper(this, this.correlationsModel, this.Snapin, this.componentTypeName);

            this.SetIcons();

            // Six report-view columns. The order here is the order in which columns appear for the
            // child correlation nodes.
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_CorrelationsNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.Left, 150));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_CorrelationsNode_ColumnHeader_SourceIdentityProviderName.GetString(), ColumnHeaderFormat.Left, 150));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_CorrelationsNode_ColumnHeader_TargetIdentityProviderName.GetString(), ColumnHeaderFormat.Left, 150));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_CorrelationsNode_ColumnHeader_Direction.GetString(), ColumnHeaderFormat.Left, 120));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_CorrelationsNode_ColumnHeader_CorrelationType.GetString(), ColumnHeaderFormat.Left, 120));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_CorrelationsNode_ColumnHeader_Description.GetString(), ColumnHeaderFormat.Left, 150));

            this.addCorrelation = new MenuItem(Resources.Resource_CorrelationsNode_NewMenu_NewCorrelation.GetString(), Resources.Resource_CorrelationsNode_NewMenu_NewCorrelation_Hint.GetString());
            this.addCorrelation.Handler += new MenuCommandHandler(this.addCorrelation_Handler);
            this.AddNewMenuItem(this.addCorrelation);

            // Enabling the Refresh verb is what lets MMC route refresh requests to OnRefresh
            // below.
            this.MMC_Verbs |= MMC_VERB.Refresh;
            this.ViewMode = ViewMode.Report;

            this.helpFile = Resources.Resource_HelpFile_CorrelationNode.GetString();
        }

        private void SetIcons()
        {
            // The same image index is used for the open, closed and result-pane states.
            this.OpenImageIndex = 15;
            this.ClosedImageIndex = 15;
            this.ResultImageIndex = 15;
        }

        public override void OnRefresh()
        {
            // The refresh is abandoned when CheckOpenForms returns false for this node, so the
            // model and children stay untouched.
            if (!this.snapin.CheckOpenForms(this))
                return;

            // Without this reset, AppendSubNodes would return early and the reloaded model would
            // never reach the tree.
            this.childsInitialized = false;
            try
            {
                // The model is reloaded before the children are rebuilt, so the new nodes reflect
                // the server's current list.
                this.correlationsModel.Refresh();
                this.AppendSubNodes();
            }
            catch (ConnectionException)
            {
                // The lost-server text is the default. If CheckServer succeeds at this point, the
                // variant asking to close MMC is shown instead.
                string text;
                text = Resources.Resource_LostServerException_Text.GetString();
                if (this.correlationsModel.CollaborationModel.ServerModel.CheckServer())
                    text = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                this.snapin.ShowMessageBox(text
                    , Resources.Resource_LostServerException_Caption.GetString()
                    , MessageBoxButtons.OK
                    , MessageBoxIcons.Warning);
                // Skips base.OnRefresh. Because childsInitialized stays false, the next expand
                // tries the rebuild again.
                return;
            }

            base.OnRefresh();
        }

        public override void OnExpand()
        {
            try
            {
                // Expanding does not reload the model; it builds from the cached CorrelationInfos,
                // and only once until a refresh clears the flag.
                this.AppendSubNodes();
            }
            catch (ConnectionException)
            {
                string text;
                text = Resources.Resource_LostServerException_Text.GetString();
                if (this.correlationsModel.CollaborationModel.ServerModel.CheckServer())
                    text = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                this.snapin.ShowMessageBox(text
                    , Resources.Resource_LostServerException_Caption.GetString()
                    , MessageBoxButtons.OK
                    , MessageBoxIcons.Warning);
                return;
            }

            base.OnExpand();
        }

        public override void OnDblClick()
        {
            // Selects this node before the base handling of the double-click runs.
            this.Select();
            base.OnDblClick();
        }

        private void AppendSubNodes()
        {
            if (this.childsInitialized)
                return;

            // Clears any existing children first, so a rebuild never leaves duplicate nodes.
            this.DeleteAllSubItems();
            this.InitializeChilds();
            // Set only after InitializeChilds completes; a ConnectionException thrown inside
            // leaves it false.
            this.childsInitialized = true;
        }

        protected void InitializeChilds()
        {
            BaseNode node;

            // Only the root creates category sub-nodes. Each one is a new CorrelationsNode sharing
            // the same correlationsModel, inserted in the SortedList's key order.
            if (!this.isCategoryNode)
            {
                SortedList categoryNames = this.correlationsModel.CategoryNames();
                foreach (string categoryName in categoryNames.Values)
                {
                    node = new CorrelationsNode(this.snapin, this.correlationsModel, categoryName);
                    this.InsertItem(node);
                }
            }

            CorrelationModel correlationModel;
            foreach (CorrelationInfo info in this.correlationsModel.CorrelationInfos)
            {
                // A category node takes infos whose Category equals its name exactly
                // (case-sensitive). The root takes infos with a null or empty Category. So a
                // correlation in category "A" appears only under the "A" node, never in the root
                // list.
                if ((this.isCategoryNode && this.categoryName.Equals(info.Category))
                    || (!this.isCategoryNode && (info.Category == null || info.Category.Length == 0)))
                {
                    // Each listed correlation gets its own CorrelationModel wrapping its info,
                    // tied to the shared collaboration and correlations models.
                    correlationModel = new CorrelationModel(this.Snapin.LogManager, this.correlationsModel.CollaborationModel, this.correlationsModel, info);
                    node = new CorrelationNode(this.Snapin, correlationModel);
                    this.InsertItem(node);
                }
            }
        }

        private void addCorrelation_Handler(object item, BaseNode node)
        {
            // The server is checked before the rights check and before any wizard is built.
            if (!this.correlationsModel.CollaborationModel.ServerModel.CheckServer())
            {
                this.snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString()
                    , Resources.Resource_LostServerException_Caption.GetString()
                    , MessageBoxButtons.OK
                    , MessageBoxIcons.Warning);
                return;
            }

            // check if we are granted to edit this object
            if (!correlationsModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                base.Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(),
                    Resources.Resource_GrantedRights_Insufficient_Caption.GetString(),
                    MessageBoxButtons.OK,
                    MessageBoxIcons.Information);
                return;
            }

            // A wizard that is still held is reshown as-is, with its earlier settings, instead of
            // being rebuilt.
            if (this.wizard == null)
            {
                // With no application in the collaboration, the method returns before any wizard
                // is created, so the next click checks again.
                if (this.correlationsModel.CollaborationModel.CollaborationInfo.ApplicationInfos.Count < 1)
                {
                    this.snapin.ShowMessageBox(Resources.Resource_AIS_SnapIn_Correlation_NoApplication.GetString(), "Error", MessageBoxButtons.OK, MessageBoxIcons.Warning);
                    return;
                }

                this.wizard = new WizardForm();
                // Input for the wizard pages. On close, this node reads back "CorrelationModel",
                // "CallCorrelationeditor" and, optionally, "CorrelationDefinitionMethod" from the
                // same dictionary.
                this.wizard.Settings.Add("Node", this);
                this.wizard.Settings.Add("CorrelationsModel", this.correlationsModel);
                this.wizard.Settings.Add("CollaborationModel", this.correlationsModel.CollaborationModel);
                this.wizard.Settings.Add("Category", this.categoryName);
            }

            this.ShowWizard(this.wizard);
        }

        public override void OnWizardPageCanceled(object sender, EventArgs e)
        {
            try
            {
                // The reference is cleared only after the base call succeeds. If that call throws,
                // the exception is only logged and the old wizard is reused on the next "new"
                // command.
                base.OnWizardPageCanceled(sender, e);
                this.wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException exception)
            {
                try
                {
                    // A SocketException raised while logging is swallowed, so a cancel never
                    // throws out of this handler.
                    this.snapin.LogManager.Append(LogLevel.Debug, exception, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
            }
            catch (System.Exception exception)
            {
                try
                {
                    this.snapin.LogManager.Append(LogLevel.Debug, exception, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
            }
        }

        public override void OnWizardPageClosed(object sender, EventArgs e)
        {
            // With no wizard held, there is no result to insert, so the node just refreshes its
            // list from the server.
            if (this.wizard == null)
            {
                base.OnWizardPageClosed(sender, e);
                this.OnRefresh();
                return;
            }
    
            try
            {
                // The "as" cast yields null when the entry holds some other type.
                CorrelationModel correlationModel = this.wizard.Settings["CorrelationModel"] as CorrelationModel;
                CorrelationNode node;
                // A missing "CallCorrelationeditor" setting makes this unboxing throw, which the
                // catch below logs and clears the wizard reference, with no node inserted.
                bool showEditDialog = (bool)this.wizard.Settings["CallCorrelationeditor"];

                bool buildCSharp = false;
                // This setting is optional; when it is absent, buildCSharp stays false.
                if (this.wizard.Settings.ContainsKey("CorrelationDefinitionMethod"))
                {
                    CorrelationDefinitionMethod def = (CorrelationDefinitionMethod)this.wizard.Settings["CorrelationDefinitionMethod"];

                    if (def == CorrelationDefinitionMethod.CSharpCodeEditor)
                    {
                        buildCSharp = true;
                    }
                }

                if (!buildCSharp)
                {
                    showEditDialog = (bool)this.wizard.Settings["CallCorrelationeditor"];
                }
                else
                {
                    // For the C# editor method, only this message is shown; showEditDialog keeps
                    // the value read above.
                    snapin.ShowMessageBox(Resources.Resource_NotYetImplemented.GetString(), Resources.Resource_NotYetImplemented_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                }
                

                // The new node is inserted directly rather than through a rebuild, so the model is
                // not reloaded here.
                node = new CorrelationNode(this.Snapin, correlationModel);
                this.InsertItem(node);

                if (showEditDialog)
                {
                    // IsConfigured is set to false before StartConfiguration opens the editor for
                    // the new correlation.
                    correlationModel.CorrelationInfo.IsConfigured = false;
                    node.StartConfiguration();
                }

                // The wizard reference is cleared here and in the catches below, so the next "new"
                // command builds a fresh form with fresh settings.
                base.OnWizardPageClosed(sender, e);
                this.wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException exception)
            {
                // Cleared before logging, so a failure in logging cannot leave a stale wizard
                // behind.
                this.wizard = null;
                try
                {
                    this.snapin.LogManager.Append(LogLevel.Debug, exception, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                {
                }
            }
            catch (System.Exception exception)
            {
                this.wizard = null;
                try
                {
                    // Logged with an empty message under the "SnapInBase" category; a
                    // SocketException from logging is swallowed.
                    this.snapin.LogManager.Append(LogLevel.Debug, exception, "", "SnapInBase");
                }
                catch (System.Net.Sockets.SocketException)
                {}
            }
        }
    }
}
