/*
 * Represents one association as a console tree node. It shows the association's columns in the
 * result pane, builds three child nodes on first expand, deletes the association after the user
 * confirms, and hosts the General, adapter-supplied and Details property pages. All data comes
 * from the AssociationModel. When the property sheet is cancelled or closed, UpdateConfiguration
 * pushes any configuration produced by the adapter pages back through the model. It then refreshes
 * the correlations node of the CollaborationNode six parent levels up, if one exists, and resets
 * the icons to match whether the association is an identity provider. Deleting and opening pages
 * first check the server and the user's rights, with a message box for each failure.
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
    #region AssociationNode

    public class AssociationNode : BaseScopeHeaderNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode
    {
        #region Fields
        /// <summary>
        /// The three child nodes are created once, by AppendSubNodes.
        /// </summary>
        AssociationQueriesNode queriesNode;
        AssociationServicesNode servicesNode;
        AssociationJournalsNode journalsNode;
        /// <summary>
        /// Cached by GetAssemblyComponentProxy and reused by the adapter page properties.
        /// </summary>
        AssemblyComponentProxy assemblyComponentProxy;
        /// <summary>
        /// Component type label passed to the import/export helper.
        /// </summary>
        string componentTypeName;
        #endregion

        #region Constructors
        public AssociationNode(SnapinBase snapin, Models.AssociationModel associationModel)
            : base(snapin, associationModel)
        {
            // Children are not built here; the first OnExpand builds them.
            this.childsInitialized = false;
            Initialize();
            this.supportRunTimePropertyPages = true;
        }
        #endregion

        #region Initializations
        private void Initialize()
        {
            this.DisplayName = Model.AssociationInfo.DisplayName;

            this.componentTypeName = "Associations";

            // The helper object is not stored; its constructor receives this node, the model, the
            // snap-in and the component type label.
            new ImportExportNodeHelper(this, Model, this.Snapin, this.componentTypeName);

            // The icons are first set for a plain association, then SetIcons re-initializes them
            // from the model's IsIdentityProvider flag.
            InitializeIcons(false);
            SetIcons();            

            PropertySheetCaption = Resource_AssociationNode_PropertySheet_Caption.GetString(DisplayName);
            // Adds the Delete verb to the verbs already set, without clearing any of them.
            MMC_Verbs |= MMC_VERB.Delete;

            this.helpFile = Resource_HelpFile_AssociationNode.GetString();
        }
        #endregion

        #region Properties 
        public new Models.AssociationModel Model
        {
            get { return base.Model as Models.AssociationModel; }
            set { base.Model = value; }
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Fills three icon slots for each of the disabled, not-configured and default states; the
        /// not-configured state reuses the disabled image in both branches.
        /// </summary>
        private void InitializeIcons(bool IsIdentityProvider)
        {
            if (!IsIdentityProvider)
            {
                this.DisabledOpenIcon = Icons.Association_Disabled;
                this.DisabledClosedIcon = Icons.Association_Disabled;
                this.DisabledResultIcon = Icons.Association_Disabled;

                this.NotConfiguredOpenIcon = Icons.Association_Disabled;
                this.NotConfiguredClosedIcon = Icons.Association_Disabled;
                this.NotConfiguredResultIcon = Icons.Association_Disabled;

                this.DefaultOpenIcon = Icons.Association_Open;
                this.DefaultClosedIcon = Icons.Association_Closed;
                this.DefaultResultIcon = Icons.Association_Closed;
            }
            else
            {
                this.DisabledOpenIcon = Icons.AssociationIdentity_Disabled;
                this.DisabledClosedIcon = Icons.AssociationIdentity_Disabled;
                this.DisabledResultIcon = Icons.AssociationIdentity_Disabled;

                this.NotConfiguredOpenIcon = Icons.AssociationIdentity_Disabled;
                this.NotConfiguredClosedIcon = Icons.AssociationIdentity_Disabled;
                this.NotConfiguredResultIcon = Icons.AssociationIdentity_Disabled;

                this.DefaultOpenIcon = Icons.AssociationIdentity_Open;
                this.DefaultClosedIcon = Icons.AssociationIdentity_Closed;
                this.DefaultResultIcon = Icons.AssociationIdentity_Closed;
            }
        }

        protected override void SetIcons()
        {
            InitializeIcons(this.Model.AssociationInfo.IsIdentityProvider);
            // The icon fields are chosen before the base call, so it sees values that match the
            // current identity-provider flag.
            base.SetIcons();
        }

        AssemblyComponentProxy GetAssemblyComponentProxy()
        {
            // The lookup through the collaboration's assemblies proxy is done once. If it returns
            // null, the null check makes the next call try again.
            if (this.assemblyComponentProxy == null)
            {
                this.assemblyComponentProxy =
                    CommonHelpers.GetAssemblyComponentInfo(this.Model.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(),
                    AssemblyType.Adapter, this.Model.AssociationInfo);
            }
            return this.assemblyComponentProxy;
        }

        #endregion

        #region Events
        public override void OnExpand()
        {
            // Child nodes are inserted before the base expand handling runs.
            AppendSubNodes();
            base.OnExpand();
        }

        protected override string GetResultPaneName(int column)
        {
            // Column 0 is the display name. Column 1 is the display name of the identity provider
            // component taken from the association's reference. Column 2 is the stored identity
            // provider name, and column 3 is the description. Any other column falls through to
            // the base.
            switch (column)
            {
                case 0:
                    return this.Model.AssociationInfo.DisplayName;
                case 1:
                    AssociationBase associationBase = (AssociationBase)this.Model.AssociationInfo.Reference;
                    // A missing reference and an identity provider that is not a ComponentBase
                    // both give an empty column 1.
                    ComponentBase identityProvider = associationBase == null ? null : associationBase.IdentityProvider as ComponentBase;
                    if (identityProvider == null)
                        return string.Empty;
                    else
                        return identityProvider.DisplayName;
                case 2:
                    return Model.AssociationInfo.IdentityProviderName;
                case 3:
                    return this.Model.AssociationInfo.Description;
            }
            return base.GetResultPaneName(column);
        }


        public override void OnDelete()
        {
            #region CheckCollaborationModel

            // Server reachability is checked first; a lost server ends the delete with a warning
            // and skips base.OnDelete.
            if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
            {
                snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                   MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            #endregion

            // If the rights check fails, the method also returns before base.OnDelete, after
            // showing an information message.
            if (!Model.CanDelete(false))
            {
                base.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
                    Resource_GrantedRights_Insufficient_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Information);
                return;
            }

            // Without a collaboration service, or when the user does not answer Yes, nothing is
            // deleted, but base.OnDelete still runs.
            if (this.Model.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
            {                
               if ((snapin.ShowMessageBox(
                    Resource_AssociationNode_Delete_Question.GetString(Model.AssociationInfo.DisplayName),
                    Resource_AssociationNode_Delete_Caption.GetString(),
                    MessageBoxButtons.YesNo, MessageBoxIcons.Warning))
                    .Equals(DialogResult.Yes))
                {
                    // The model delete runs first; if it throws, neither the correlation refresh
                    // nor DeleteItem happens.
                    this.Model.DeleteAssociationInfo();

                    // aktualisiere Korrelationsknoten (wg. abhängiger Korrelationen)
                    if (((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode != null)
                        ((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
                    
                    DeleteItem();            
                }
            }
            base.OnDelete();
        }

        public override void OnDblClick()
        {
            // A double-click selects the node before the base handling runs.
            Select();
            base.OnDblClick();
        }

        #endregion

        #region Helper methods

        void AppendSubNodes()
        {
            // The flag makes repeated expands do nothing; before the first build, any existing sub
            // items are removed so children are not duplicated.
            if (this.childsInitialized) return;
            DeleteAllSubItems();

            // Each child node receives the association model and its matching sub-model for
            // queries, services or journals.
            this.queriesNode = new AssociationQueriesNode(Snapin, this.Model, this.Model.AssociationQueriesModel);
            InsertItem(queriesNode);

            this.servicesNode = new AssociationServicesNode(Snapin, this.Model, this.Model.AssociationServicesModel);
            InsertItem(servicesNode);

            this.journalsNode = new AssociationJournalsNode(Snapin, this.Model, this.Model.AssociationJournalsModel);
            InsertItem(journalsNode);

            childsInitialized = true;
        }
        #endregion

        #region IHelpNode Members

        string IHelpNode.HelpLink
        {
            get { return Resource_HelpFile_AssociationNode_PropertyPage.GetString(); }
        }

        #endregion

        #region IDefaultPage Members

        System.Drawing.Image IDefaultPage.PageImage
        {
            get { return Resource_Image_Association_Medium.GetImage(); }
        }

        string IDefaultPage.Name
        {
            get
            {
                return Model.AssociationInfo.Name;
            }
            set
            {
                Model.AssociationInfo.Name = value;
            }
        }

        string IDefaultPage.DisplayName
        {
            get
            {
                return Model.AssociationInfo.DisplayName;
            }
            set
            {
                Model.AssociationInfo.DisplayName = value;
            }
        }

        /// <summary>
        /// The name is fixed; only the display name may be edited on the General page.
        /// </summary>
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
            get { return Model.EntityModel.EntityInfo.AssemblyName; }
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
                    // The relative location is built from the name of the assembly's folder,
                    // prefixed with "./".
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
                    // DateTime.MinValue stands for no date and shows as an empty string; otherwise
                    // the converted local time is formatted with the current culture's default
                    // pattern.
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
                return Model.AssociationInfo.Description;
            }
            set
            {
                Model.AssociationInfo.Description = value;
            }
        }

        DateTime IDetailPropertyPage.DateCreated
        {
            get
            {
                // Both dates are converted by CommonHelpers.ToLocalTime for display, and neither
                // has a setter, so the Details page cannot change them.
                return CommonHelpers.ToLocalTime(Model.AssociationInfo.DateCreated);
            }
        }

        DateTime IDetailPropertyPage.LastUpdated
        {
            get
            {
                return CommonHelpers.ToLocalTime(Model.AssociationInfo.DateModified);
            }
        }

        bool IDetailPropertyPage.DisplayNameUpdateable
        {
            get { return true; }
        }

        #endregion

        #region Configuration
        public void StartConfiguration()
        {
            // The property pages open automatically only while the association is not yet
            // configured.
            if (!this.Model.AssociationInfo.IsConfigured)
                ShowPropertyPages();
        }
        #endregion

        #region AddPropertyPages

        /// <summary>
        /// Same server and rights checks as OnDelete, but a rights failure shows its message
        /// without an icon.
        /// </summary>
        protected override bool CanOpenPropertyPage()
        {
            #region CheckCollaborationModel

            if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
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

        protected override void CreateRuntimePropertyPages()
        {

            #region Default Page

            // Page order is General, then the adapter pages, then Details; Details is added even
            // when loading the adapter pages fails.
            base.AddPropertyPage( Resource_PropertyPage_General_Caption.GetString(), typeof(DefaultPage));

            #endregion

            #region Adapter pages

            try
            {
                #region load pages

                // The association's context supplies the component whose adapter pages are loaded,
                // plus its configured state and display name.
                ContextBase context = this.Model.AssociationInfo.Context as ContextBase;
                ComponentBase component = context.Component;

                // The helper may replace the property sheet reference and returns the extension
                // pages, whether Apply should be active, and a page type.
                Model.CreateRuntimePropertyPagesHelper(ref this.propertySheet, component, context.IsConfigured, context.DisplayName,
                    out PropertyPage[] extensionPages, out bool activateApplyOut, out Type pageTypeOut);

                // pageType and activateApply are overwritten only when Apply is requested and a
                // page type is returned; otherwise their earlier values stay.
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
                // After a socket failure, the message depends on whether CheckServer now succeeds:
                // a different message resource is shown when the server answers again.
                string msg = Resource_LostServerException_Text.GetString();
                if(this.Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
                    msg = Resource_LostServerExceptionCloseMMC_Text.GetString();

                snapin.ShowMessageBox(msg, Resource_LostServerException_Caption.GetString(),
                     MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (Exception exc)
            {
                // Other failures are only logged; the sheet still opens with the General and
                // Details pages.
                Snapin.LogManager.Append(exc, "Error on loading property pages from assoication");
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

        /// <summary>
        /// Cancel, like close, writes back any configuration returned by the adapter pages before
        /// the base handling runs.
        /// </summary>
        public override void OnPropertyPageCanceled(object sender, EventArgs e)
        {
            try
            {
                UpdateConfiguration();
                base.OnPropertyPageCanceled(sender, e);
            }
            catch (ConnectionException conExc)
            {
                // After a connection failure, the base cancel handling is skipped and only the
                // message is shown.
                string msg = Resource_LostServerException_Text.GetString();
                if (this.Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
                    msg = Resource_LostServerExceptionCloseMMC_Text.GetString();

                snapin.ShowMessageBox(msg, Resource_LostServerException_Caption.GetString(), 
                        MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException exc)
            {
                // On a PropertySheetException, the base cancel still runs and the node is
                // refreshed before the exception is rethrown.
                base.OnPropertyPageCanceled(sender, e);
                this.RefreshItem();
                throw exc;
            }
        }


        public override void OnPropertyPageClosed(object sender, EventArgs e)
        {
            try
            {
                UpdateConfiguration();
                base.OnPropertyPageClosed(sender, e);
            }
            catch (ConnectionException conExc)
            {
                // As with cancel, a connection failure skips the base close handling.
                string msg = Resource_LostServerException_Text.GetString();
                if (this.Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
                    msg = Resource_LostServerExceptionCloseMMC_Text.GetString();

                snapin.ShowMessageBox(msg, Resource_LostServerException_Caption.GetString(), 
                        MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException exc)
            {
                // Unlike cancel, the close path does not refresh the node before rethrowing.
                base.OnPropertyPageClosed(sender, e);
                throw exc;
            }
            
        }

        private void UpdateConfiguration()
        {
            // A null result means there is no new configuration, and the method returns without
            // contacting the server or touching the icons.
            string newConfiguration = Model.OnPropertyPageAppliedHelper();

            if (newConfiguration != null)
                this.Model.AssociationInfo.Configuration = newConfiguration;
            else
                return;

            #region Update

            try
            {
                // The correlation refresh runs only when the update succeeds.
                this.Model.UpdateAssociationInfo();

                // aktualisiere Korrelationsknoten
                if (((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode != null)
                    ((CollaborationNode)ParentNode.ParentNode.ParentNode.ParentNode.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
            }
            catch (SynchronizationConflictException)
            {
                ((Form)propertySheet).Close();
                // The property sheet is closed before the warning, and the method then continues
                // to refresh the display name and icons.
                snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Warning);

            }
            catch (NamingConflictException)
            {
                // Naming and license conflicts become a PropertySheetException, which the cancel
                // and close handlers catch to run the base handling and rethrow.
                throw new PropertySheetException(Resource_NamingConflictException.GetString());
            }
            catch (LicenseException licenseException)
            {
                throw new PropertySheetException(licenseException.Message);
            }
            // The display name and icons are re-read from the model, so a changed display name or
            // identity-provider flag is reflected on the node.
            this.displayName = Model.AssociationInfo.DisplayName;
            SetIcons();

            #endregion

        }
        #endregion

        #region Event handling
        protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t) 
        {
            // The base handling runs first, then the failure is written to the collaboration's
            // event log as a fail entry.
            base.OnPropertySheetThreadException(sender, t);
            Model.CollaborationModel.AppendEventLog(LogEntryType.Fail, "Unexpected error occured in property sheet.", t.Exception);
        }

        protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheet.PropertySheetActionErrorRaisedArgs e)
        {
            // Action errors are logged the same way, with the message and exception taken from the
            // event arguments.
            base.OnPropertySheetActionErrorRaised(sender, e);
            Model.CollaborationModel.AppendEventLog(LogEntryType.Fail, e.Message, e.Exception);
        }
        #endregion
    }
    #endregion
}
