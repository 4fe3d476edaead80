/*
 * Represents one service of an entity as a node in the management console tree, showing its
 * columns in the result pane and letting it be deleted or configured through a property sheet.
 * Every action first checks that the server answers, that the service is still listed in the
 * entity's ServiceInfos, and that the model grants the rights, showing a message box and stopping
 * when a check fails. The property sheet gets general, integration method, adapter-supplied and
 * detail pages. When the sheet is cancelled or closed, UpdateConfiguration writes the
 * configuration string back to the model and saves it. Assembly details for the adapter page come
 * from a lazily cached assembly component proxy.
 */
using System;
using System.Drawing;
using System.Text;

#region IINTEGRATOR USING
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Server.Definition.Services;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models;
#endregion

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    public class EntityServiceNode : BaseResultListNode, 
        IDefaultPage, 
        IDetailPropertyPage, 
        IAdapterPage,
        IHelpNode
    {
        #region FIELDS

        /// <summary>
        /// Context menu entry created in Initialize; its handler opens the property pages after the
        /// existence check.
        /// </summary>
        MenuItem propertiesMenu;
        /// <summary>
        /// Cached result of GetAssemblyComponentProxy; stays null until a lookup returns a value.
        /// </summary>
        AssemblyComponentProxy assemblyComponentProxy;
        /// <summary>
        /// Set to "Services" in Initialize and passed to the import/export helper as the component
        /// type name.
        /// </summary>
        string componentTypeName;
        #endregion

        #region CONSTRUCTOR
        public EntityServiceNode(SnapinBase snapin, EntityServiceModel entityServiceModel)
            : base(snapin, entityServiceModel)
        {
            // Set before Initialize so the base class builds the sheet through
            // CreateRuntimePropertyPages.
            this.supportRunTimePropertyPages = true;
            Initialize();
        }
        #endregion

        #region METHODS

        #region General
        // OVERRIDE
        public override void Initialize()
        {
            // The tree label is copied once here and refreshed again only at the end of a
            // successful UpdateConfiguration.
            this.displayName = Model.ServiceInfo.DisplayName;
            componentTypeName = "Services";

            // inport export 
            ImportExportNodeHelper h = new ImportExportNodeHelper(this, (BaseCollaborationDocumentModel)Model, Snapin, this.componentTypeName);

            // Icon slots must be filled before SetIcons chooses among them.
            InitializeIcons();
            SetIcons();
            PropertySheetCaption = Resources.Resource_EntityServiceNode_PropertySheetCaption.GetString(displayName);

            propertiesMenu = new MenuItem(Resources.Resource_Properties.GetString(), Resources.Resource_Properties_Hint.GetString());
            propertiesMenu.Handler += new MenuCommandHandler(this.propertiesMenu_Handler);
            AddTopMenuItem(propertiesMenu);

            // Adds this flag to the console verbs already enabled by the base class without
            // clearing them.
            MMC_Verbs |= 8u;

            this.helpFile = Resources.Resource_HelpFile_ServiceNode.GetString();
        }

        /// <summary>
        /// Looks up the service's assembly component in the collaboration model's assemblies and
        /// caches it, so the three Version reads and the Location and Date getters share one
        /// lookup; a null result is not cached and is looked up again on the next call.
        /// </summary>
        private AssemblyComponentProxy GetAssemblyComponentProxy()
        {
            if (assemblyComponentProxy == null)
            {
                assemblyComponentProxy = CommonHelpers.GetAssemblyComponentInfo(Model.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(), 
                    AssemblyType.Service, Model.ServiceInfo);
            }
            return assemblyComponentProxy;
        }

        /// <summary>
        /// Typed view of the base model; the getter uses "as", so it yields null if the base model
        /// is not an EntityServiceModel.
        /// </summary>
        public EntityServiceModel Model
        {
            get { return base.Model as EntityServiceModel; }
            set
            {
                base.Model = value;
            }
        }

        /// <summary>
        /// Each state (disabled, not configured, default) gets its own open, closed and result-pane
        /// icon; only the default state uses a different open and closed image.
        /// </summary>
        private void InitializeIcons()
        {
            DisabledOpenIcon = Icons.Services_Disabled;
            DisabledClosedIcon = Icons.Services_Disabled;
            DisabledResultIcon = Icons.Services_Disabled;

            NotConfiguredOpenIcon = Icons.Services_NotConfigured;
            NotConfiguredClosedIcon = Icons.Services_NotConfigured;
            NotConfiguredResultIcon = Icons.Services_NotConfigured;

            DefaultOpenIcon = Icons.Services_Open;
            DefaultClosedIcon = Icons.Services_Closed;
            DefaultResultIcon = Icons.Services_Closed;
        }

        /// <summary>
        /// Column order of the result pane: 0 display name, 1 the localised HasConfiguration flag,
        /// 2 assembly name, 3 description; any other index goes to the base class.
        /// </summary>
        protected override string GetResultPaneName(int column)
        {
            switch (column)
            {
                case 0:
                    return this.Model.ServiceInfo.DisplayName;
                case 1:
                    return LocalisationHelper.ToString(this.Model.ServiceInfo.HasConfiguration);
                case 2:
                    return this.Model.ServiceInfo.AssemblyName;
                case 3:
                    return this.Model.ServiceInfo.Description;
                default:
                    return base.GetResultPaneName(column);
            }
        }
        #endregion

        #region On Delete, Dbl click
        // OVERRIDE
        public override void OnDelete()
        {
            // The server is checked first so no model call is made against a lost connection.
            if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
            {
                Snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(),
                    Resources.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            // Exists shows its own message and refreshes the parent node when the service is gone,
            // so this only returns.
            if (!this.Exists())
                return;

            // Rights are checked after existence, so a removed service reports that it is missing
            // rather than lacking rights.
            if (!Model.CanDelete(false))
            {
                Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString(),
                Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);

                return;
            }

            // The confirmation is asked only when the collaboration service is present; otherwise
            // nothing is deleted and control goes on to base.OnDelete.
            if (Model.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
            {
                if (Snapin.ShowMessageBox(Resources.Resource_ServiceNode_Delete_Question.GetString(Model.ServiceInfo.DisplayName),
                    Resources.Resource_ServiceNode_Delete_Caption.GetString(), MessageBoxButtons.YesNo,
                    MessageBoxIcons.Warning).Equals(System.Windows.Forms.DialogResult.Yes))
                {
                    // The model entry is deleted before the tree item, so the node is removed only
                    // after the model call returns without throwing.
                    Model.DeleteEntityServiceInfo();
                    this.DeleteItem();
                }
            }
            // Reached after the three checks pass, whether the user answered Yes or No.
            base.OnDelete();
        }

        public override void OnDblClick()
        {
            // A double click on a service that no longer exists shows the Exists message and does
            // not call the base handler.
            if (this.Exists())
            {
                ShowPropertyPages();
                base.OnDblClick();
            }
        }
        #endregion

        #region INTERFACE

        #region IHelpNode Members

        /// <summary>
        /// Help topic shown for the property sheet; CreateRuntimePropertyPages passes it to the
        /// sheet together with HelpFile.
        /// </summary>
        string IHelpNode.HelpLink
        {
            get { return Resources.Resource_HelpFile_EntityServiceNode_PropertyPage.GetString(); }
        }

        #endregion

        #region DefaultPage interface
        Image IDefaultPage.PageImage
        {
            get { return Resources.Resource_Image_Service_Medium.GetImage(); }
        }

        /// <summary>
        /// The internal name is shown but reported as not updateable, because Exists looks the
        /// service up by this name.
        /// </summary>
        string IDefaultPage.Name
        {
            get { return Model.ServiceInfo.Name; }
            set { Model.ServiceInfo.Name = value; }
        }

        /// <summary>
        /// The setter writes straight into ServiceInfo; the node label follows only after
        /// UpdateConfiguration saves and copies it back.
        /// </summary>
        string IDefaultPage.DisplayName
        {
            get { return this.Model.ServiceInfo.DisplayName; }
            set { this.Model.ServiceInfo.DisplayName = value; }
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

        #region IAdapterPage
        /// <summary>
        /// The adapter name is the entity's assembly, not the service's own AssemblyName shown in
        /// column 2.
        /// </summary>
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
                    int startVersionChar = GetAssemblyComponentProxy().TypeAssemblyQualifiedName.IndexOf("=");
                    int endVersionChar = GetAssemblyComponentProxy().TypeAssemblyQualifiedName.IndexOf(",", startVersionChar);

                    // If there is no "=" or no later comma, IndexOf returns -1 and the IndexOf or
                    // Substring call throws; the catch then returns the localised "unknown" text,
                    // as it does when the proxy lookup fails.
                    string assemblyVersion = GetAssemblyComponentProxy().TypeAssemblyQualifiedName.Substring(startVersionChar + 1, endVersionChar - startVersionChar - 1);
                    return assemblyVersion;
                }
                catch (Exception)
                {
                    return Resources.Resource_Unknown.GetString();
                }
            }
        }
        string IAdapterPage.Location
        {
            get
            {
                try
                {
                    // Any null along the proxy, assembly or folder chain throws and is reported as
                    // unknown rather than failing the page.
                    return "./" + GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
                }
                catch (Exception)
                {
                    return Resources.Resource_Unknown.GetString();
                }


            }
        }
        string IAdapterPage.Date
        {
            get
            {
                try
                {
                    // DateTime.MinValue stands for no date and is shown as an empty string; any
                    // other value is converted to local time first.
                    return GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue ? CommonHelpers.ToLocalTime( GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString() : "";
                }
                catch (Exception)
                {
                    return Resources.Resource_Unknown.GetString();
                }
            }
        }
        #endregion

        #region Details page interface
        string IDetailPropertyPage.Description
        {
            get { return Model.ServiceInfo.Description; }
            set { Model.ServiceInfo.Description = value; }
        }

        /// <summary>
        /// Creation and modification dates are stored by the model and converted to local time only
        /// for display.
        /// </summary>
        DateTime IDetailPropertyPage.DateCreated
        {
            get { return CommonHelpers.ToLocalTime(Model.ServiceInfo.DateCreated); }
        }

        DateTime IDetailPropertyPage.LastUpdated
        {
            get { return CommonHelpers.ToLocalTime(Model.ServiceInfo.DateModified); }
        }

        bool IDetailPropertyPage.DisplayNameUpdateable
        {
            get { return true; }
        }
        #endregion

        #endregion

        /// <summary>
        /// Opens the property pages only when the service is not yet configured; a configured
        /// service is left as it is.
        /// </summary>
        public void StartConfiguration()
        {
            if (!Model.ServiceInfo.IsConfigured)
            {
                this.ShowPropertyPages();
            }
            
        }

        #endregion

        #region PROPERTY PAGES METHODS

        /// <summary>
        /// Gate for opening the sheet: the server must answer and the model must allow updates;
        /// both failures show a message and return false.
        /// </summary>
        protected override bool CanOpenPropertyPage()
        {           
            if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
            {
                Snapin.ShowMessageBox(Resources.Resource_LostServerException_Text.GetString(),
                    Resources.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return false;
            }
            if (Model.CanUpdate(false))
	        {
                return true;		 
	        }
            // Unlike OnDelete, this rights message is shown without an icon argument.
            Snapin.ShowMessageBox(Resources.Resource_GrantedRights_Insufficient.GetString()
                , Resources.Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK);
            return false;
        }

        protected override void CreateRuntimePropertyPages()
        {
            propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
            propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

            // The sheet's settings carry the service's integration method list under this key for
            // the integration method page to read.
            propertySheet.Settings.Add("IntegrationMethodInfos", this.Model.ServiceInfo.IntegrationMethodInfos);
            
            // "Common Page";
            base.AddPropertyPage(Resources.Resource_PropertyPage_General_Caption.GetString(), typeof(PropertyPages.Common.DefaultPage));
            
            // Integration Meth Info page
            base.AddPropertyPage(Resources.Resource_PropertyPage_IntegrationMethodPage_Caption.GetString(), typeof(PropertyPages.IntegrationMethodInfos.IntegrationMethodInfosPage));

            // Configuration pages
            try
            {
                // If Context is not a ContextBase, the cast yields null and the next use throws,
                // which the general catch below logs, so no adapter pages are added.
                ContextBase context = Model.ServiceInfo.Context as ContextBase;

                PropertyPage[] adapterPropertyPages;
                bool activateApply;
                Type pageType;
                ComponentBase component = context.Component;

                // The model builds the adapter's own pages from the component and reports whether
                // Apply should be enabled and which page type it belongs to.
                Model.CreateRuntimePropertyPagesHelper(ref this.propertySheet, component, context.IsConfigured, context.DisplayName, out adapterPropertyPages, out activateApply, out pageType);
                
                // The node's apply settings are replaced only when both values are usable;
                // otherwise the previous values stay.
                if (activateApply == true && pageType != null)
                {
                    this.pageType = pageType;
                    this.activateApply = activateApply;
                }
                
                foreach (PropertyPage adapterPropertyPage in adapterPropertyPages)
                {
                    base.AddPropertyPage(adapterPropertyPage);

                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                string message = Resources.Resource_LostServerException_Text.GetString();
                // If the server answers again after the socket error, the message that asks to
                // close the console is shown instead of the lost-server text.
                if (Model.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                
                Snapin.ShowMessageBox(message,
                    Resources.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch(Exception ex)
            {
                // Other failures are only logged, so the sheet still opens with the general,
                // integration and detail pages.
                base.Snapin.LogManager.Append(ex, "Error on loading property pages from report");
            }
            

            // "Detail Page";
            base.AddPropertyPage(Resources.Resource_PropertyPage_Details_Caption.GetString(), typeof(PropertyPages.Application.DetailPage));

        }

        public override void OnPropertyPageApplied(object sender, EventArgs e)
        {
            base.OnPropertyPageApplied(sender, e);
        }

        public override void OnPropertyPageCanceled(object sender, EventArgs e)
        {
            try
            {
                // Cancelling also runs UpdateConfiguration, so a configuration the model reports
                // is saved here too.
                this.UpdateConfiguration();
                base.OnPropertyPageCanceled(sender, e);
            }
            catch (ConnectionException)
            {
                // A lost connection is reported to the user and the base cancel handler is not
                // run.
                string message = Resources.Resource_LostServerException_Text.GetString();
                if (Model.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }

                Snapin.ShowMessageBox(message,
                    Resources.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException ex)
            {
                // The base handler still runs and the item is redrawn before the sheet error is
                // passed on to the caller.
                base.OnPropertyPageCanceled(sender, e);
                this.RefreshItem();
                throw ex;
            }
        }

        public override void OnPropertyPageClosed(object sender, EventArgs e)
        {
            try
            {
                // Saves before the base close handler runs, so the node reflects the saved state
                // when the sheet goes away.
                this.UpdateConfiguration();
                base.OnPropertyPageClosed(sender, e);
            }            
            catch (ConnectionException)
            {
                string message = Resources.Resource_LostServerException_Text.GetString();
                if (Model.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resources.Resource_LostServerExceptionCloseMMC_Text.GetString();
                }

                Snapin.ShowMessageBox(message,
                    Resources.Resource_LostServerException_Caption.GetString(),
                    MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException ex)
            {
                // Unlike the cancel path, the item is not refreshed before the exception is
                // rethrown.
                base.OnPropertyPageClosed(sender, e);
                throw ex;
            }
        }

        /// <summary>
        /// Kontroluje data a pøedává je nastavení vlastností do modelu 
        /// <para>ZpracovávTlaèítko Ok</para>
        /// </summary>
        private void UpdateConfiguration()
        {
            // A null configuration means nothing is saved: the method returns before saving and
            // leaves the label and icons unchanged.
            string configuration = Model.OnPropertyPageAppliedHelper();

            if (configuration != null)
            {
                this.Model.ServiceInfo.Configuration = configuration;
            }
            else
            {
                return;
            }

            try
            {
                // Saves the service info including the configuration string set just above.
                Model.UpdateEntityServiceInfo();

            }
            catch (SynchronizationConflictException)
            {
                // On a synchronisation conflict the sheet is closed and a warning shown; execution
                // then continues and refreshes the label and icons.
                propertySheet.Close();
                Snapin.ShowMessageBox(Resources.Resource_SyncConflictException.GetString(),
                    Resources.Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (NamingConflictException)
            {
                // Naming and licence conflicts become PropertySheetException, which the cancel and
                // close handlers pass on after running their base handlers.
                throw new PropertySheetException(Resources.Resource_NamingConflictException.GetString());
            }
            catch (LicenseException ex)
            {
                throw new PropertySheetException(ex.Message);
            }
            // Copies the possibly edited display name to the tree label and re-chooses the icons
            // for the new state.
            displayName = Model.ServiceInfo.DisplayName;
            SetIcons();
        }


        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Same existence check as a double click, but without calling a base handler afterwards.
        /// </summary>
        private void propertiesMenu_Handler(object item, BaseNode node)
        {
            if (!this.Exists())
                return;
            ShowPropertyPages();
        }

        /// <summary>
        /// Metoda zjištuje jestli existuje ServiceInfo v modelu EntityInfo
        /// <para>Pokud ne updatuje Child node v ParentNode a pøerenderuje ho</para>
        /// </summary>
        /// <returns>Bool</returns>
        private bool Exists()
        {
            // The service is looked up by its internal name in the entity's ServiceInfos, so a
            // service removed elsewhere is detected here.
            string name = Model.ServiceInfo.Name;

            if (Model.EntityModel.EntityInfo.ServiceInfos[name] == null)
            {
                Snapin.ShowMessageBox(Resources.Resource_GeneralNodeExistsException.GetString(),
                                        Resources.Resource_GeneralNodeExistsException_Caption.GetString());
                // The missing name is appended to the logged text so the log shows which service
                // disappeared.
                Model.LogManager.Append(LogLevel.Warning, Resources.Resource_GeneralNodeExistsException.GetString() + " :" + name);
                // The parent refresh rebuilds its children so the stale node goes away, and
                // selecting the parent moves focus off it.
                if (this.ParentNode != null)
                {
                    this.ParentNode.OnRefresh();
                    this.ParentNode.Select();
                }
                return false;
            }

            return true;
        }

        #endregion

        #region Error handling
        /// <summary>
        /// The base handler runs first, then the exception is written to the collaboration event
        /// log with a fixed message.
        /// </summary>
        protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            base.OnPropertySheetThreadException(sender, t);
            Model.CollaborationModel.AppendEventLog(LogEntryType.SnapinMessage, "Unexpected error occured in property sheet.", t.Exception);
        }

        /// <summary>
        /// Records the action error's own message and exception in the collaboration event log
        /// after the base handling.
        /// </summary>
        protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheet.PropertySheetActionErrorRaisedArgs e)
        {
            base.OnPropertySheetActionErrorRaised(sender, e);
            Model.CollaborationModel.AppendEventLog(LogEntryType.SnapinMessage, e.Message, e.Exception);
        }
        #endregion
        
    }
}
