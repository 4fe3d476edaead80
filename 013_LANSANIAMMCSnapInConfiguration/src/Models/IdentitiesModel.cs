/*
 * Manages one application's identities as a document collection. The list itself lives on the
 * ApplicationModel's ApplicationInfo, and the properties and operations here read or replace that
 * list rather than a copy. Refresh fetches the list from the identity service and Update asks the
 * service to reload it; both replace the list wholesale and turn socket failures into
 * ConnectionException. New identities are created on the server first and only then inserted
 * locally in display-name order. Import, export and import-file validation hand the identity
 * service's methods to the base class inside operation-parameter objects.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
  using System.Collections;
  using System.Collections.Generic;

  using LANSANIA.MMC.SnapIn.Configuration.Misc;
  using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
  using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
  using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
  using LANSANIA.Server.Definition.Models;
  using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
  using LANSANIA.Server.Definition.Services;
  using LANSANIA.Server.Definition.Services.Common;
  using LANSANIA.Diagnostics.Logging;

  public class IdentitiesModel : BaseCollaborationDocumentModelCollection
  {
    private ApplicationModel applicationModel;

    public IdentitiesModel(LogManager logManager, IdentityInfos identityInfos, CollaborationModel collaborationModel, ApplicationModel applicationModel)
      : base(logManager, identityInfos, collaborationModel)
    {
      this.applicationModel = applicationModel;

      this.Initialize();
    }

    private void Initialize()
    {
      // Importing and exporting identities both need an admin user.
      this.ImportProtectionLevel = ProtectionLevel.AdminUser;
      this.ExportProtectionLevel = ProtectionLevel.AdminUser;
    }

    public ApplicationModel ApplicationModel
    {
      get
      {
        return  this.applicationModel;
      }
    }

    public IdentityInfos IdentityInfos
    {
      get
      {
        return this.applicationModel.ApplicationInfo.IdentityInfos;
      }
    }

    /// <summary>
    /// Uses the application's ComponentName, not its Name.
    /// </summary>
    public string ParentPath
    {
      get
      {
        return this.applicationModel.ApplicationInfo.ComponentName;
      }
    }

    #region Proxies

    /// <summary>
    /// Typed view of the base service; yields null when the base service does not implement
    /// IIdentityInfoServices.
    /// </summary>
    internal IIdentityInfoServices Service
    {
      get
      {
        return base.Service as IIdentityInfoServices;
      }
    }

    #endregion

    #region Methods

    public void Update()
    {
      try
      {
        // The server reloads the identities, and the returned collection replaces the
        // application's list as a whole.
        this.applicationModel.ApplicationInfo.IdentityInfos = this.CollaborationModel.CollaborationService.IdentityInfoServices.ReloadIdentityInfos(this.applicationModel.ApplicationInfo.Name);
      }
      catch (System.Net.Sockets.SocketException)
      {
        throw new ConnectionException(string.Format("AIS Server not available"));
      }
    }

    public override void Refresh()
    {
      try
      {
        // The current server list replaces the local one. Items that were added locally but never
        // sent are not kept.
        this.applicationModel.ApplicationInfo.IdentityInfos = this.CollaborationModel.CollaborationService.IdentityInfoServices.GetIdentityInfos(this.applicationModel.ApplicationInfo.Name);
      }
      catch (System.Net.Sockets.SocketException)
      {
        throw new ConnectionException(string.Format("AIS Server not available"));
      }
    }

    /// <summary>
    /// Collects each distinct, non-empty category once, stored as both key and value. SortedList
    /// returns them in key order, so categories "B", null, "A", "B", "" give A, B.
    /// </summary>
    public SortedList CategoryNames()
    {
      SortedList ht = new SortedList();

      foreach (IdentityInfo item in IdentityInfos)
      {
        // The ContainsKey test is needed because SortedList.Add throws on a duplicate key.
        if (item.Category != null && item.Category.Length > 0 && !ht.ContainsKey(item.Category))
        {
          ht.Add(item.Category, item.Category);
        }
      }
      return ht;
    }

    #endregion

    #region Overrides of BaseCollaborationDocumentModelCollection

    public override DocumentCollectionBase Infos
    {
      get
      {
        // Points at the application's live list, so changes made through either path are seen by
        // both.
        return this.applicationModel.ApplicationInfo.IdentityInfos;
      }
    }

    protected override DocumentCollectionBase CreateInfos()
    {
      return new IdentityInfos();
    }

    protected override DocumentBase CreateChildInfo()
    {
      return new IdentityInfo();
    }

    protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
    {
      // Returns the document the server sends back rather than the argument, so callers should
      // keep the result.
      DocumentBase updatedDocumentBase = this.CollaborationModel.CollaborationService.IdentityInfoServices.AddIdentityInfo(this.applicationModel.ApplicationInfo.Name,
        documentBase as IdentityInfo);
      return updatedDocumentBase;
    }
    
    #endregion

    public IdentityModel AddNewIdentity(string displayName, string description, AssemblyComponentProxy identityAssemblyInfo)
    {
      // The internal name is derived from the display name by FilterIdentifier and then adjusted
      // by CreateCaption against the existing IdentityInfos, with "Identity" passed as the base
      // text.
      string name = CommonHelpers.FilterIdentifier(displayName);
      name = CommonHelpers.CreateCaption(this.IdentityInfos, "Identity", name);

      IdentityInfo identityInfo = new IdentityInfo();
      identityInfo.Name = name;
      identityInfo.DisplayName = displayName;
      identityInfo.Description = description;
      identityInfo.Configuration = "";
      // The identity's component details are copied from the chosen assembly component.
      identityInfo.ComponentName = identityAssemblyInfo.Name;
      identityInfo.ComponentParent = identityAssemblyInfo.ComponentParent;
      identityInfo.AssemblyName = identityAssemblyInfo.AssemblyName;

      // The server is called first. If it throws, nothing is added locally and no model is
      // created.
      identityInfo = this.CollaborationModel.CollaborationService.IdentityInfoServices.AddIdentityInfo(this.applicationModel.ApplicationInfo.Name, identityInfo);

      // The model wraps the server's copy and is given the application's IdentitiesModel as its
      // parent.
      IdentityModel identityModel = new IdentityModel(LogManager, applicationModel, this.applicationModel.IdentitiesModel, identityInfo);

      // Inserted by DisplayName, keeping the list in display order for later index-based GetModel
      // calls.
      this.applicationModel.ApplicationInfo.IdentityInfos.AddSorted(identityInfo, "DisplayName");
      return identityModel;
    }

    public IdentityModel GetModel(int index)
    {
      // Builds a new IdentityModel on each call, so two calls with the same index return distinct
      // objects over the same IdentityInfo.
      return new IdentityModel(this.LogManager, this.ApplicationModel, this, this.IdentityInfos[index]);
    }

    public override void Export(string exportZipFileName)
    {
      // Exports all identities of this application in one zip file.
      Export(new Providers.MultiExportOperationParameters(Service.ExportIdentities, ApplicationModel.ApplicationInfo.Name, exportZipFileName));
    }

    public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
    {
      // topLevelRenames goes with the import request, so conflicting top-level names can be
      // renamed during the import.
      Import(new Providers.ImportOperationParameters(Service.ImportIdentities, ApplicationModel.ApplicationInfo.Name, importZipFileName, topLevelRenames));
    }

    public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
    {
      Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, ApplicationModel.ApplicationInfo.Name, importFileName);
      ValidateImportFile(parameters);
      // Both outputs are read from the parameters object after the base ValidateImportFile has
      // run; the cast expects ReturnValue to hold a bool.
      topLevelDisplayNames = parameters.TopLevelDisplayNames;
      return (bool) parameters.ReturnValue;
    }
  }
}
