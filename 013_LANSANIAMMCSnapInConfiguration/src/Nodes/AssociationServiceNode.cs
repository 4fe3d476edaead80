/*
 * Represents one service attached to an association as a node in the MMC tree, with its
 * result-pane columns, a Properties menu item, delete handling and a property sheet. The
 * constructor turns on runtime property pages and then runs Initialize, which sets the display
 * name, icons, menu, verbs and help file from the model. Delete, double-click and the Properties
 * menu each first call Exists, which refreshes the parent node if the service has gone from the
 * association. Opening the sheet is allowed only with a live server and update rights; the sheet
 * gets General, Integration Method, component-supplied and Details pages. Cancelling or closing
 * the sheet runs UpdateConfiguration, which writes the encoded configuration back and saves it
 * through the model.
 */
using System;
using System.Runtime.Remoting;
using System.Threading;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.UI;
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
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using DetailPage = LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application.DetailPage;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
  /// <summary>
  /// Implements the page interfaces so the generic property pages read and write the service info
  /// through this node rather than through the model directly.
  /// </summary>
  public class AssociationServiceNode : BaseResultListNode, IDefaultPage, IDetailPropertyPage, IAdapterPage, IHelpNode
  {
    /// <summary>
    /// Top-level Properties menu item created in Initialize; its handler opens the property sheet
    /// only after the existence check.
    /// </summary>
    private MenuItem propertiesMenu;

    /// <summary>
    /// Set to "Services" in Initialize and passed to the import/export helper.
    /// </summary>
    private string componentTypeName;

    /// <summary>
    /// The base constructor stores the model, so Initialize can read Model when it is called at the
    /// end of this constructor.
    /// </summary>
    public AssociationServiceNode(SnapinBase snapin, AssociationServiceModel associationServiceModel)
      : base(snapin, associationServiceModel)
    {
      // activate property pages so do not need to wait to reach all associations in the tree
      this.supportRunTimePropertyPages = true;

      Initialize();
    }

    public override void Initialize()
    {
      // Taken from the service info here, and set again by UpdateConfiguration after a save so the
      // tree shows the edited name.
      this.displayName = Model.ServiceInfo.DisplayName;
      this.componentTypeName = "Services";

      // The helper is built with this node, its model, the snapin and the component type name; the
      // instance is not kept in a field.
      new ImportExportNodeHelper(this, Model, snapin, componentTypeName);

      // init icons
      InitializeIcons();

      SetIcons();

      this.PropertySheetCaption = Resource_AssociationServiceNode_PropertySheet_Caption.GetString(this.displayName);

      this.propertiesMenu = new MenuItem(Resource_Properties.GetString(), Resource_Properties_Hint.GetString());
      this.propertiesMenu.Handler += new MenuCommandHandler(propertiesMenu_Handler);
      this.AddTopMenuItem(propertiesMenu);

      // ORs the flag into the verbs the base already set instead of replacing them.
      this.MMC_Verbs |= 8u;

      this.helpFile = Resource_HelpFile_ServiceNode.GetString();
    }

    public AssociationServiceModel Model
    {
      get
      {
        return this.model as AssociationServiceModel;
      }
      set
      {
        this.model = value;
      }
    }

    /// <summary>
    /// Fills open, closed and result icons for three states; the disabled and not-configured states
    /// use one icon for all three, and the default state uses the closed icon in the result pane.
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

    #region common info provider
    private LANSANIA.Server.Definition.Models.AssemblySource.Proxies.AssemblyComponentProxy assemblyComponentProxy;

    /// <summary>
    /// Lazily looks up the service-type assembly component that matches ServiceInfo and caches it;
    /// if the lookup gives null, the next call searches again.
    /// </summary>
    private LANSANIA.Server.Definition.Models.AssemblySource.Proxies.AssemblyComponentProxy GetAssemblyComponentProxy()
    {
      if (assemblyComponentProxy == null)
        assemblyComponentProxy = Misc.CommonHelpers.GetAssemblyComponentInfo(Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.GetAssembliesProxy(), LANSANIA.Server.Definition.Services.AssemblyType.Services, Model.ServiceInfo);

      return assemblyComponentProxy;
    }
    #endregion

    /// <summary>
    /// Column 0 is the display name, 1 the localised has-configuration flag, 2 the assembly name
    /// and 3 the description; any other index goes to the base.
    /// </summary>
    protected override string GetResultPaneName(int column)
    {
      switch (column)
      { 
        case 0:
          return Model.ServiceInfo.DisplayName;
        case 1:
          return Misc.LocalisationHelper.ToString(Model.ServiceInfo.HasConfiguration);
        case 2:
          return Model.ServiceInfo.AssemblyName;
        case 3:
          return Model.ServiceInfo.Description;
        default:
          return base.GetResultPaneName(column);
      }
    }

    /// <summary>
    /// Deletes existing association service.
    /// </summary>
    public override void OnDelete()
    {
      // Check, if server connection running.
      if (!Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
      {
        // Deletion stops here without calling base.OnDelete; the same holds for the existence and
        // rights checks below.
        this.snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
        return;
      }

      if (!Exists())
      {
        return;
      }
      
      // check grant
      if (!Model.CanDelete(false))
      {
        this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Information);

        return;
      }

      // business logic
      if (Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationServiceIsNotNull())
      {
        // The service info is removed through the model first, and only then is the node taken out
        // of the tree; answering No skips both, but base.OnDelete still runs.
        if (this.snapin.ShowMessageBox(Resource_ServiceNode_Delete_Question.GetString(this.Model.ServiceInfo.DisplayName), Resource_ServiceNode_Delete_Caption.GetString(), MessageBoxButtons.YesNo, MessageBoxIcons.Warning).Equals(System.Windows.Forms.DialogResult.Yes))
        {
          Model.DeleteAssociationServiceInfo();

          this.DeleteItem();
        }
      }

      // general code
      base.OnDelete();
    }

    /// <summary>
    /// When the service no longer exists, Exists has already refreshed the parent, so neither the
    /// pages nor the base double-click handling run.
    /// </summary>
    public override void OnDblClick()
    {
      if (Exists())
      {
        base.ShowPropertyPages();
        base.OnDblClick();
      }
    }

    #region IHelpNode Members

    string IHelpNode.HelpLink
    {
      get
      {
        return Resource_HelpFile_AssociationServiceNode_PropertyPage.GetString();
      }
    }

    #endregion

    #region IDefaultPage Members
    System.Drawing.Image IDefaultPage.PageImage
    {
      get
      {
        return Resource_Image_Service_Medium.GetImage();
      }
    }

    string IDefaultPage.Name
    {
      get
      {
        return Model.ServiceInfo.Name;
      }
      set
      {
        Model.ServiceInfo.Name = value;
      }
    }

    string IDefaultPage.DisplayName
    {
      get
      {
        return Model.ServiceInfo.DisplayName;
      }
      set
      {
        Model.ServiceInfo.DisplayName = value;
      }
    }

    bool IDefaultPage.DisplayNameUpdateable
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Name is the key Exists uses to find the service in the association, so it stays read-only
    /// while the display name can be edited.
    /// </summary>
    bool IDefaultPage.NameUpdateable
    {
      get
      {
        return false;
      }
    }
    #endregion

    #region IAdapterPage Members

    string IAdapterPage.AdapterName
    {
      get
      {
        return Model.AssociationModel.EntityModel.EntityInfo.AssemblyName;
      }
    }

    string IAdapterPage.Version
    {
      get
      {
        try
        {
          string fullName = GetAssemblyComponentProxy().TypeAssemblyQualifiedName;
          int start = fullName.IndexOf("=");
          int end = fullName.IndexOf(",", start);

          string version = fullName.Substring(start + 1, end - start - 1);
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
          // Any null along the proxy chain throws and is turned into Unknown.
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
      get
      {
        try
        {
          // DateTime.MinValue marks an unset modification date and gives an empty string; other
          // dates are converted to local time before formatting.
          return (this.GetAssemblyComponentProxy().AssemblyProxy.DateModified != DateTime.MinValue) ? CommonHelpers.ToLocalTime(this.GetAssemblyComponentProxy().AssemblyProxy.DateModified).ToString() : "";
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
        return Model.ServiceInfo.Description;
      }
      set
      {
        Model.ServiceInfo.Description = value;
      }
    }

    DateTime IDetailPropertyPage.DateCreated
    {
      get
      {
        // The stored creation date is converted to local time for display, as LastUpdated is
        // below.
        return CommonHelpers.ToLocalTime(Model.ServiceInfo.DateCreated);
      }
    }

    DateTime IDetailPropertyPage.LastUpdated
    {
      get
      {
        return CommonHelpers.ToLocalTime(Model.ServiceInfo.DateModified);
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

    /// <summary>
    /// Start configuration outside of the snapin. 
    /// Opens the property pages if the service is not configured yet.
    /// </summary>
    public void StartConfiguration()
    {
      if (!Model.ServiceInfo.IsConfigured)
      {
        this.ShowPropertyPages();
      }
    }

    # region PropertyPageLogic

    /// <summary>
    /// The server check comes before the rights check, so a lost connection is reported instead of
    /// a rights message.
    /// </summary>
    protected override bool CanOpenPropertyPage()
    {
      // Check, if server connection running.
      if (!Model.AssociationModel.EntityModel.CollaborationModel.ServerModel.CheckServer())
      {
        this.snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
        return false;
      }

      // check grant
      if (!Model.CanUpdate(false))
      {
        this.Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString(), MessageBoxButtons.OK);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Pages are added in order: General, Integration Methods, any pages the service component
    /// supplies, then Details, which is added even if the runtime pages fail to load.
    /// </summary>
    protected override void CreateRuntimePropertyPages()
    {
      this.propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
      this.propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

      // The integration method list is put into the sheet settings under this key before the page
      // that shows it is added.
      propertySheet.Settings.Add("IntegrationMethodInfos", this.Model.ServiceInfo.IntegrationMethodInfos);
      this.AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(), typeof(DefaultPage));
      this.AddPropertyPage(Resource_PropertyPage_IntegrationMethodPage_Caption.GetString(), typeof(IntegrationMethodInfosPage));

      // find out for additional property pages. e.g. Client and Server specific property pages
      try
      {
        // If Context is not a ContextBase, entityContext is null and the next line throws; the
        // general catch below logs that and page creation goes on.
        ContextBase entityContext = this.Model.ServiceInfo.Context as ContextBase;
        ComponentBase component = entityContext.Component;

        // create the runtime property pages
        PropertyPage[] pages;
        bool activateApply;
        Type pageType;

        this.Model.CreateRuntimePropertyPagesHelper(ref propertySheet, component, entityContext.IsConfigured, entityContext.DisplayName, out pages, out activateApply, out pageType);

        // The node's pageType and activateApply are replaced only when the helper both requests
        // Apply and names a page type; otherwise earlier values stay.
        if (activateApply && pageType != null)
        {
          this.pageType = pageType;
          this.activateApply = activateApply;
        }

        foreach (PropertyPage page in pages)
        {
          this.AddPropertyPage(page);
        }

      }
      catch (System.Net.Sockets.SocketException)
      {
        string text = Resource_LostServerException_Text.GetString();
        // A server that still answers after a socket error gets the close-MMC message instead of
        // the plain lost-server text.
        if (Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
        {
          text = Resource_LostServerExceptionCloseMMC_Text.GetString();
        }

        this.snapin.ShowMessageBox(text, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
      }
      catch (Exception e)
      {
        this.snapin.LogManager.Append(e, "Error on loading property pages from service");
      }

      this.AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));
    }

    /// <summary>
    /// Occurs, if the user pressed ok or apply button on properties page.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">Contains informations about the event.</param>
    public override void OnPropertyPageApplied(object sender, EventArgs e)
    {
      base.OnPropertyPageApplied(sender,e);
    }

    /// <summary>
    /// Occurs, if the user pressed cancel button on properties page.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">Contains informations about the event.</param>
    public override void OnPropertyPageCanceled(object sender, EventArgs e)
    {
      // Cancel still runs UpdateConfiguration, so configuration encoded by the pages is saved here
      // as well; after a ConnectionException the base cancel handling is skipped.
      try
      {
        this.UpdateConfiguration();
      
        base.OnPropertyPageCanceled(sender, e);
      }
      catch (ConnectionException)
      {
        string text = Resource_LostServerException_Text.GetString();
        if (Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
        {
          text = Resource_LostServerExceptionCloseMMC_Text.GetString();
        }

        this.snapin.ShowMessageBox(text, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
      }
      catch (PropertySheetException pe)
      {
        // Base cancel handling and a refresh of the item run before the error is passed on to the
        // sheet.
        base.OnPropertyPageCanceled(sender, e);
        this.RefreshItem();
        throw pe;
      }
    }

    /// <summary>
    /// Occurs, if the user pressed close button on properties page.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">Contains informations about the event.</param>
    public override void OnPropertyPageClosed(object sender, EventArgs e)
    {
      // Same order as cancel, but a PropertySheetException does not refresh the item before it is
      // rethrown.
      try
      {
        this.UpdateConfiguration();

        base.OnPropertyPageClosed(sender, e);
      }
      catch (ConnectionException)
      {
        string text = Resource_LostServerException_Text.GetString();
        if (Model.AssociationModel.EntityModel.ApplicationModel.CollaborationModel.ServerModel.CheckServer())
        {
          text = Resource_LostServerExceptionCloseMMC_Text.GetString();
        }

        this.snapin.ShowMessageBox(text, Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
      }
      catch (PropertySheetException pse)
      {
        base.OnPropertyPageClosed(sender, e);

        throw pse;
      }
    }

    // Updates or creates service configuration.
    private void UpdateConfiguration()
    {
      // A null result means there is nothing to save, so the method returns without a database
      // update or a UI refresh.
      string encodedConfiguration = this.Model.OnPropertyPageAppliedHelper();

      if (encodedConfiguration != null)
      {
        this.Model.ServiceInfo.Configuration = encodedConfiguration;
      }
      else
        return;

      // A synchronization conflict closes the sheet and shows a warning, then falls through to the
      // UI refresh; naming and license conflicts become PropertySheetException, which skips the
      // refresh and reaches the cancel and close handlers.
      try
      {
        // update database
        this.Model.UpdateAssociationServiceInfo();
      }
      catch (SynchronizationConflictException)
      {
        // Close this property page because of a synchronization conflict.
        this.propertySheet.Close();

        this.snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Warning);
      }
      catch (NamingConflictException)
      {
        throw new PropertySheetException(Resource_NamingConflictException.GetString());
      }
      catch (LicenseException le)
      {
        throw new PropertySheetException(le.Message);
      }
      // update UI
      this.displayName = Model.ServiceInfo.DisplayName;
      this.SetIcons();
    }

    #endregion PropertyPageLogic

    #region IBaseNode Members

    /// <summary>
    /// Same existence check as double-click, but the base double-click handling is not run.
    /// </summary>
    private void propertiesMenu_Handler(object item, BaseNode node)
    {
      if (Exists())
      {
        base.ShowPropertyPages();
      }
    }

    #endregion IBaseNode Members

    #region Helper Methods

    /// <summary>
    /// Looks the service up by Name in the association's ServiceInfos; when it is missing it shows
    /// a message, logs the name, and refreshes and selects the parent so the stale node is
    /// replaced, then returns false.
    /// </summary>
    private bool Exists()
    {
      string name = this.Model.ServiceInfo.Name;
      if (this.Model.AssociationModel.AssociationInfo.ServiceInfos[name] == null)
      {
        this.snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(), Resource_GeneralNodeExistsException_Caption.GetString());
        this.Model.LogManager.Append(LogLevel.Error, Resource_GeneralNodeExistsException.GetString() + " :" + name);
        if (this.ParentNode != null)
        {
          this.ParentNode.OnRefresh();
          this.ParentNode.Select();
        }
        return false;
      }
      return true;
    }
    #endregion Helper Methods

    #region error handling

    /// <summary>
    /// The base handling runs first, then the exception is written to the collaboration event log.
    /// </summary>
    protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
    {
      base.OnPropertySheetThreadException(sender, t);
      this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, "Unexpected error occured in property sheet.", t.Exception);
    }

    /// <summary>
    /// The base handling runs first, then the action error's message and exception are logged as an
    /// error.
    /// </summary>
    protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
    {
      base.OnPropertySheetActionErrorRaised(sender, e);
      this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error, e.Message, e.Exception);
    }

    #endregion error handling
  }
}
