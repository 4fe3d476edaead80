/*
 * Represents one application in the snap-in's scope tree and serves as the data source for its
 * property sheet. Display text, result columns and icons come from the ApplicationModel, and the
 * child nodes for entities and identities are built lazily. While the application is not
 * configured, expand, show and refresh open the property sheet instead of listing children. The
 * sheet combines a general notification page, pages supplied by the adapter's runtime component,
 * and a details page. When the sheet is closed or cancelled, the adapter's configuration is
 * written back to the server and the correlation and transformation nodes are refreshed.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application.DetailPage;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    public class ApplicationNode : BaseScopeHeaderNode, INotificationPage, IDetailPropertyPage, IAdapterPage, IHelpNode
    {
        /// <summary>
        /// Cached lookup of the application's adapter assembly component, filled on first use by
        /// GetAssemblyComponentProxy and not cleared in this class.
        /// </summary>
        private AssemblyComponentProxy assemblyComponentProxy;
        private string componentTypeName;

        #region Constructors
        public ApplicationNode(SnapinBase snapin, ApplicationModel applicationModel)
            : base(snapin, applicationModel)
        {
            // Makes the first AppendSubNodes call build the children.
            this.childsInitialized = false;
            /*
             * Activates the run time property pages
             */
            this.supportRunTimePropertyPages = true;
            this.Initialize();
        }
        #endregion

        #region Init
        private void Initialize()
        {
            this.DisplayName = this.Model.ApplicationInfo.DisplayName;
            this.componentTypeName = "Applications";
            // The helper receives this node, the model, the snap-in and the component type name;
            // no reference to it is kept here.
            new ImportExportNodeHelper(this, this.Model, base.Snapin, this.componentTypeName);
            // The icon sets are filled in first so that SetIcons has the disabled, not-configured
            // and default sets to choose from.
            this.InitializeIcons();
            this.SetIcons();

            // Two verb flags are OR-ed in, which keeps any verbs already set.
            this.MMC_Verbs |= 8u;
            this.MMC_Verbs |= 64u;

            // The caption resource is formatted with the display name set just above, so it must
            // follow that assignment.
            this.PropertySheetCaption = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_ApplicationNode_PropertySheet_Caption.GetString(DisplayName);
            this.ViewMode = ViewMode.Details;
            this.helpFile =
                LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_HelpFile_ApplicationNode.GetString();
        }

        private void InitializeIcons()
        {
            this.DisabledOpenIcon = Icons.Application_Disabled;
            this.DisabledClosedIcon = Icons.Application_Disabled;
            this.DisabledResultIcon = Icons.Application_Disabled;

            this.NotConfiguredOpenIcon = Icons.Application_NotConfigured;
            this.NotConfiguredClosedIcon = Icons.Application_NotConfigured;
            this.NotConfiguredResultIcon = Icons.Application_NotConfigured;

            this.DefaultOpenIcon = Icons.Application;
            this.DefaultClosedIcon = Icons.Application_Closed;
            this.DefaultResultIcon = Icons.Application_Closed;
        }

        private AssemblyComponentProxy GetAssemblyComponentProxy()
        {
            // Looked up once from the collaboration's assemblies proxy; later calls reuse the
            // cached result, including for the Version, Location and Date pages.
            if (this.assemblyComponentProxy == null)
            {
                this.assemblyComponentProxy =
                    CommonHelpers.GetAssemblyComponentInfo(
                        this.Model.CollaborationModel.GetAssembliesProxy(),
                        AssemblyType.Application,
                        this.Model.ApplicationInfo);
            }

            return this.assemblyComponentProxy;
        }

        private void AppendSubNodes()
        {
            // Repeated calls do nothing once the children exist; callers that want a rebuild reset
            // the flag first.
            if (this.childsInitialized) return;
            this.childsInitialized = true;

            // Existing children are removed before re-adding, so a rebuild does not leave
            // duplicates.
            this.DeleteAllSubItems();

            this.AppendEntities();
        }
        #endregion
        #region Model
        public new ApplicationModel Model
        {
            get
            {
                return base.Model as ApplicationModel;
            }
            set
            {
                base.Model = value;
            }
        }

        #endregion




        #region IHelpNode Members

        string IHelpNode.HelpLink
        {
            get
            {
                return LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_HelpFile_ApplicationNode_PropertyPage.GetString();
            }
        }

        #endregion
        #region Implement
        public override void OnExpand()
        {
            /*
             * a project node képsernyõn való megjelenítésekor megjelenik a 
             * project konfigurálásához szükséges ecset (tulajdonság) képerny
             */
            if (this.Model.ApplicationInfo.IsConfigured)
            {
                // Resetting the flag makes AppendSubNodes rebuild the children from the current
                // model on every expand.
                this.childsInitialized = false;
                this.AppendSubNodes();
                base.OnExpand();
            }
            else
            {
                // An unconfigured application shows no children; expanding it opens the property
                // sheet instead.
                this.StartConfiguration();
            }
        }

        public override void OnRefresh()
        {
            // When CheckOpenForms returns false, the refresh is abandoned and the children stay as
            // they are.
            if (!this.snapin.CheckOpenForms(this))
            {
                return;
            }

            if (this.Model.ApplicationInfo.IsConfigured)
            {
                // As in OnExpand, the flag is reset so the children are rebuilt before the base
                // refresh runs.
                this.childsInitialized = false;
                this.AppendSubNodes();
                base.OnRefresh();

            }
            else
            {
                this.StartConfiguration();
            }
        }


        public override void OnShow(bool show)
        {
            if (this.Model.ApplicationInfo.IsConfigured)
            {
                // No flag reset here, so showing the node builds the children only the first time.
                this.AppendSubNodes();
                base.OnShow(show);
            }
            else
            {
                this.StartConfiguration();
            }

        }

        public override void OnDblClick()
        {
            this.ShowPropertyPages();
            base.OnDblClick();
        }

        protected override string GetResultPaneName(int column)
        {
            // Result-pane columns: 0 is the display name, 1 the notification e-mail, 2 the adapter
            // assembly and 3 the description; any other index goes to the base class.
            switch (column)
            {
                case 0: return this.Model.ApplicationInfo.DisplayName;
                case 1: return this.Model.ApplicationInfo.Email;
                case 2: return this.Model.ApplicationInfo.AssemblyName;
                case 3: return this.Model.ApplicationInfo.Description;
                default: return base.GetResultPaneName(column);
            }
        }

        public override void OnDelete()
        {
            // Deletion needs, in order, a reachable server, delete rights and a Yes in the
            // confirmation box. The first two failures return early without calling base.OnDelete.
            if (!this.Model.CollaborationModel.ServerModel.CheckServer())
            {
                this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, LANSANIA.MMC.Library.MessageBoxIcons.Warning);
                return;
            }

            if (!Model.CanDelete(false))
            {
                this.Snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GrantedRights_Insufficient.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, LANSANIA.MMC.Library.MessageBoxIcons.Information);
                return;
            }

            // If the collaboration service is missing or the user answers No, nothing is deleted,
            // but base.OnDelete still runs.
            if (Model.CollaborationModel.CollaborationServiceIsNotNull()
                && this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_ApplicationNode_Delete_Question.GetString(Model.ApplicationInfo.DisplayName), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_ApplicationNode_Delete_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.YesNo, LANSANIA.MMC.Library.MessageBoxIcons.Warning).Equals(DialogResult.Yes))
            {
                this.Model.DeleteApplicationInfo();
                // The rules nodes under the grandparent, cast to CollaborationNode, are refreshed
                // only when both the correlations and transformations nodes exist.
                if (((CollaborationNode)this.ParentNode.ParentNode).RulesNode.CorrelationsNode != null
                    && ((CollaborationNode)this.ParentNode.ParentNode).RulesNode.TransformationsNode != null)
                {
                    ((CollaborationNode)this.ParentNode.ParentNode).RulesNode.TransformationsNode.OnRefresh();
                    ((CollaborationNode)this.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
                    ((CollaborationNode)this.ParentNode.ParentNode).RulesNode.OnRefresh();
                }
                // Removes this node from the tree; if DeleteApplicationInfo throws, this line is
                // not reached.
                this.DeleteItem();
            }

            base.OnDelete();
        }

        private void AppendEntities()
        {
            // Both child nodes share this application's model and receive their own sub-model,
            // entities first and then identities.
            BaseNode entitiesNode = new EntitiesNode(base.Snapin, this.Model, this.Model.EntitiesModel);
            base.InsertItem(entitiesNode);
            entitiesNode = new IdentitiesNode(base.Snapin, this.Model, this.Model.IdentitiesModel);
            base.InsertItem(entitiesNode);
        }

        #endregion


        #region INotificationPage Members

        System.Drawing.Image INotificationPage.PageImage
        {
            get
            {
                return Resources.Resource_Image_Application_Medium.GetImage();
            }
        }

        string INotificationPage.Name
        {
            get
            {
                return this.Model.ApplicationInfo.Name;
            }
            set
            {
                this.Model.ApplicationInfo.Name = value;
            }
        }

        string INotificationPage.DisplayName
        {
            get
            {
                return this.Model.ApplicationInfo.DisplayName;
            }
            set
            {
                this.Model.ApplicationInfo.DisplayName = value;
            }
        }

        string INotificationPage.Notification
        {
            get
            {
                return this.Model.ApplicationInfo.Email;
            }
            set
            {
                this.Model.ApplicationInfo.Email = value;
            }
        }

        string INotificationPage.NotificationOriginator
        {
            get
            {
                return this.Model.CollaborationModel.CollaborationInfo.NotificationOriginator;
            }
            set
            {
                this.Model.CollaborationModel.CollaborationInfo.NotificationOriginator = value;
            }
        }

        /// <summary>
        /// The application name cannot be edited on the notification page; only the display name
        /// can.
        /// </summary>
        bool INotificationPage.NameUpdateable
        {
            get
            {
                return false;
            }
        }

        bool INotificationPage.DisplayNameUpdateable
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region IDetailPropertyPage Members

        string IDetailPropertyPage.Description
        {
            get
            {
                return this.Model.ApplicationInfo.Description;
            }
            set
            {
                this.Model.ApplicationInfo.Description = value;
            }
        }

        DateTime IDetailPropertyPage.DateCreated
        {
            get
            {
                // Stored creation and modification times are converted to local time for display.
                return CommonHelpers.ToLocalTime(this.Model.ApplicationInfo.DateCreated);
            }
        }

        DateTime IDetailPropertyPage.LastUpdated
        {
            get
            {
                return CommonHelpers.ToLocalTime(this.Model.ApplicationInfo.DateModified);
            }
        }

        bool IDetailPropertyPage.DisplayNameUpdateable
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region IAdapterPage Members
        string IAdapterPage.AdapterName
        {
            get
            {
                return this.Model.ApplicationInfo.AssemblyName;
            }

        }

        string IAdapterPage.Version
        {
            get
            {
                string sVersion;
                try
                {
                    string qualifyName = this.GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
                    int iFirst = qualifyName.IndexOf("=");
                    int iSecond = qualifyName.IndexOf(",", iFirst);
                    sVersion = qualifyName.Substring(iFirst + 1, iSecond - iFirst - 1);
                }
                catch (Exception ex)
                {
                    // Any failure falls back to the Unknown text. One example is a name without
                    // '=': IndexOf returns -1, and the second IndexOf then throws.
                    sVersion = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Unknown.GetString();
                }

                return sVersion;
            }
        }

        string IAdapterPage.Location
        {
            get
            {
                try
                {
                    AssemblyProxy assemblyProxy = this.GetAssemblyComponentProxy().AssemblyProxy;
                    // The location is shown relative to the root, as "./" followed by the
                    // assembly's folder name.
                    return "./" + assemblyProxy.FolderProxy.Name;
                }
                catch (Exception ex)
                {
                    return LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Unknown.GetString();
                }
            }
        }

        string IAdapterPage.Date
        {
            get
            {
                string sDate;
                try
                {
                    // DateTime.MinValue means no date is recorded and is shown as an empty string;
                    // any other date is converted to local time.
                    sDate = (this.GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue) ? CommonHelpers.ToLocalTime(this.GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString() : "";
                }
                catch (Exception ex)
                {
                    sDate = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Unknown.GetString();
                }

                return sDate;
            }
        }
        #endregion

        /*
           * meghívja a PropertySheet-et ha a Configurálás szükséges
       */
        public void StartConfiguration()
        {
            // Does nothing once the application is configured, so the sheet opens by itself only
            // for unconfigured applications.
            if (!this.Model.ApplicationInfo.IsConfigured)
            {
                this.ShowPropertyPages();
            }
        }

        #region Runtime Property Pages
        protected override bool CanOpenPropertyPage()
        {
            // The sheet opens only with a reachable server and update rights; each refusal is
            // reported to the user in a message box.
            if (!this.Model.CollaborationModel.ServerModel.CheckServer())
            {
                this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, LANSANIA.MMC.Library.MessageBoxIcons.Warning);
                return false;
            }

            if (Model.CanUpdate(false))
            {
                return true;
            }

            this.Snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GrantedRights_Insufficient.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK);
            return false;
        }

        protected override void CreateRuntimePropertyPages()
        {
            this.propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
            this.propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

            // Page order is fixed: General first, then the adapter's pages, then Details last.
            this.AddPropertyPage(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_General_Caption.GetString(), typeof(NotificationPage));
            try
            {
                // The adapter's runtime component comes from the application's context. The model
                // helper returns its pages and tells whether it wants its own page type with Apply
                // enabled.
                ContextBase context = this.Model.ApplicationInfo.Context as ContextBase;
                LANSANIA.Adapter.Integration.Runtime.ComponentBase component = context.Component;
                Type runtimePageType;
                bool runtimeActivateApply;
                LANSANIA.Adapter.Integration.UI.PropertyPage[] propertyPages;
                this.Model.CreateRuntimePropertyPagesHelper(ref propertySheet, component, context.IsConfigured, context.DisplayName, out propertyPages, out runtimeActivateApply, out runtimePageType);

                // The page type and apply flag are replaced only when the adapter asks for Apply
                // and also names a page type.
                if (runtimeActivateApply &&
                    runtimePageType != null)
                {
                    pageType = runtimePageType;
                    activateApply = runtimeActivateApply;
                }

                foreach (LANSANIA.Adapter.Integration.UI.PropertyPage p in propertyPages)
                {
                    this.AddPropertyPage(p);
                }
            }
            catch (System.Net.Sockets.SocketException sockex)
            {
                // The default text reports the lost server; if the server answers again, the text
                // advising to close the console is shown instead.
                string msg = Resources.Resource_LostServerException_Text.GetString();
                if (Model.CollaborationModel.ServerModel.CheckServer())
                {
                    msg = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(msg, Resources.Resource_LostServerException_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (Exception ex)
            {
                // Other adapter errors are only logged, and the sheet still opens with the General
                // and Details pages.
                Snapin.LogManager.Append(ex, "Error on loading property pages from adapter");
            }
            // Added after the try block, so it appears whether or not the adapter pages loaded.
            this.AddPropertyPage(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));
        }

        public override void OnPropertyPageApplied(object sender, EventArgs e)
        {
            base.OnPropertyPageApplied(sender, e);
        }

        public override void OnPropertyPageCanceled(object sender, EventArgs e)
        {
            try
            {
                // The adapter configuration is saved even when the sheet is cancelled;
                // base.OnPropertyPageCanceled runs here only if the save succeeds.
                UpdateConfiguration();
                base.OnPropertyPageCanceled(sender, e);
            }
            catch (ConnectionException connection)
            {
                // A lost connection is reported to the user, and the base cancel handler is
                // skipped.
                string msg = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString();
                if (this.Model.CollaborationModel.ServerModel.CheckServer())
                {
                    msg = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(msg, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, LANSANIA.MMC.Library.MessageBoxIcons.Warning);
            }
            catch (PropertySheetException ex)
            {
                // For a naming or licence conflict, the base handler still runs and the item is
                // redrawn before the error goes back to the sheet.
                base.OnPropertyPageCanceled(sender, e);
                this.RefreshItem();
                throw ex;
            }
        }

        public override void OnPropertyPageClosed(object sender, EventArgs e)
        {
            try
            {
                // Same save as on cancel; the base close handler runs after a successful save or
                // before a PropertySheetException is passed on.
                this.UpdateConfiguration();
                base.OnPropertyPageClosed(sender, e);
            }
            catch (ConnectionException connection)
            {
                string msg = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Text.GetString();
                if (this.Model.CollaborationModel.ServerModel.CheckServer())
                {
                    msg = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                this.snapin.ShowMessageBox(msg, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, LANSANIA.MMC.Library.MessageBoxIcons.Warning);
            }
            catch (PropertySheetException ex)
            {
                base.OnPropertyPageClosed(sender, e);
                throw ex;
            }
        }

        private void UpdateConfiguration()
        {
            // A null result means the adapter produced no configuration, so nothing is sent to the
            // server and the display stays unchanged.
            string configuration = this.Model.OnPropertyPageAppliedHelper();
            // if no configuration return no damage has happened.
            if (configuration != null)
                this.Model.ApplicationInfo.Configuration = configuration;
            else
                return;

            try
            {
                this.Model.UpdateApplicationInfo();
                // After a successful update, correlations and transformations are refreshed, again
                // only when both nodes exist.
                if (((CollaborationNode)this.ParentNode.ParentNode).RulesNode.CorrelationsNode != null
                    && ((CollaborationNode)this.ParentNode.ParentNode).RulesNode.TransformationsNode != null)
                {
                    ((CollaborationNode)this.ParentNode.ParentNode).RulesNode.CorrelationsNode.OnRefresh();
                    ((CollaborationNode)this.ParentNode.ParentNode).RulesNode.TransformationsNode.OnRefresh();
                }
            }
            catch (SynchronizationConflictException)
            {
                // A concurrent change closes the sheet and shows a message; execution then goes on
                // to refresh the display name and icons.
                this.propertySheet.Close();
                this.snapin.ShowMessageBox(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_SyncConflictException.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_SyncConflictException_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, LANSANIA.MMC.Library.MessageBoxIcons.Warning);
            }
            catch (NamingConflictException)
            {
                // Naming and licence conflicts become PropertySheetException, which the cancel and
                // close handlers pass on after running their base handler.
                throw new PropertySheetException(LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_NamingConflictException.GetString());
            }
            catch (LicenseException ex)
            {
                throw new PropertySheetException(ex.Message);
            }

            // Refreshes the node's label and icons from the updated model, including a display
            // name edited on the General page.
            displayName = this.Model.ApplicationInfo.DisplayName;
            SetIcons();
        }

        public override bool OnRename(string newName)
        {
            // In-place renaming is always refused; the display name is edited through the property
            // sheet.
            return false;
        }

        #endregion

        private void node_OnDeleteEvent(object sender, NodeEventArgs args)
        {

        }

        protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
        {
            base.OnPropertySheetThreadException(sender, t);
            // After the base handling, exceptions on the sheet's thread are also written to the
            // collaboration event log as errors.
            this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
        }

        protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheet.PropertySheetActionErrorRaisedArgs e)
        {
            base.OnPropertySheetActionErrorRaised(sender, e);
            // Action errors raised by the sheet are logged with their own message and exception.
            this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
        }
    }
}
