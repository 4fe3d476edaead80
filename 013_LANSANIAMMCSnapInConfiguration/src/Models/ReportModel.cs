/*
 * Snap-in model for one report definition, with the ReportInfo held as the base document.
 * UpdateReportInfo and DeleteReportInfo hand off to the inherited Update and Delete, and the
 * overrides below do the work. An update takes the entry out of the reports list, sends the edited
 * info to the server and puts the resulting document back. If a conflict or licence error is
 * raised, the server copy is reloaded first. A delete calls the server and then removes the local
 * entry.
 */
using LANSANIA.MMC.Library;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using Resources=LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	public class ReportModel: BaseCollaborationDocumentModel
	{
        ReportsModel reportsModel;
        /// <summary>
        /// Captured at construction, so server calls use the name the report had when this model
        /// was built, not whatever Document.Name holds after editing.
        /// </summary>
        string name;

		public ReportModel(LogManager logManager, CollaborationModel collaborationModel, ReportsModel reportsModel, ReportInfo reportInfo)  : base(logManager, reportInfo, collaborationModel)
		{
            this.reportsModel = reportsModel;
            name = reportInfo.Name;
            Initialize();
		}

        private void Initialize()
        {
            // Deleting and exporting require the admin level, while updating needs only the
            // application-user level.
            DeleteProtectionLevel = ProtectionLevel.AdminUser;
            UpdateProtectionLevel = ProtectionLevel.ApplicationUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }
        #region Helpers
        internal ReportInfo Document 
        { 
            get
            {
                // The `as` cast returns null if the base document is not a ReportInfo.
                return base.Document as ReportInfo;
            }
            set
            {
                base.Document = value;
            }
        }

        internal IReportInfoServices Service
        {
            get
            {
                return base.Service as IReportInfoServices;
            }
        }
 
        public ReportInfo ReportInfo
        {
            get
            {
                return Document;
            }

        }

        public ReportsModel ReportsModel
        {
            get
            {
                return reportsModel;
            }
        }
        #endregion

        #region Update
        internal void UpdateReportInfo()
        {
            // Passes no operation parameters, and UpdateImp does not read them.
            Update(null);
        }

        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // The permission check runs before the list entry is removed, so if it throws, the
            // list is left untouched.
            CanUpdate(true);
            ReportInfo oldReportInfo;
            IReportInfoServices service = null;

            //Remove the old report info, so that the navigator is refreshed.
            oldReportInfo = this.CollaborationModel.ReportsModel.ReportInfos[Document.Name];
            this.CollaborationModel.ReportsModel.ReportInfos.Remove(oldReportInfo);

            //Set date modified here because the context is changed
            ContextBase context = Document.Context as ContextBase;
            // The server receives the modification time taken from the document's context object.
            Document.DateModified = context.DateModified;
            //Try to update report
            service = ReportInfo.Service as IReportInfoServices;
            try
            {
                try
                {
                    // The server's returned copy replaces the local document, so the list gets the
                    // saved version.
                    Document = service.UpdateReportInfo(name, Document);
                }
                catch (SynchronizationConflictException)
                {
                    // For each of these three exception types, the server copy is reloaded so the
                    // list shows server state rather than the rejected edit, and then the original
                    // exception is rethrown. Any other exception keeps the edited local document.
                    Document = service.GetReportInfo(name);
                    throw;
                }
                catch (NamingConflictException)
                {
                    Document = service.GetReportInfo(name);
                    throw;
                }
                catch (LicenseException)
                {
                    Document = service.GetReportInfo(name);
                    throw;
                }
            }
            finally
            {
                // The document is re-added on every path, even when the reload itself throws, so
                // the entry removed above always comes back in some form.
                this.CollaborationModel.ReportsModel.ReportInfos.Add(Document);
            }
        }
        #endregion
        #region Delete
        internal void DeleteReportInfo()
        {
            Delete(null);
        }
        
        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            CanDelete(true);
            ICollaborationService service = this.CollaborationModel.CollaborationService;

            if (service != null)
            {
                // The server delete runs first, and the local entry is removed only if it returns.
                // If CollaborationService is null, nothing is deleted at all.
                service.ReportInfoServices.DeleteReportInfo(name);
                ReportInfo oldReportInfo = this.CollaborationModel.CollaborationInfo.ReportInfos[Document.Name];
                this.CollaborationModel.CollaborationInfo.ReportInfos.Remove(oldReportInfo);
            }
        }
        #endregion

        public override void Export(string exportZipFileName)
        {
            // The export is driven by the service's ExportReport delegate, the base Name and the
            // target zip path.
            Export(new Providers.ExportOperationParameters(Service.ExportReport, Name, exportZipFileName));
        }
    }
}
