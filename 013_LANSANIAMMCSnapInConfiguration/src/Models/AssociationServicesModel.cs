/*
 * Wraps the service documents of one association so the snap-in can load, reload, add, export and
 * import them through the collaboration service. The constructor stores the association and makes
 * import and export admin-only. Each remote call is addressed by the application, entity and
 * association names taken from that association. Refresh and Update replace
 * AssociationInfo.ServiceInfos, the same collection that Infos hands to the base class.
 * AddNewService registers a new document remotely and then inserts the returned document into the
 * local list, sorted by display name.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
	using LANSANIA.Server.Definition.Services;
	using LANSANIA.MMC.SnapIn.Configuration.Misc;
	using LANSANIA.MMC.SnapIn.Configuration.Models;
    using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
    using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
    using LANSANIA.Diagnostics.Logging;

	#region AssociationServicesModel
	public class AssociationServicesModel : BaseCollaborationDocumentModelCollection
	{
		private AssociationModel associationModel;

		public AssociationServicesModel(
			LogManager logManager,
			ServiceInfos serviceInfos,
			AssociationModel associationModel)
			: base(logManager, serviceInfos, associationModel.CollaborationModel)
		{
			// Every property and method below reads this field, and a null association already
			// fails in the base call, which reads its CollaborationModel.
			this.associationModel = associationModel;
			
			this.Initialize();
		}

		private void Initialize()
		{
			this.ImportProtectionLevel = ProtectionLevel.AdminUser;
			this.ExportProtectionLevel = ProtectionLevel.AdminUser;
		}

		#region AssociationModel
		public AssociationModel AssociationModel
		{
			get { return this.associationModel; }
		}
		#endregion

		#region AssociationServiceInfos
		public ServiceInfos AssociationServiceInfos
		{
			// Returns the same collection as Infos, so replacing it in Update or Refresh changes
			// what both return.
			get { return this.associationModel.AssociationInfo.ServiceInfos; }
		}
		#endregion

		#region ParentPath
		public string ParentPath
		{
			get 
			{ 
				// Joins component names, not Names; for example, application "App", entity "Ent"
				// and association "Assoc" give "App.Ent.Assoc".
				return this.associationModel.EntityModel.ApplicationModel.ApplicationInfo.ComponentName +
					"." + this.associationModel.EntityModel.EntityInfo.ComponentName
					+ "." + this.associationModel.AssociationInfo.ComponentName;
			}
		}
		#endregion

		#region Service
		internal IServiceInfoServices Service
		{
			// The as-cast yields null when the base service does not implement
			// IServiceInfoServices, and Export, Import and ValidateImportFile all dereference this
			// value.
			get { return base.Service as IServiceInfoServices; }
		}
		#endregion

		#region Update(), Refresh()
		/// <summary>
		/// Differs from Refresh only in calling ReloadServiceInfos instead of GetServiceInfos. Only
		/// socket errors become ConnectionException; any other exception passes through unchanged.
		/// </summary>
		public void Update()
		{
            try
            {
                this.associationModel.AssociationInfo.ServiceInfos =
                    this.associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.ServiceInfoServices.ReloadServiceInfos(
                        this.associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        this.associationModel.EntityModel.EntityInfo.Name,
                        this.associationModel.AssociationInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
		}

		public override void Refresh()
		{
            try
            {
                // The fetched collection replaces the old one rather than being merged into it.
                this.associationModel.AssociationInfo.ServiceInfos =
                    this.associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.ServiceInfoServices.GetServiceInfos(
                    this.associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    this.associationModel.EntityModel.EntityInfo.Name,
                    this.associationModel.AssociationInfo.Name);
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
		}
		#endregion

		#region Protected methods
		public override DocumentCollectionBase Infos
		{
			get { return this.associationModel.AssociationInfo.ServiceInfos; }
		}
		
		protected override DocumentCollectionBase CreateInfos()
		{
			return new ServiceInfos();
		}

		protected override DocumentBase CreateChildInfo()
		{
			return new ServiceInfo();
		}

		/// <summary>
		/// The cast throws InvalidCastException for any document that is not a ServiceInfo, and the
		/// caller receives the document the service returned, not the argument.
		/// </summary>
		protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
		{
			DocumentBase newService = this.associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.ServiceInfoServices.AddServiceInfo(
				this.associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
				this.associationModel.EntityModel.EntityInfo.Name,
				this.associationModel.AssociationInfo.Name,
				(ServiceInfo)documentBase
				);

			return newService;
		}
		#endregion

		#region AddNewService()
		public AssociationServiceModel AddNewService(
			string displayName,
			string description,
			AssemblyComponentProxy serviceAssemblyInfo)
		{
			// The identifier is filtered from displayName and then passed to CreateCaption with
			// the current service list and "Service". The result becomes Name, while displayName
			// is stored unchanged as DisplayName.
			string name = CommonHelpers.FilterIdentifier(displayName);
			name = CommonHelpers.CreateCaption(this.AssociationServiceInfos, "Service", name);

			ServiceInfo newServiceInfo = new ServiceInfo();
			newServiceInfo.Name = name;
			newServiceInfo.DisplayName = displayName;
			newServiceInfo.Description = description;
			// A new service starts with an empty configuration string.
			newServiceInfo.Configuration = "";
			newServiceInfo.ComponentName = serviceAssemblyInfo.Name;
			newServiceInfo.ComponentParent = serviceAssemblyInfo.ComponentParent;
			newServiceInfo.AssemblyName = serviceAssemblyInfo.AssemblyName;

			// The document returned by AddServiceInfo replaces the local one, so the child model
			// and the list both hold the service's version.
			newServiceInfo =
				this.associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.ServiceInfoServices.AddServiceInfo(
							this.associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
							this.associationModel.EntityModel.EntityInfo.Name,
							this.associationModel.AssociationInfo.Name,
							newServiceInfo);

			AssociationServiceModel associationServiceModel = new AssociationServiceModel(this.LogManager, this.associationModel.EntityModel.CollaborationModel, this, newServiceInfo);

			// The insert is ordered by the DisplayName property rather than by Name.
			this.associationModel.AssociationInfo.ServiceInfos.AddSorted(newServiceInfo, "DisplayName");

			return associationServiceModel;
		}
		#endregion

		public override void Export(string exportZipFileName)
		{
			// Passes the ExportServices delegate with the three owning names and the zip path; the
			// base Export performs the call.
			Export(new Providers.MultiExportOperationParameters(Service.ExportServices, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, exportZipFileName));
		}

		public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			// topLevelRenames is forwarded as-is with the import delegate and the three owning
			// names.
			Import(new Providers.ImportOperationParameters(Service.ImportServices, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, importZipFileName, topLevelRenames));
		}

		public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			// The parameters object carries both results: the base ValidateImportFile fills
			// TopLevelDisplayNames and ReturnValue, which are read afterwards. The bool unboxing
			// throws if ReturnValue was left null.
			Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, importFileName);
			ValidateImportFile(parameters);
			topLevelDisplayNames = parameters.TopLevelDisplayNames;
			return (bool) parameters.ReturnValue;
		}
	}
	#endregion
}
