/*
 * Shows one adapter entity as a node in the snap-in's tree, with its sub-nodes, delete verb,
 * result-pane columns and property sheet, all read from and written to the EntityModel's
 * EntityInfo. Initialize sets the name, icons, caption and delete verb once, and the five
 * sub-nodes are built lazily on the first expand, guarded by childsInitialized. Opening the sheet
 * first checks the server and the update right. The sheet holds a general page, the adapter's own
 * pages and a details page. Closing or cancelling the sheet runs UpdateConfiguration, which sends
 * any new configuration to the server, refreshes correlations and the icons, and turns naming and
 * licence conflicts into PropertySheetException for the close and cancel handlers.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Diagnostics;
using System.Security;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Server.Definition.Models.Base;
using System.Windows.Forms;
using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application.DetailPage;
using MessageBoxButtons = LANSANIA.MMC.Library.MessageBoxButtons;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    #region EntityNode

    /// <summary>
    /// Tree node for one adapter entity. It adds the associations, queries, journals, services and
    /// reportlets sub-nodes on first expand, supports delete and exposes general, adapter-supplied
    /// and detail property pages.
    /// </summary>
    public class EntityNode : BaseScopeHeaderNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode
    {
        #region Fields
        /// <summary>
        /// Set together by AppendSubNodes when the children are first built, and kept as references
        /// to the inserted items.
        /// </summary>
        AssociationsNode associationsNode;
        EntityQueriesNode queriesNode;
        EntityJournalsNode journalsNode;
        EntityServicesNode servicesNode;
        EntityReportletsNode reportletsNode;
        /// <summary>
        /// Cache filled by GetAssemblyComponentProxy on the first read of an adapter page value.
        /// Nothing here clears it, so later reads reuse the first lookup.
        /// </summary>
        AssemblyComponentProxy assemblyComponentProxy;
        /// <summary>
        /// Always "Entities" here, and only passed to ImportExportNodeHelper in Initialize.
        /// </summary>
        string componentTypeName;
        #endregion

        #region Constructors
        /// <summary>
        /// childsInitialized is cleared before Initialize, so the first OnExpand builds the
        /// sub-nodes. supportRunTimePropertyPages is set last, and Initialize does not read it.
        /// </summary>
        public EntityNode(SnapinBase snapin, Models.EntityModel entityModel)
            : base(snapin, entityModel)
        {
            this.childsInitialized = false;
            Initialize();
            this.supportRunTimePropertyPages = true;
        }
        #endregion

        #region Initializations
        /// <summary>
        /// DisplayName must be assigned first, because the property sheet caption below is
        /// formatted from it.
        /// </summary>
        private void Initialize()
        {
            this.DisplayName = Model.EntityInfo.DisplayName;

            this.componentTypeName = "Entities";

            // Only the constructor is called; no reference to the helper is kept here.
            new ImportExportNodeHelper(this, Model, this.Snapin, this.componentTypeName);

            // Sets the non-identity icon set first. SetIcons then switches to the identity set if
            // EntityInfo.IsIdentityProvider is true.
            InitializeIcons(false);
            SetIcons();            

            // Uses the DisplayName assigned above; moving this line before that assignment would
            // format the caption without the entity's name.
            PropertySheetCaption = Resource_EntityNode_PropertySheet_Caption.GetString(DisplayName);
            // The |= adds Delete to whatever verbs the base already set, and OnDelete handles the
            // verb.
            MMC_Verbs |= MMC_VERB.Delete;

            this.helpFile = Resource_HelpFile_EntityNode.GetString();
        }
        #endregion

        #region Properties 
        /// <summary>
        /// The as cast returns null if the base model is not an EntityModel. Every member of this
        /// class dereferences the result.
        /// </summary>
        public new Models.EntityModel Model
        {
            get { return base.Model as Models.EntityModel; }
            set { base.Model = value; }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Both branches fill the same nine icon slots. Disabled and not-configured share one
        /// disabled image in each set, and only the default open, closed and result icons differ.
        /// </summary>
        private void InitializeIcons(bool IsIdentityProvider)
        {
            if (!IsIdentityProvider)
            {
                this.DisabledOpenIcon = Icons.Entity_Disabled;
                this.DisabledClosedIcon = Icons.Entity_Disabled;
                this.DisabledResultIcon = Icons.Entity_Disabled;

                this.NotConfiguredOpenIcon = Icons.Entity_Disabled;
                this.NotConfiguredClosedIcon = Icons.Entity_Disabled;
                this.NotConfiguredResultIcon = Icons.Entity_Disabled;

                this.DefaultOpenIcon = Icons.Entity_Open;
                this.DefaultClosedIcon = Icons.Entity_Closed;
                this.DefaultResultIcon = Icons.Entity_Closed;
            }
            else
            {
                this.DisabledOpenIcon = Icons.EntityIdentity_Disabled;
                this.DisabledClosedIcon = Icons.EntityIdentity_Disabled;
                this.DisabledResultIcon = Icons.EntityIdentity_Disabled;

                this.NotConfiguredOpenIcon = Icons.EntityIdentity_Disabled;
                this.NotConfiguredClosedIcon = Icons.EntityIdentity_Disabled;
                this.NotConfiguredResultIcon = Icons.EntityIdentity_Disabled;

                this.DefaultOpenIcon = Icons.EntityIdentity_Open;
                this.DefaultClosedIcon = Icons.EntityIdentity_Closed;
                this.DefaultResultIcon = Icons.EntityIdentity_Closed;
            }
        }

        /// <summary>
        /// Re-reads IsIdentityProvider on every call, so the icons follow the current entity
        /// after a configuration update.
        /// </summary>
        protected override void SetIcons()
        {
            InitializeIcons(this.Model.EntityInfo.IsIdentityProvider);
            // Called after the slots are filled, so whatever base.SetIcons reads from them is the
            // set just chosen.
            base.SetIcons();
        }

        /// <summary>
        /// A null result is not remembered, so the next call repeats the lookup against the
        /// collaboration's assemblies proxy for the Adapter type and this EntityInfo.
        /// </summary>
        AssemblyComponentProxy GetAssemblyComponentProxy()
        {
            if (this.assemblyComponentProxy == null)
            {
                this.assemblyComponentProxy =
                    CommonHelpers.GetAssemblyComponentInfo(this.Model.CollaborationModel.GetAssembliesProxy(),
                    AssemblyType.Adapter, this.Model.EntityInfo);
            }
            return this.assemblyComponentProxy;
        }

        #endregion

        #region Events
        /// <summary>
        /// Sub-nodes are appended before base.OnExpand runs. After the first expand, AppendSubNodes
        /// returns at once.
        /// </summary>
        public override void OnExpand()
        {
            AppendSubNodes();
            base.OnExpand();
        }

        /// <summary>
        /// Result pane columns: 0 is the display name, 1 tells whether the entity is an identity
        /// provider, 2 is the stored provider name, and 3 is the description.
        /// </summary>
        protected override string GetResultPaneName(int column)
        {
            switch (column)
            {
                case 0:
                    return this.Model.EntityInfo.DisplayName;
                case 1:
                    return LocalisationHelper.ToString(this.Model.EntityInfo.IsIdentityProvider);
                case 2:
                    return Model.EntityInfo.IdentityProviderName;
                case 3:
                    return this.Model.EntityInfo.Description;
            }
            // Any column other than 0 to 3 falls through to the base class.
            return base.GetResultPaneName(column);
        }


        /// <summary>
        /// Checks run in order: server reachable, delete right, then user confirmation.
        /// base.OnDelete runs when the user answers No or the collaboration service is null, but
        /// not after either early return.
        /// </summary>
        public override void OnDelete()
        {
            #region CheckCollaborationModel

            // A lost server shows a warning and returns before anything else, including
            // base.OnDelete.
            if (!Model.CollaborationModel.ServerModel.CheckServer())
            {
                snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                   MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            #endregion

            // CanDelete(false) asks without throwing; the base model returns true unless
            // EntityModel overrides it.
            if (!Model.CanDelete(false))
            {
                base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
                    Resource_GrantedRights_Insufficient_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }

            // If the collaboration service is null, no question is asked and nothing is deleted,
            // but base.OnDelete still runs.
            if (this.Model.CollaborationModel.CollaborationServiceIsNotNull())
            {                
               if ((snapin.ShowMessageBox(
                    Resource_EntityNode_Delete_Question.GetString(Model.EntityInfo.DisplayName),
                    Resource_EntityNode_Delete_Caption.GetString(),
                    MessageBoxButtons.YesNo, MessageBoxIcons.Warning))
                    .Equals(DialogResult.Yes))
                {
                    // The server delete comes before the tree changes. If it throws, the node
                    // stays, correlations are not refreshed and base.OnDelete is skipped.
                    this.Model.DeleteEntityInfo();

                    // aktualisiere Korrelationsknoten (wg. abhängiger Korrelationen)
                    if (((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode != null)
                        ((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
                    
                    // The node is removed from the tree only after the server delete and the
                    // correlation refresh succeeded.
                    DeleteItem();            
                }
            }
            base.OnDelete();
        }

        public override void OnDblClick()
        {
            // Selects the node before the base double-click handling runs.
            Select();
            base.OnDblClick();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Builds the five entity sub-nodes, each from the matching sub-model of this entity.
        /// </summary>
        void AppendSubNodes()
        {
            if (this.childsInitialized) return;
            // Clears any children already present, so the five sub-nodes are not inserted a second
            // time next to old items.
            DeleteAllSubItems();

            this.associationsNode = new AssociationsNode(Snapin, this.Model.AssociationsModel);
            InsertItem(associationsNode);

            this.queriesNode = new EntityQueriesNode(Snapin, this.Model, this.Model.EntityQueriesModel);
            InsertItem(queriesNode);

            this.journalsNode = new EntityJournalsNode(Snapin, this.Model, this.Model.EntityJournalsModel);
            InsertItem(journalsNode);

            this.servicesNode = new EntityServicesNode(Snapin, this.Model, this.Model.EntityServicesModel);
            InsertItem(servicesNode);

            this.reportletsNode = new EntityReportletsNode(Snapin, this.Model, this.Model.EntityReportletsModel);
            InsertItem(reportletsNode);

            // Set only after all five inserts. If one constructor throws, the flag stays false and
            // the next expand clears the children and tries again.
            childsInitialized = true;
        }
        #endregion

        #region IHelpNode Members

        string IHelpNode.HelpLink
        {
            // Uses the property-page help resource, which differs from the helpFile resource set
            // in Initialize.
            get { return Resource_HelpFile_EntityNode_PropertyPage.GetString(); }
        }

        #endregion

        #region IDefaultPage Members

        System.Drawing.Image IDefaultPage.PageImage
        {
            get { return Resource_Image_Entity_Large.GetImage(); }
        }

        string IDefaultPage.Name
        {
            get
            {
                // NameUpdateable is false, so the general page is told not to edit this value.
                return Model.EntityInfo.Name;
            }
            set
            {
                Model.EntityInfo.Name = value;
            }
        }

        string IDefaultPage.DisplayName
        {
            get
            {
                // Edits go straight into EntityInfo. This node calls UpdateEntityInfo only in
                // UpdateConfiguration, and only when OnPropertyPageAppliedHelper returns a
                // non-null configuration.
                return Model.EntityInfo.DisplayName;
            }
            set
            {
                Model.EntityInfo.DisplayName = value;
            }
        }

        bool IDefaultPage.NameUpdateable
        {
            get { return false; }
        }

        bool IDefaultPage.DisplayNameUpdateable
        {
            get { return true; }
        }

        #endregion

        #region IAdapterPage Members

        string IAdapterPage.AdapterName
        {
            get { return Model.EntityInfo.AssemblyName; }
        }

        string IAdapterPage.Version
        {
            get
            {
                try
                {
                    int firstIndex = GetAssemblyComponentProxy().TypeAssemblyQualifiedName.IndexOf("=") ;
                    int lastIndex = GetAssemblyComponentProxy().TypeAssemblyQualifiedName.IndexOf(",", firstIndex);
                    string version = GetAssemblyComponentProxy().TypeAssemblyQualifiedName.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
                    return version;
                }
                catch (Exception)
                {
                    return Resource_Unknown.GetString();
                }
            }
        }

        string IAdapterPage.Location
        {
            get
            {
                try
                {
                    // Builds a relative form such as "./" plus the folder name. A null proxy
                    // anywhere on the chain ends in the catch.
                    return "./" + GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
                }
                catch (Exception)
                {
                    return Resource_Unknown.GetString();
                }
            }
        }

        string IAdapterPage.Date
        {
            get {
                try
                {
                    // DateTime.MinValue shows as an empty string; any other date is converted to
                    // local time and formatted with the current culture.
                    return GetAssemblyComponentProxy().AssemblyProxy.DateModified == DateTime.MinValue ? "" :
                        CommonHelpers.ToLocalTime(GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString();
                }
                catch (Exception)
                {
                    return Resource_Unknown.GetString();
                }
            }
        }

        #endregion

        #region IDetailPropertyPage Members

        string IDetailPropertyPage.Description
        {
            get
            {
                // As with the display name, the page writes into EntityInfo, and the value is sent
                // only through UpdateConfiguration.
                return Model.EntityInfo.Description;
            }
            set
            {
                Model.EntityInfo.Description = value;
            }
        }

        DateTime IDetailPropertyPage.DateCreated
        {
            get
            {
                // Stored dates are converted to local time for display. Unlike the adapter page
                // values, there is no catch here.
                return CommonHelpers.ToLocalTime(Model.EntityInfo.DateCreated);
            }
        }

        DateTime IDetailPropertyPage.LastUpdated
        {
            get
            {
                return CommonHelpers.ToLocalTime(Model.EntityInfo.DateModified);
            }
        }

        bool IDetailPropertyPage.DisplayNameUpdateable
        {
            get { return true; }
        }

        #endregion

        #region Configuration
        /// <summary>
        /// Opens the property sheet only for an entity that is not yet configured. Configured
        /// ones are left untouched.
        /// </summary>
        public void StartConfiguration()
        {
            if (!this.Model.EntityInfo.IsConfigured)
                ShowPropertyPages();
        }
        #endregion

        #region AddPropertyPages

        /// <summary>
        /// Checks the server first, then the update right. Either failure shows a message and keeps
        /// the sheet closed.
        /// </summary>
        protected override bool CanOpenPropertyPage()
        {
            #region CheckCollaborationModel

            if (!Model.CollaborationModel.ServerModel.CheckServer())
            {
                snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                   MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return false;
            }

            #endregion

            if (Model.CanUpdate(false))
                return true;
            
            Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
                    Resource_GrantedRights_Insufficient_Caption.GetString(),
                    MessageBoxButtons.OK);
            return false;
        }

        /// <summary>
        /// Pages are added in this order: general, adapter-supplied, details. Because the adapter
        /// part catches all exceptions, the details page is added even when that part fails.
        /// </summary>
        protected override void CreateRuntimePropertyPages()
        {

            #region Default Page

            base.AddPropertyPage( Resource_PropertyPage_General_Caption.GetString(), typeof(DefaultPage));

            #endregion

            #region Adapter pages

            try
            {
                #region load pages

                // Assumes the entity context is a ContextBase with a component. Otherwise a
                // NullReferenceException is thrown, which is only logged below.
                ContextBase context = this.Model.EntityInfo.Context as ContextBase;
                ComponentBase component = context.Component;

                // The helper receives the sheet by ref and returns the extension pages, plus an
                // apply flag and a page type.
                Model.CreateRuntimePropertyPagesHelper(ref this.propertySheet, component, context.IsConfigured, context.DisplayName,
                    out PropertyPage[] extensionPages, out bool activateApplyOut, out Type pageTypeOut);

                // Both values are taken only when apply is requested and a type is given;
                // otherwise pageType and activateApply keep their earlier values.
                if (activateApplyOut && pageTypeOut != null)
                {
                    this.pageType = pageTypeOut;
                    this.activateApply = activateApplyOut;
                }

                foreach (PropertyPage page in extensionPages)
                    base.AddPropertyPage(page);

                #endregion
            }
            catch (SocketException)
            {
                string msg = Resource_LostServerException_Text.GetString();
                // If the server answers again after the socket error, the text that asks to close
                // the console is shown instead of the plain lost-server text.
                if(this.Model.CollaborationModel.ServerModel.CheckServer())
                    msg = Resource_LostServerExceptionCloseMMC_Text.GetString();

                snapin.ShowMessageBox(msg, Resource_LostServerException_Caption.GetString(),
                     MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (Exception exc)
            {
                // Any other failure is only logged, and the user sees the sheet without adapter
                // pages.
                Snapin.LogManager.Append(exc, "Error on loading property pages from entity");
            }
            #endregion

            #region Details

            base.AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));

            #endregion
        }

        public override void OnPropertyPageApplied(object sender, EventArgs e)
        {
            base.OnPropertyPageApplied(sender, e);
        }

        public override void OnPropertyPageCanceled(object sender, EventArgs e)
        {
            // A cancel also saves any configuration the model holds. base.OnPropertyPageCanceled
            // runs only after a successful update, or in the PropertySheetException path below.
            try
            {
                UpdateConfiguration();
                base.OnPropertyPageCanceled(sender, e);
            }
            catch (ConnectionException conExc)
            {
                // On a connection failure the base cancel handling is skipped and only the warning
                // is shown.
                string msg = Resource_LostServerException_Text.GetString();
                if (this.Model.CollaborationModel.ServerModel.CheckServer())
                    msg = Resource_LostServerExceptionCloseMMC_Text.GetString();

                snapin.ShowMessageBox(msg, Resource_LostServerException_Caption.GetString(), 
                        MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException exc)
            {
                // The base cancel runs and the node is refreshed before the exception is thrown on
                // to the caller.
                base.OnPropertyPageCanceled(sender, e);
                this.RefreshItem();
                throw exc;
            }
        }


        public override void OnPropertyPageClosed(object sender, EventArgs e)
        {
            try
            {
                // Same save as on cancel; the base close runs only if the update did not throw a
                // ConnectionException.
                UpdateConfiguration();
                base.OnPropertyPageClosed(sender, e);
            }
            catch (ConnectionException conExc)
            {
                string msg = Resource_LostServerException_Text.GetString();
                if (this.Model.CollaborationModel.ServerModel.CheckServer())
                    msg = Resource_LostServerExceptionCloseMMC_Text.GetString();

                snapin.ShowMessageBox(msg, Resource_LostServerException_Caption.GetString(), 
                        MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException exc)
            {
                // Unlike the cancel path, the node is not refreshed before the exception is thrown
                // on.
                base.OnPropertyPageClosed(sender, e);
                throw exc;
            }
            
        }

        private void UpdateConfiguration()
        {
            // A null result means there is nothing to save. The early return also skips the
            // display name and icon refresh at the end.
            string newConfiguration = Model.OnPropertyPageAppliedHelper();

            if (newConfiguration != null)
                this.Model.EntityInfo.Configuration = newConfiguration;
            else
                return;

            #region Update

            try
            {
                // After a successful update, correlations are refreshed because they may depend on
                // this entity. The path assumes the collaboration node is exactly four levels up.
                this.Model.UpdateEntityInfo();

                // aktualisiere Korrelationsknoten
                if (((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode != null)
                    ((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
            }
            catch (SynchronizationConflictException)
            {
                ((Form)propertySheet).Close();
                // The sheet is closed before the warning, and the exception is not thrown on, so
                // the display name and icons are still refreshed below.
                snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Warning);

            }
            catch (NamingConflictException)
            {
                // The close and cancel handlers catch this, run their base handling and throw it
                // on.
                throw new PropertySheetException(Resource_NamingConflictException.GetString());
            }
            catch (LicenseException licenseException)
            {
                // LicenseException.Message returns the server's inner message when there is one,
                // so the user sees the licence text.
                throw new PropertySheetException(licenseException.Message);
            }
            // Sets the displayName field from the saved EntityInfo after the update, so the node's
            // name matches the server copy.
            this.displayName = Model.EntityInfo.DisplayName;
            // The entity may have changed between identity provider and ordinary adapter, so
            // the icons are re-evaluated.
            SetIcons();

            #endregion

        }
        #endregion

        #region Event handling
        protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t) 
        {
            base.OnPropertySheetThreadException(sender, t);
            // Base handling runs first, then the error is written to the collaboration's event log
            // as a failure.
            Model.CollaborationModel.AppendEventLog(LogEntryType.Fail, "Unexpected error occured in property sheet.", t.Exception);
        }

        protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheet.PropertySheetActionErrorRaisedArgs e)
        {
            base.OnPropertySheetActionErrorRaised(sender, e);
            // Logs the action's own message and exception as a failure after the base handler.
            Model.CollaborationModel.AppendEventLog(LogEntryType.Fail, e.Message, e.Exception);
        }
        #endregion
    }
    #endregion
}
