/*
 * Wraps one service entry of an entity and keeps the entity's local ServiceInfos collection in
 * step with the server. The internal UpdateEntityServiceInfo and DeleteEntityServiceInfo pass null
 * parameters to the base Update and Delete, and the UpdateImp and DeleteImp overrides do the
 * server work. Both locate the local entry through the parent EntityServicesModel and the
 * document's Name. The name field, captured once in the constructor, is the key sent to the
 * server. Document is a typed view over the base document and is replaced with whatever the server
 * returns.
 */
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Diagnostics.Logging;
using NamingConflictException = LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    /// <summary>
    /// Models an entity service.
    /// </summary>
    public class EntityServiceModel : BaseCollaborationDocumentModel
    {
        #region constructor
        /// <summary>
        /// serviceInfo goes to the base as the document, and entityServicesModel is the parent
        /// through which the entity, application and local service collection are reached.
        /// </summary>
        public EntityServiceModel(LogManager logManager, CollaborationModel collaborationModel, EntityServicesModel entityServicesModel, LANSANIA.Server.Definition.Models.ServiceInfo serviceInfo)
            : base(logManager, serviceInfo, collaborationModel)
        {
            this.entityServicesModel = entityServicesModel;

            // Captured once, so server calls keep using the construction-time name even after
            // Document is replaced.
            name = serviceInfo.Name;

            this.Initialize();
        }

        private void Initialize()
        {
            // Deleting and exporting need an admin user, while updating is allowed to an
            // application user.
            this.DeleteProtectionLevel = ProtectionLevel.AdminUser;
            this.UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            this.ExportProtectionLevel = ProtectionLevel.AdminUser;
        }
        #endregion


        internal void UpdateEntityServiceInfo()
        {
            Update(null);
        }
        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // Runs the base CanUpdate check before the local collection or the document is
            // touched.
            CanUpdate(true);

            LANSANIA.Server.Definition.Models.ServiceInfo servInfo;
            IServiceInfoServices service = null;

            servInfo = this.entityServicesModel.EntityModel.EntityInfo.ServiceInfos[this.Document.Name];

            // The entry is taken out before the server call, and the finally block adds back
            // whatever Document holds afterwards. On success that is the server's returned copy,
            // on one of the three caught conflicts it is a reloaded copy, and on any other
            // exception it is the unchanged local document.
            this.entityServicesModel.EntityModel.EntityInfo.ServiceInfos.Remove(servInfo);
            ContextBase context = (Document.Context) as ContextBase;
            // The as-cast assumes Document.Context is a ContextBase; its DateModified is copied
            // onto the document before it is sent.
            this.Document.DateModified = context.DateModified;
            service = (Document.Service as IServiceInfoServices);

            try
            {
                // Application name, entity name and the stored name identify the service on the
                // server, and the returned document replaces the local one.
                Document = service.UpdateServiceInfo(
                    entityServicesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityServicesModel.EntityModel.EntityInfo.Name,
                    name,
                    Document);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException)
            {
                // After a synchronization conflict the server copy is reloaded so the model shows
                // server state, then the exception is rethrown to the caller. The naming and
                // license conflicts below do the same.
                Document = service.GetServiceInfo(
                    entityServicesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityServicesModel.EntityModel.EntityInfo.Name,
                    name);
                throw;
            }
            catch (NamingConflictException)
            {
                Document = service.GetServiceInfo(
                    entityServicesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityServicesModel.EntityModel.EntityInfo.Name,
                    name);
                throw;
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.LicenseException)
            {
                Document = service.GetServiceInfo(
                    entityServicesModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    entityServicesModel.EntityModel.EntityInfo.Name,
                    name);
                throw;
            }
            finally
            {
                entityServicesModel.EntityModel.EntityInfo.ServiceInfos.Add(Document);
            }
        }

        internal void DeleteEntityServiceInfo()
        {
            Delete(null);
        }
        /// <summary>
        /// The server delete runs only when a collaboration service exists; with none, nothing
        /// changes locally either.
        /// </summary>
        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            CanDelete(true);

            ICollaborationService service = this.EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
            if (service != null)
            {
                service.ServiceInfoServices.DeleteServiceInfo(
                    this.EntityModel.ApplicationModel.ApplicationInfo.Name,
                    this.EntityModel.EntityInfo.Name,
                    name);

                LANSANIA.Server.Definition.Models.ServiceInfo servInfo;

                // The local entry is removed only after the server delete returned, so a failed
                // server call leaves the collection intact.
                servInfo = this.EntityModel.EntityInfo.ServiceInfos[this.Document.Name];

                this.EntityModel.EntityInfo.ServiceInfos.Remove(servInfo);
            }
        }

        internal LANSANIA.Server.Definition.Models.ServiceInfo Document
        {
            get
            {
                // Returns null if the base document is not a ServiceInfo.
                return (base.Document as LANSANIA.Server.Definition.Models.ServiceInfo);
            }
            set
            {
                base.Document = value;
            }
        }
        internal LANSANIA.Server.Definition.Services.IServiceInfoServices Service
        {
            get
            {
                return base.Service as IServiceInfoServices;
            }
        }

        public EntityModel EntityModel
        {
            get
            {
                return this.entityServicesModel.EntityModel;
            }
        }

        public LANSANIA.Server.Definition.Models.ServiceInfo ServiceInfo
        {
            get
            {
                return this.Document;
            }
        }

        #region private vars
        private EntityServicesModel entityServicesModel;
        private string name;
        #endregion

        public override void Export(string exportZipFileName)
        {
            // Bundles the service's export function with the application, entity and service names
            // and the target zip path for the base Export.
            Export(new Providers.ExportOperationParameters(Service.ExportService, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, Name, exportZipFileName));
        }
    }
}
