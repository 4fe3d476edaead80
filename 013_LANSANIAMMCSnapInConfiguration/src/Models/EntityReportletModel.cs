/*
 * Keeps one entity reportlet in step with the server's reportlet service and with the local
 * reportlet list of the parent entity model, which owns that list. Update and delete pass through
 * the inherited Update and Delete with null parameters into the overrides here. Each override
 * checks the protection level first, then calls the service by application name, entity name and
 * the reportlet name captured at construction. Only after that is the local collection changed.
 * Export hands the service's export method and the same naming path to a parameter object for the
 * base Export.
 */
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC;
using LANSANIA.Branding;
using LANSANIA.Diagnostics;
using SynchronizationConflictException = LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException;
using NamingConflictException = LANSANIA.Server.Definition.Services.Exceptions.NamingConflictException;
using LicenseException = LANSANIA.Server.Definition.Services.Exceptions.LicenseException;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class EntityReportletModel : BaseCollaborationDocumentModel
    {
        /// <summary>
        /// Parent collection model; every path to the entity, the application and the shared
        /// reportlet list goes through it.
        /// </summary>
        private EntityReportletsModel entityReportletsModel;
        private bool reportletExposed;
        /// <summary>
        /// Name captured from the ReportletInfo at construction and used to address the reportlet
        /// on the server, even if Document.Name is later changed.
        /// </summary>
        private string name;

        public EntityReportletModel(LogManager logManager, CollaborationModel collaborationModel, EntityReportletsModel entityReportletsModel, ReportletInfo reportletInfo) : base(logManager, reportletInfo, collaborationModel)
        {
            this.entityReportletsModel = entityReportletsModel;
            name = reportletInfo.Name;
            Initialize();
        }

        private void Initialize()
        {
            // Delete and export need an admin user, while update needs only an application user.
            DeleteProtectionLevel = ProtectionLevel.AdminUser;
            UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        internal void UpdateEntityReportletInfo()
        {
            Update(null);
        }

        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // Runs the update-permission check before the local list or the server is touched.
            CanUpdate(true);

            // The entry is looked up by the document's current name and taken out of the list, so
            // the finally block can put back whatever Document ends up holding.
            ReportletInfo reportletInfo = entityReportletsModel.EntityModel.EntityInfo.ReportletInfos[Document.Name];
            entityReportletsModel.EntityModel.EntityInfo.ReportletInfos.Remove(reportletInfo);

            ContextBase context = Document.Context as ContextBase;
            // Copies the context's modification time onto the document before it is sent to the
            // service.
            Document.DateModified = context.DateModified;

            IReportletInfoServices iReportletInfoServices = ReportletInfo.Service as IReportletInfoServices;

            try
            {
                Document = iReportletInfoServices.UpdateReportletInfo(entityReportletsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, entityReportletsModel.EntityModel.EntityInfo.Name, name, Document);
            }
            catch (SynchronizationConflictException)
            {
                // On a conflict, the stored server copy replaces the local edits before the
                // exception is rethrown, so the list is restored with server data.
                Document = iReportletInfoServices.GetReportletInfo(entityReportletsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, entityReportletsModel.EntityModel.EntityInfo.Name, name);
                throw;
            }
            catch (NamingConflictException)
            {
                Document = iReportletInfoServices.GetReportletInfo(entityReportletsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, entityReportletsModel.EntityModel.EntityInfo.Name, name);
                throw;
            }
            catch (LicenseException)
            {
                Document = iReportletInfoServices.GetReportletInfo(entityReportletsModel.EntityModel.ApplicationModel.ApplicationInfo.Name, entityReportletsModel.EntityModel.EntityInfo.Name, name);
                throw;
            }
            finally
            {
                // Runs on success and on every failure. The list gets back the server result, the
                // reloaded copy or the unchanged local document, inserted in DisplayName order.
                entityReportletsModel.EntityModel.EntityInfo.ReportletInfos.AddSorted(Document, "DisplayName");
            }
        }

        internal void DeleteReportletInfo()
        {
            Delete(null);
        }

        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            // Delete-permission check; it comes before any server call.
            CanDelete(true);

            ICollaborationService iCollaborationService = EntityModel.ApplicationModel.CollaborationModel.CollaborationService;
            // With no collaboration service, nothing is deleted on the server or locally.
            if (iCollaborationService != null)
            {
                // The server delete comes first, so if it throws, the local list still holds the
                // entry.
                iCollaborationService.ReportletInfoServices.DeleteReportletInfo(EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, name);

                ReportletInfo reportletInfo = EntityModel.EntityInfo.ReportletInfos[Document.Name];

                EntityModel.EntityInfo.ReportletInfos.Remove(reportletInfo);
            }
        }

        /// <summary>
        /// Narrows the base document to ReportletInfo; yields null if the base holds another type.
        /// </summary>
        internal new ReportletInfo Document
        {
            get { return base.Document as ReportletInfo; }
            set { base.Document = value; }
        }

        internal new IReportletInfoServices Service
        {
            get { return base.Service as IReportletInfoServices; }
        }

        public EntityModel EntityModel
        {
            get { return entityReportletsModel.EntityModel; }
        }

        public ReportletInfo ReportletInfo
        {
            get { return Document; }
        }

        public bool ReportletExposed
        {
            get { return reportletExposed; }
            set { reportletExposed = value; }
        }

        public override void Export(string exportZipFileName)
        {
            // The export parameters carry the service's ExportReportlet method plus application,
            // entity and reportlet names for the base Export to run.
            Export(new Providers.ExportOperationParameters(Service.ExportReportlet, EntityModel.ApplicationModel.ApplicationInfo.Name, EntityModel.EntityInfo.Name, Name, exportZipFileName));
        }
    }
}
