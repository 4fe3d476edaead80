using System.Net.Sockets;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Represents a document collection of document models holding service information.
    /// </summary>
	public class EntityServicesModel : BaseCollaborationDocumentModelCollection
	{
		#region members

		private EntityModel entityModel;

		#endregion
		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="EntityServicesModel"/> class.
		/// </summary>
		/// <param name="logManager">Log manager</param>
		/// <param name="serviceInfos">Contains service related information.</param>
		/// <param name="entityModel">Contains collaboration this model is assigned to.</param>
		public EntityServicesModel(LogManager logManager, ServiceInfos serviceInfos, EntityModel entityModel)
            : base(logManager, serviceInfos, entityModel.CollaborationModel)
		{
            this.entityModel = entityModel;

            // Sets the levels explicitly after the base constructor so this class's requirement
            // does not rest on the base defaults.
            this.Initialize();
		}

        /// <summary>
        /// Sets the protection levels required for import and export.
        /// </summary>
        private void Initialize()
        {
            this.ImportProtectionLevel = ProtectionLevel.AdminUser;
            this.ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

		#endregion
		#region properties

		/// <summary>
		/// Gets the underlying entity model.
		/// </summary>
		public EntityModel EntityModel
		{
			get { return entityModel; }
		}

		/// <summary>
        /// Gets the services and contains service related information.
		/// </summary>
		public ServiceInfos EntityServiceInfos
		{
			get { return entityModel.EntityInfo.ServiceInfos; }
        }

		/// <summary>
		/// Gets the parent path of this collection.
		/// </summary>
		public string ParentPath
		{
			get
			{
				// Combined as "ApplicationComponent.EntityComponent", for example
				// "Sales.Customer".
				return entityModel.ApplicationModel.ApplicationInfo.ComponentName + "." + entityModel.EntityInfo.ComponentName;
			}
		}

        /// <summary>
        /// Gets service of the document collection.
        /// </summary>
        internal new IServiceInfoServices Service
        {
            // Null when the base service does not implement IServiceInfoServices, because of the
            // as cast.
            get { return base.Service as IServiceInfoServices; }
        }

        #endregion
        #region methods

        /// <summary>
        /// Updates the service information from server.
        /// </summary>
        public void Update()
        {
            try
            {
                // Replaces the entity's service list wholesale, so models holding the old
                // ServiceInfos keep a stale copy.
                entityModel.EntityInfo.ServiceInfos =
                    entityModel.ApplicationModel.CollaborationModel.CollaborationService.ServiceInfoServices.
                        ReloadServiceInfos(entityModel.ApplicationModel.ApplicationInfo.Name, entityModel.EntityInfo.Name);
            }
            catch (SocketException)
            {
                // The socket error is not kept as inner exception; only this fixed message reaches
                // the caller.
                throw new ConnectionException("AIS Server not available");
            }
        }

        /// <summary>
        /// Refreshes information from server.
        /// </summary>
        public override void Refresh()
        {
            try
            {
                // Uses GetServiceInfos where Update uses ReloadServiceInfos; both replace the list
                // held by the entity info.
                entityModel.EntityInfo.ServiceInfos =
                    entityModel.ApplicationModel.CollaborationModel.CollaborationService.ServiceInfoServices.
                        GetServiceInfos(entityModel.ApplicationModel.ApplicationInfo.Name,
                                        entityModel.EntityInfo.Name);
            }
            catch (SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }

        /// <summary>
        /// Gets the document collection of this collection.
        /// </summary>
        public override DocumentCollectionBase Infos
        {
            // Bound to the entity's live list, so the assignments in Update and Refresh change
            // what Count and export see.
            get { return entityModel.EntityInfo.ServiceInfos; }
        }

        /// <summary>
        /// Creates and returns empty document collection of this collection.
        /// </summary>
        /// <returns>Empty document collection of this collection.</returns>
        protected override DocumentCollectionBase CreateInfos()
        {
            return new ServiceInfos();
        }

        /// <summary>
        /// Creates and returns empty document information.
        /// </summary>
        /// <returns>Empty document information.</returns>
        protected override DocumentBase CreateChildInfo()
        {
            return new ServiceInfo();
        }

        /// <summary>
        /// Adds a given document information via enclosing collaboration service.
        /// </summary>
        /// <param name="documentBase">Document information to be added.</param>
        /// <returns>Added document information.</returns>
        protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            DocumentBase documentBaseAdded =
                  this.entityModel.ApplicationModel.CollaborationModel.CollaborationService.
                      ServiceInfoServices.AddServiceInfo(this.entityModel.ApplicationModel.ApplicationInfo.Name,
                                                         this.entityModel.EntityInfo.Name,
                                                         (ServiceInfo)documentBase);

            return documentBaseAdded;
        }

        /// <summary>
        /// Adds a new service to this collection.
        /// </summary>
        /// <param name="displayName">DisplayName of the service.</param>
        /// <param name="description">Description of the service.</param>
        /// <param name="serviceAssemblyInfo">Assembly information where this service resides in.</param>
        /// <returns>Entity service model of the added service.</returns>
        public EntityServiceModel AddNewService(string displayName, string description, AssemblyComponentProxy serviceAssemblyInfo)
        {
            ServiceInfo serviceInfo;
            string caption;

            caption = CommonHelpers.FilterIdentifier(displayName);
            // Filters the display name into an identifier, then makes it unique among existing
            // services, with "Service" as the base when filtering leaves nothing usable.
            caption = CommonHelpers.CreateCaption(this.EntityServiceInfos, "Service", caption);
            

            serviceInfo = new ServiceInfo();
            serviceInfo.Name = caption;
            serviceInfo.DisplayName = displayName;
            serviceInfo.Description = description;
            serviceInfo.Configuration = string.Empty;
            serviceInfo.ComponentName = serviceAssemblyInfo.Name;
            serviceInfo.ComponentParent = serviceAssemblyInfo.ComponentParent;
            serviceInfo.AssemblyName = serviceAssemblyInfo.AssemblyName;

            // The server's returned copy replaces the local one, so the model and list hold what
            // the server actually stored.
            serviceInfo = this.entityModel.ApplicationModel.CollaborationModel.CollaborationService.
                          ServiceInfoServices.AddServiceInfo(this.entityModel.ApplicationModel.ApplicationInfo.Name, this.entityModel.EntityInfo.Name, serviceInfo);

            EntityServiceModel model = new EntityServiceModel(this.LogManager, this.entityModel.CollaborationModel, this, serviceInfo);
        
            // Inserted sorted by display name to keep the list in the order the console shows.
            this.entityModel.EntityInfo.ServiceInfos.AddSorted(serviceInfo, "DisplayName");

            return model;
        }
        #endregion

		public override void Export(string exportZipFileName)
		{
			Export(new Providers.MultiExportOperationParameters(Service.ExportServices, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, exportZipFileName));
		}

		public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
		{
			Import(new Providers.ImportOperationParameters(Service.ImportServices, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importZipFileName, topLevelRenames));
		}

		public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
		{
			Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, importFileName);
			ValidateImportFile(parameters);
			topLevelDisplayNames = parameters.TopLevelDisplayNames;
			return (bool) parameters.ReturnValue;
		}
	}
}
