/*
 * Shows transformations as an MMC scope node. It works either as the root list, which adds a child
 * node per category plus the transformations that have no category, or as one category's node
 * holding only that category's transformations. Children are built lazily by AppendSubNodes behind
 * the inherited childsInitialized flag. Refresh, and a wizard close without a pending wizard,
 * clear that flag, reload the model and rebuild. The New Transformation menu command checks the
 * server and rights, then shows a wizard kept in a field. Closing that wizard inserts and opens
 * the new transformation, and cancelling it drops the field.
 */
using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.Server.Definition.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;
using MenuItem = LANSANIA.MMC.Library.MenuItem;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    /// <summary>
    /// One class serves both the root and the category role, chosen only by whether a category name
    /// was given to the constructor.
    /// </summary>
    public class TransformationsNode : ScopeHeaderNode
    {
		#region Variables

		/// <summary>
		/// Null or empty marks the root node; any other value is the category whose transformations
		/// this node lists.
		/// </summary>
		private string categoryName;
        private bool isCategoryNode;
        private string componentTypeName;
        private TransformationsModel transformationsModel;

        #endregion

        #region Menu inforamtions

        private MenuItem addTransformation;

		#endregion

		#region Wizards

		private LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation.WizardForm wizard;
		#endregion

        public TransformationsNode(SnapinBase snapin, TransformationsModel transformationsModel, string categoryName)
            : base(snapin)
        {
			this.categoryName = categoryName;
            // For example, null or "" gives a root node, while "Sales" gives a category node
            // displayed as "Sales".
            this.isCategoryNode = categoryName != null && categoryName.Length > 0;
            // Starting false makes the first expand build the children instead of returning early.
            this.childsInitialized = false;
            this.transformationsModel = transformationsModel;
            this.Initialize();
        }

        #region Initialization

        private void Initialize()
        {
            this.DisplayName = isCategoryNode ? categoryName : Resources.Resource_TransformationsNode_DisplayName.GetString();
            componentTypeName = "Transformations";
            ImportExportNodeHelper nodesHelper = new ImportExportNodeHelper(this, this.transformationsModel, snapin, componentTypeName);

            this.SetIcons();

            #region Header initialization

            // Six columns in a fixed order: name, source application and entity, target
            // application and entity, then description.
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_TransformationsNode_ColumnHeader_Name.GetString(), ColumnHeaderFormat.Left, 150));            
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_TransformationsNode_ColumnHeader_SourceApplication.GetString(), ColumnHeaderFormat.Left, 150));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_TransformationsNode_ColumnHeader_SourceEntity.GetString(), ColumnHeaderFormat.Left, 120));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_TransformationsNode_ColumnHeader_TargetApplication.GetString(), ColumnHeaderFormat.Left, 150));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_TransformationsNode_ColumnHeader_TargetEntity.GetString(), ColumnHeaderFormat.Left, 120));
            this.Headers.Add(new MMCColumnHeader(Resources.Resource_TransformationsNode_ColumnHeader_Descrtiption.GetString(), ColumnHeaderFormat.Left, 150));
			#endregion

            #region Menu initialization

            this.addTransformation = new MenuItem(Resources.Resource_TransformationsNode_NewMenu_NewTransformation.GetString(), Resources.Resource_TransformationsNode_NewMenu_NewTransformation_Hint.GetString());
            this.addTransformation.Handler += new MenuCommandHandler(addTransformation_Handler);

            this.AddNewMenuItem(addTransformation);
            // The |= keeps the verb bits already set and adds this one.
            this.MMC_Verbs |= 64u;
			#endregion
			
            this.ViewMode = LANSANIA.MMC.Library.ViewMode.Details;

            this.helpFile = Resources.Resource_HelpFile_TransformationNode.GetString();
        }

        /// <summary>
        /// Sets the Node icons
        /// </summary>
        private void SetIcons()
        {
            this.OpenImageIndex = (int)(ImageListIndices.Transformation);
            this.ClosedImageIndex = (int)(ImageListIndices.Transformation);
            this.ResultImageIndex = (int)(ImageListIndices.Transformation);
        }

		#endregion

		#region Event handling

        /// <summary>
        /// When the snapin's open-forms check fails, the refresh stops here, so neither the model
        /// nor the children are touched.
        /// </summary>
        public override void OnRefresh()
        {
            // Prüfen, ob Dialog geöffnet ist.
            if (!snapin.CheckOpenForms(this)) return;

            // Without clearing the flag, AppendSubNodes would return at once and the reloaded
            // model would not be shown.
            childsInitialized = false;
            try
            {
                transformationsModel.Refresh();
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
				// The text is swapped for the close-MMC variant when CheckServer returns true
				// after the connection failure.
				string message = Resources.Resource_LostServerException_Text.GetString();
				if (transformationsModel.CollaborationModel.ServerModel.CheckServer())
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            
            // The base refresh still runs after a connection error has been reported.
            base.OnRefresh();
        }

		/// <summary>
		/// The scope item expand action preceedes the system provided refresh.
		/// It is not called if the item is already expanded when the refresh is executed.
		/// </summary>
		public override void OnExpand()
		{
            try
            {
                // Repeated expands cost nothing once the flag is set, because AppendSubNodes then
                // returns immediately.
                AppendSubNodes();
            }
            catch (ConnectionException)
            {
				string message = Resources.Resource_LostServerException_Text.GetString();
				if (transformationsModel.CollaborationModel.ServerModel.CheckServer())
					message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
				snapin.ShowMessageBox(message, Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
			base.OnExpand();
		}

		/// <summary>
		/// Selects this node before the default double click handling.
		/// </summary>
		public override void OnDblClick()
		{
            Select();

            base.OnDblClick();
		}

        #endregion

        #region Subnode handling

		/// <summary>
		/// The existing subitems are deleted before rebuilding so that a refresh does not add
		/// duplicate nodes; the flag is set only after InitializeChilds returns, so a throw leaves
		/// it false for a retry.
		/// </summary>
		private void AppendSubNodes()
		{
			if (childsInitialized) return;

			this.DeleteAllSubItems();

			InitializeChilds();

			childsInitialized = true;
		}

        protected void InitializeChilds()
        {
            BaseNode node;

            // Add categories nodes.
            if (!isCategoryNode)
            {
                // Only the root creates category nodes, each sharing this same model. Because
                // those nodes are category nodes, they never create further categories, so nesting
                // stops at one level.
                SortedList categories = transformationsModel.CategoryNames();
                foreach (string categoryName in categories.Values)
                {
                    node = new TransformationsNode(snapin, transformationsModel, categoryName);
                    this.InsertItem(node);
                }
            }

            // Add transformation nodes.
            TransformationModel tf;
            foreach (TransformationInfo item in transformationsModel.TransformationInfos)
            {
                // A category node takes items whose Category equals its name exactly, using
                // string.Equals. The root takes only items with a null or empty Category. For
                // example, an item in "Sales" appears under the "Sales" node and not directly
                // under the root.
                if ((isCategoryNode && categoryName.Equals(item.Category)) ||
                    (!isCategoryNode && (item.Category == null || item.Category.Length == 0)))
                {
                    // Each listed item gets its own TransformationModel built around its
                    // TransformationInfo and the shared collaboration and transformations models.
                    tf = new TransformationModel(Snapin.LogManager, transformationsModel.CollaborationModel, transformationsModel, item);
                    node = new TransformationNode(Snapin, tf);

                    this.InsertItem(node);
                }
            }
        }
        #endregion

        #region New transformation

        /// <summary>
        /// The checks run in order: server reachable, then admin rights, then at least one
        /// application. Each failure shows a message and returns without creating a wizard.
        /// </summary>
        private void addTransformation_Handler(object item, BaseNode node)
        {
            // Überprüfen, ob Server erreichbar
            if (!transformationsModel.CollaborationModel.ServerModel.CheckServer())
            {
				snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(), Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            //  Überprüfen ob Supervisorrechte vorhanden
            if (!transformationsModel.CollaborationModel.AllowAction(ProtectionType.AdminUser))
            {
                Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(), Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }

            // An existing wizard is shown again as it is; settings are added only when a new
            // wizard is built, so they are never added twice.
            if (wizard == null)  // sicherstellen, dass nicht mehrere Dialoge zu gleich offen sind
            {
                // A new transformation needs an application, so with zero ApplicationInfos the
                // user gets a warning and no wizard.
                if (this.transformationsModel.CollaborationModel.CollaborationInfo.ApplicationInfos.Count <= 0)
                {
                    snapin.ShowMessageBox(Resources.Resource_AIS_SnapIn_Transformation_NoApplication.GetString(), "Error", MessageBoxButtons.OK, MessageBoxIcons.Warning);
                    return;
                }

                wizard = new LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation.WizardForm();

                // The wizard gets this node, both models and the category; on the root node the
                // category is null or empty.
                wizard.Settings.Add("Node", this);
                wizard.Settings.Add("TransformationsModel", this.transformationsModel);
                wizard.Settings.Add("CollaborationModel", transformationsModel.CollaborationModel);
                wizard.Settings.Add("Category", categoryName);
            }

            this.ShowWizard(wizard);
        }

        #endregion

        #region Wizards

        /// <summary>
        /// The field is cleared only when the base cancel succeeds; if it throws, the error is
        /// logged and the old wizard stays set and is reused by the next menu command.
        /// </summary>
        public override void OnWizardPageCanceled(object sender, EventArgs e)
        {
            try
            {
                base.OnWizardPageCanceled(sender, e);
                wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException exc)
            {
                try
                {
                    // A SocketException from logging is swallowed, so a failed log write cannot
                    // escape the cancel handler.
                    snapin.LogManager.Append(LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException) { }
            }
            catch (Exception exc)
            {
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException) { }
            }
        }

        public override void OnWizardPageClosed(object sender, EventArgs e)
        {
            if (wizard == null) // Wizard wurde erneut doppelt geklickt - in diesem Fall das Wizardendereignis ignorieren
            {
                // This path reloads and rebuilds the whole list rather than inserting a single
                // node.
                childsInitialized = false;
                transformationsModel.Refresh();
                AppendSubNodes();

                base.OnWizardPageClosed(sender, e);
                return;
            }

            try
            {
                TransformationNode transformationNode;
                // The as cast yields null when the setting is missing or holds another type; that
                // null is passed on to the node.
                TransformationModel tf = wizard.Settings["TransformationModel"] as TransformationModel;
                transformationNode = new TransformationNode(Snapin, tf );
                // The custom editor is opened before the node is inserted into this scope node.
                transformationNode.OpenCustomEditor();
                
                this.InsertItem(transformationNode);
                
                base.OnWizardPageClosed(sender, e);
                // The wizard is released here and, on an exception, in the catches below, so the
                // next menu command builds a fresh one.
                wizard = null;
            }
            catch (System.Runtime.InteropServices.SEHException exc)
            {
                // The wizard is cleared before logging, so even if logging fails with a
                // SocketException, the next menu command builds a fresh wizard.
                wizard = null;
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException) { }
            }
            catch (Exception exc)
            {
                wizard = null;
                try
                {
                    snapin.LogManager.Append(LogLevel.Error, exc, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException) { }
            }
        }

        #endregion
    }
}
