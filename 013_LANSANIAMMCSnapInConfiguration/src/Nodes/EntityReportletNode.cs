/*
 * Shows one reportlet of an entity as a node in the MMC configuration tree, with its result-pane
 * columns, a Properties menu item, delete handling and property sheets that edit and save the
 * reportlet. Every user action first checks that the server still answers, that the reportlet
 * still exists in its parent entity and that the user has the needed rights. The property sheet is
 * built from fixed pages plus runtime pages supplied by the reportlet's component. When the sheet
 * is cancelled or closed, UpdateConfiguration writes the collected configuration back through the
 * model and refreshes the display name and icons. Assembly details for the adapter page are looked
 * up once and cached.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.IntegrationMethodInfos;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application.DetailPage;
using DialogResult = System.Windows.Forms.DialogResult;
using LogEntryType = LANSANIA.Adapter.Integration.LogEntryType;
using PropertyPage = LANSANIA.Adapter.Integration.UI.PropertyPage;
using IDefaultPage = LANSANIA.MMC.SnapIn.Configuration.Misc.IDefaultPage;
using IdetailPropertyPage = LANSANIA.MMC.SnapIn.Configuration.Misc.IDetailPropertyPage;
using IAdapterPage = LANSANIA.MMC.SnapIn.Configuration.Misc.IAdapterPage;
using IHelpNode = LANSANIA.MMC.SnapIn.Configuration.Misc.IHelpNode;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    /// <summary>
    /// Represents a reportlet node of an entity.
    /// </summary>
    public class EntityReportletNode : BaseResultListNode, IDefaultPage, IdetailPropertyPage, IAdapterPage, IHelpNode
    {
        #region Members

        /// <summary>
        /// Context menu item for the node.
        /// </summary>
        private MenuItem reportProperties;

        /// <summary>
        /// Contains Assemblies information
        /// </summary>
        private AssemblyComponentProxy assemblyComponentProxy;

    	/// <summary>
    	/// Set to "Reportlets" in Initialize and passed to the import/export helper as the
    	/// component type.
    	/// </summary>
    	private string componentTypeName;

        #endregion Members

        #region Construction

        /// <summary>
        /// Turns on runtime property pages before Initialize runs, so that
        /// CreateRuntimePropertyPages can be used for this node.
        /// </summary>
        public EntityReportletNode(SnapinBase snapin, EntityReportletModel entityReportletModel)
            : base(snapin, entityReportletModel)
        {
            supportRunTimePropertyPages = true;
            Initialize();
        }

        /// <summary>
        /// Initializes the node.
        /// </summary>
        public override void Initialize()
        {
            // The tree label comes from the reportlet's display name, and UpdateConfiguration
            // refreshes it after a save.
            displayName = Model.ReportletInfo.DisplayName;
        	componentTypeName = "Reportlets";
			new ImportExportNodeHelper(this, Model, Snapin, componentTypeName);
            // The three icon sets are assigned first, so SetIcons can pick from them.
            InitializeIcons();
            SetIcons();
            PropertySheetCaption = Resource_EntityReportNode_PropertySheet_Caption.GetString(DisplayName);

            // The handler opens the property sheet only if the reportlet still exists, as checked
            // by Exists.
            reportProperties = new MenuItem(Resource_Properties.GetString(), Resource_Properties_Hint.GetString());
            reportProperties.Handler += reportProperties_Handler;
            AddTopMenuItem(reportProperties);

            // ORs one more bit flag into the node's enabled verbs mask and keeps any bits set by
            // the base class.
            MMC_Verbs |= 8u;
			helpFile = Resource_HelpFile_ReportletNode.GetString();
        }

        /// <summary>
        /// Get the model
        /// </summary>
        public new EntityReportletModel Model
        {
            // The `as` cast returns null if the base model is not an EntityReportletModel.
            get { return base.Model as EntityReportletModel; }
            set { base.Model = value; }
        }

        /// <summary>
        /// Initializes the icons used by the node
        /// </summary>
        private void InitializeIcons()
        {
            DisabledOpenIcon = Icons.Reports_Disabled;
            DisabledClosedIcon = Icons.Reports_Disabled;
            DisabledResultIcon = Icons.Reports_Disabled;

            NotConfiguredOpenIcon = Icons.Reports_NotConfigured;
            NotConfiguredClosedIcon = Icons.Reports_NotConfigured;
            NotConfiguredResultIcon = Icons.Reports_NotConfigured;

            DefaultOpenIcon = Icons.Reports_Open;
            DefaultClosedIcon = Icons.Reports_Closed;
            DefaultResultIcon = Icons.Reports_Closed;
        }
		#endregion Construction

	    /// <summary>
	    /// Lazily resolves the reportlet's assembly component from the collaboration model's
	    /// assemblies proxy and caches it in assemblyComponentProxy. If the lookup yields null,
	    /// nothing is cached and the next call tries again. The adapter-page properties call it
	    /// inside try blocks, so any failure there shows up as the "unknown" text.
	    /// </summary>
	    private AssemblyComponentProxy GetAssemblyComponentProxy()
	    {
			if (assemblyComponentProxy == null)
			{
				assemblyComponentProxy = CommonHelpers.GetAssemblyComponentInfo(
					Model.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(),
					AssemblyType.Reportlet, Model.ReportletInfo);
			}
		    return assemblyComponentProxy;
	    }

        #region Misc
        /// <summary>
        /// Maps result-pane columns 0 to 3 to display name, configured flag (as localised text),
        /// assembly name and description. Any other column index falls back to the base
        /// implementation.
        /// </summary>
        protected override string GetResultPaneName(int column)
        {
            switch (column)
            {
                case 0:
                    return Model.ReportletInfo.DisplayName;
                case 1:
                    return LocalisationHelper.ToString(Model.ReportletInfo.HasConfiguration);
                case 2:
                    return Model.ReportletInfo.AssemblyName;
                case 3:
                    return Model.ReportletInfo.Description;
                default:
                    return base.GetResultPaneName(column);
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete this reportlet from the mother-entity
        /// </summary>
        public override void OnDelete()
        {
            // The steps run in a fixed order: server reachable, reportlet still present, delete
            // rights, then confirmation. Each failed check returns before anything is deleted.
            if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
            {
                Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
                    Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            if (!Exists())
                return;

            if (!Model.CanDelete(false))
            {
                Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
                                      Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK,
                                      MessageBoxIcons.Information);
                return;
            }

            // The confirmation and the deletion happen only when a collaboration service is
            // present. The model entry is removed first and the tree item second.
            if (Model.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
            {
                DialogResult answer = Snapin.ShowMessageBox(
                    Resource_ReportletNode_Delete_Question.GetString(Model.ReportletInfo.DisplayName),
                    Resource_ReportletNode_Delete_Caption.GetString(), MessageBoxButtons.YesNo, MessageBoxIcons.Warning);
                if (answer.Equals(DialogResult.Yes))
                {
                    Model.DeleteReportletInfo();
                    DeleteItem();
                }
            }
            // Runs whenever the first three checks pass, whether the user answered Yes or No and
            // whether or not a collaboration service was present.
            base.OnDelete();
        }

		#endregion Delete

		#region OnDblClick

		/// <summary>
		/// Double click = Properties
		/// </summary>
		public override void OnDblClick()
		{
			// A double click does the same as the Properties menu item, but only for a reportlet
			// that still exists.
			if (Exists())
			{
				ShowPropertyPages();
				base.OnDblClick();
			}
		}

		#endregion OnDblClick

		string IHelpNode.HelpLink
	    {
			get { return Resource_HelpFile_EntityReportletNode_PropertyPage.GetString(); }
		}

        #region IDefaultPage Members

        Image IDefaultPage.PageImage
        {
            get { return Resource_Image_Report_Medium.GetImage(); }
        }

        /// <summary>
        /// Name cannot be changed in the page (NameUpdateable is false), so it stays a stable key,
        /// which Exists relies on for its lookup.
        /// </summary>
        string IDefaultPage.Name
        {
            get { return Model.ReportletInfo.Name; }
            set { Model.ReportletInfo.Name = value; }
        }

        string IDefaultPage.DisplayName
        {
            get { return Model.ReportletInfo.DisplayName; }
            set { Model.ReportletInfo.DisplayName = value; }
        }

        bool IDefaultPage.NameUpdateable
        {
            get { return false; }
        }

        bool IDefaultPage.DisplayNameUpdateable
        {
            get { return true; }
        }
        #endregion IDefaultPage Members

        #region IAdapterPage Members

        string IAdapterPage.AdapterName
        {
            // Returns the parent entity's assembly name, not the reportlet's own assembly name.
            get { return Model.EntityModel.EntityInfo.AssemblyName; }
        }


		string IAdapterPage.Version
		{
			get
			{
				try
				{
					var assemblyVersion = GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
					var startIndex = assemblyVersion.IndexOf("=");
					// If there is no '=' or no later ',', IndexOf returns -1 and Substring or
					// IndexOf throws. The catch below then turns that into the "unknown" text.
					var length = assemblyVersion.IndexOf("," , startIndex) - startIndex - 1;
					string version = assemblyVersion.Substring(startIndex + 1, length);
					return version;
				}
				catch (Exception) { }
				return Resource_Unknown.GetString();
			}
		}

		string IAdapterPage.Location
		{
			get
			{
				try
				{
					// Gives a relative path built from the assembly's folder name, for example
					// "./Reportlets" if the folder is named Reportlets. A null anywhere in the
					// proxy chain ends in the "unknown" text.
					return "./" + GetAssemblyComponentProxy().AssemblyProxy.FolderProxy.Name;
				}
				catch (Exception) { }
				return Resource_Unknown.GetString();
			}
		}

		string IAdapterPage.Date
		{
			get
			{
				try
				{
					// DateTime.MinValue marks a missing date and is shown as an empty string.
					// Other values are converted to local time. Both calls use the same cached
					// proxy.
					return GetAssemblyComponentProxy().AssemblyProxy.DateModified == DateTime.MinValue
						? "" : CommonHelpers.ToLocalTime(GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString();
				}
				catch (Exception) { }
				return Resource_Unknown.GetString();
			}
		}
		#endregion IAdapterPage Members

		#region IdetailPropertyPage Members

		string IdetailPropertyPage.Description
        {
            get { return Model.ReportletInfo.Description; }
            set { Model.ReportletInfo.Description = value; }
        }

        DateTime IdetailPropertyPage.DateCreated
        {
            // Stored dates are converted to local time for display, and the same holds for
            // LastUpdated below.
            get { return CommonHelpers.ToLocalTime(Model.ReportletInfo.DateCreated); }
        }

        DateTime IdetailPropertyPage.LastUpdated
        {
            get { return CommonHelpers.ToLocalTime(Model.ReportletInfo.DateModified); }
        }

        bool IdetailPropertyPage.DisplayNameUpdateable
        {
            get { return true; }
        }

        #endregion

        #region On...

        /// <summary>
        /// Opens the property sheet only for a reportlet that is not yet configured. A configured
        /// reportlet is left alone.
        /// </summary>
        public void StartConfiguration()
        {
            if (!Model.ReportletInfo.IsConfigured)
            {
                ShowPropertyPages();
            }
        }

        /// <summary>
        /// Checks if the PropertyPage can be opened
        /// </summary>
        /// <returns>Returns true if the PropertyPage can be opened. Returns false if not</returns>
        protected override bool CanOpenPropertyPage()
        {
			// The server check comes before the rights check. A lost server shows a warning and
			// blocks the sheet. Missing update rights show a message without an icon.
			if (!Model.EntityModel.CollaborationModel.ServerModel.CheckServer())
			{
				Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(),
					Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
				return false;
			}

            if (Model.CanUpdate(false))
                return true;
            Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
                Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK);
            return false;
        }

        /// <summary>
        /// Create the Custom-Property-Pages of the Services
        /// </summary>
        protected override void CreateRuntimePropertyPages()
        {
			// The help file and help link are set on the sheet before any page is added.
			propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
			propertySheet.HelpLink = ((IHelpNode)this).HelpLink;
            // The integration method infos are handed to the sheet settings under this key before
            // IntegrationMethodInfosPage is added.
            propertySheet.Settings.Add("IntegrationMethodInfos", Model.ReportletInfo.IntegrationMethodInfos);
			// Page order is General, then Integration Methods, then the component's runtime pages,
			// then Details. Details is added after the try block, so it appears even if loading
			// the runtime pages fails.
			AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(), typeof(DefaultPage));
            AddPropertyPage(Resource_PropertyPage_IntegrationMethodPage_Caption.GetString(),
                            typeof(IntegrationMethodInfosPage));

            try
            {
                // If the context is not a ContextBase, the cast gives null and the next line
                // throws. The general catch below logs that error.
                var context = Model.ReportletInfo.Context as ContextBase;
                var component = context.Component;
                PropertyPage[] propertyPages;
                Type page;
                bool activateApply;
                Model.CreateRuntimePropertyPagesHelper(ref propertySheet, component, context.IsConfigured, context.DisplayName, out propertyPages, out activateApply, out page);

                // The node's pageType and activateApply fields are overwritten only when the
                // helper asks for Apply to be active and also names a page type. Otherwise the
                // earlier values stay.
                if (activateApply && page != null)
                {
                    pageType = page;
                    this.activateApply = activateApply;
                }

                foreach (var propertyPage in propertyPages)
                {
                    AddPropertyPage(propertyPage);
                }
            }
            catch (SocketException)
            {
                var message = Resource_LostServerException_Text.GetString();
                // If the server still answers after a socket failure, the message asking to close
                // MMC is shown instead of the plain lost-server text.
                if (Model.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                Snapin.ShowMessageBox(message,
                    Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (Exception e)
            {
                // Any other error while loading the runtime pages is only logged, so the sheet
                // opens without those pages.
                Snapin.LogManager.Append(e, "Error on loading property pages from reportlet");
            }

			AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), 
				typeof (DetailPage));
        }

		/// <summary>
		/// Adds nothing to the base behaviour. Saving happens in the cancel and close handlers
		/// through UpdateConfiguration.
		/// </summary>
		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			base.OnPropertyPageApplied(sender, e);
		}

		/// <summary>
        /// Refresh the Tree-item in the overview-pane if the user cancels the PropertyPage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnPropertyPageCanceled(object sender, EventArgs e)
        {
            try
            {
                // The configuration is saved before the base handler runs. If saving throws a
                // ConnectionException, the base handler is skipped and only the lost-server
                // message appears.
                UpdateConfiguration();
                base.OnPropertyPageCanceled(sender, e);
            }
            catch(ConnectionException)
            {
                var message = Resource_LostServerException_Text.GetString();
                if (Model.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                Snapin.ShowMessageBox(message,
                                     Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException exc)
            {
                // A naming or licence error from UpdateConfiguration arrives here as a
                // PropertySheetException. The base handler runs, the item is refreshed, and the
                // exception is rethrown to the sheet.
                base.OnPropertyPageCanceled(sender, e);
                RefreshItem();
                throw exc;
            }
        }

        /// <summary>
        /// Refresh the Tree-item in the overview-pane if the user closes the PropertyPage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void OnPropertyPageClosed(object sender, EventArgs e)
        {
            try
            {
                // Works like the cancel handler, except that on a PropertySheetException it does
                // not refresh the item before rethrowing.
                UpdateConfiguration();
                base.OnPropertyPageClosed(sender, e);
            }
            catch (ConnectionException)
            {
                var message = Resource_LostServerException_Text.GetString();
                if (Model.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
                {
                    message = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }
                Snapin.ShowMessageBox(message,
                                     Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (PropertySheetException exc)
            {
                base.OnPropertyPageClosed(sender, e);
                throw exc;
            }
        }

        #endregion

        #region Misc
        /// <summary>
        /// Calls the different methods to save the actually configuration of all PropertyPages
        /// </summary>
        private void UpdateConfiguration()
        {

            // Reads the configuration gathered from the open property pages.
            var configuration = Model.OnPropertyPageAppliedHelper();
            //If configuration is null -> no propertypage is open. So a user pressed "Cancel".
	        if (configuration != null)
	            Model.ReportletInfo.Configuration = configuration;
			else
				return;

            try
            {
           			// Persists the updated reportlet info to the server.
           			Model.UpdateEntityReportletInfo();
            }
            catch (SynchronizationConflictException)
            {
                // On a synchronisation conflict the sheet is closed and a warning is shown. The
                // exception is not rethrown, so the display name and icons below are still
                // refreshed.
                propertySheet.Close();
				Snapin.ShowMessageBox(Resource_SyncConflictException.GetString(),
									  Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (NamingConflictException)
            {
                // Naming and licence conflicts are wrapped in PropertySheetException so that the
                // cancel and close handlers can handle them and rethrow them.
                throw new PropertySheetException(Resource_NamingConflictException.GetString());
            }
            catch (LicenseException e)
            {
                throw new PropertySheetException(e.Message);
            }

            //neue DisplayName
            displayName = Model.ReportletInfo.DisplayName;
            // Reapplies the icons to match the updated reportlet info.
            SetIcons();
        }
        #endregion

        #region Snapin-Menu

        /// <summary>
        /// Opens the PropertyPage when clicked on the contextmenu item
        /// </summary>
        /// <param name="item">The clicked contextmenuitem</param>
        /// <param name="node">The node, which contextmenuitem was clicked</param>
        private void reportProperties_Handler(object item, BaseNode node)
        {
            if (Exists())
                ShowPropertyPages();
        }

        private bool Exists()
        {
            // Looks the reportlet up by its Name in the parent entity's ReportletInfos. A null
            // result means it is no longer there.
            var oldName = Model.ReportletInfo.Name;
			if (Model.EntityModel.EntityInfo.ReportletInfos[oldName] == null)
			{
                Snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(),
					Resource_GeneralNodeExistsException_Caption.GetString());
				Model.LogManager.Append(LogLevel.Info, Resource_GeneralNodeExistsException.GetString() + " :" + oldName);
				// When the reportlet is missing, the message is shown and logged, and then the
				// parent node is refreshed and selected, so the tree drops the stale entry. The
				// method returns false so the caller stops.
				if (ParentNode != null)
				{
					ParentNode.OnRefresh();
					ParentNode.Select();
				}
				return false;
			}
            return true;
        }

        protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
        {
            // The base handling runs first, and then the exception is also written to the
            // collaboration event log.
            base.OnPropertySheetThreadException(sender, t);
            Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
        }

        protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
        {
            base.OnPropertySheetActionErrorRaised(sender, e);
            // Forwards the sheet's error message and exception to the collaboration event log
            // after the base handling.
            Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
        }

        #endregion
    }
}
