/*
 * Snap-in model for one schedule definition, with the ScheduleInfo held as the base document.
 * Update, delete and export follow the same pattern as the report model. The update also reloads
 * the server copy when a configuration error is raised. BreakSchedule uses the same remove, call
 * server and re-add sequence as the update. For any failure in that call, it reloads the server
 * copy and rethrows.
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
	public class ScheduleModel: BaseCollaborationDocumentModel
	{
        SchedulesModel schedulesModel;
        /// <summary>
        /// Captured at construction, so every server call addresses the schedule by its original
        /// name, even if the document's Name changes.
        /// </summary>
        string name;

		public ScheduleModel(LogManager logManager, CollaborationModel collaborationModel, SchedulesModel schedulesModel, ScheduleInfo scheduleInfo)  : base(logManager, scheduleInfo, collaborationModel)
		{
            this.schedulesModel = schedulesModel;
            name = scheduleInfo.Name;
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
        internal ScheduleInfo Document 
        { 
            get
            {
                return base.Document as ScheduleInfo;
            }
            set
            {
                base.Document = value;
            }
        }

        internal IScheduleInfoServices Service
        {
            get
            {
                return base.Service as IScheduleInfoServices;
            }
        }
 
        public ScheduleInfo ScheduleInfo
        {
            get
            {
                return Document;
            }

        }
        #endregion

        #region Update
        internal void UpdateScheduleInfo()
        {
            // Passes no operation parameters, and UpdateImp does not read them.
            Update(null);
        }

        protected override void UpdateImp(BaseOperationParameters operationParameters)
        {
            // The permission check comes before the list entry is removed, so if it throws, the
            // list stays intact.
            CanUpdate(true);
            ScheduleInfo oldScheduleInfo;
            IScheduleInfoServices service = null;

            //Remove the old schedule info, so that the navigator is refreshed.
            oldScheduleInfo = this.CollaborationModel.SchedulesModel.ScheduleInfos[Document.Name];
            this.CollaborationModel.SchedulesModel.ScheduleInfos.Remove(oldScheduleInfo);

            //Set date modified here because the context is changed
            ContextBase context = Document.Context as ContextBase;
            Document.DateModified = context.DateModified;
            //Try to update schedule
            service = ScheduleInfo.Service as IScheduleInfoServices;
            try
            {
                try
                {
                    // The returned server copy becomes the document that is re-added below.
                    Document = service.UpdateScheduleInfo(name, Document);
                }
                catch (SynchronizationConflictException)
                {
                    // For each caught type, the local edit is discarded in favour of the server
                    // state, and then the exception is rethrown. Uncaught types keep the edited
                    // document.
                    Document = service.GetScheduleInfo(name);
                    throw;
                }
                catch (NamingConflictException)
                {
                    Document = service.GetScheduleInfo(name);
                    throw;
                }
                catch (LicenseException)
                {
                    Document = service.GetScheduleInfo(name);
                    throw;
                }
                catch (ConfigurationException)
                {
                    Document = service.GetScheduleInfo(name);
                    throw;
                }
            }
            finally
            {
                // Runs after success, after a reload and rethrow, or after any other exception, so
                // the list always gets the current Document back.
                this.CollaborationModel.SchedulesModel.ScheduleInfos.Add(Document);
            }
        }
        #endregion
        #region Delete
        internal void DeleteScheduleInfo()
        {
            Delete(null);
        }
        
        protected override void DeleteImp(BaseOperationParameters operationParameters)
        {
            CanDelete(true);
            ICollaborationService service = this.CollaborationModel.CollaborationService;
     
            if (service != null)
            {
                // The server delete comes first. If it throws, the local collaboration info keeps
                // the schedule.
                service.ScheduleInfoServices.DeleteScheduleInfo(name);
                ScheduleInfo oldScheduleInfo = this.CollaborationModel.CollaborationInfo.ScheduleInfos[Document.Name];
                this.CollaborationModel.CollaborationInfo.ScheduleInfos.Remove(oldScheduleInfo);
            }
        }
        #endregion
        #region Schedule Collaboration

        /// <summary>
        /// Unlike UpdateImp, this does not call CanUpdate, and it does not copy the context's
        /// modification date.
        /// </summary>
        internal void BreakSchedule()
        {
            //Remove the old schedule info, so that the navigator is refreshed.
            ScheduleInfo oldScheduleInfo = this.CollaborationModel.SchedulesModel.ScheduleInfos[Document.Name];
            this.CollaborationModel.SchedulesModel.ScheduleInfos.Remove(oldScheduleInfo);


            IScheduleInfoServices scheduleInfoService = ScheduleInfo.Service as IScheduleInfoServices;
            try
            {
                try
                {
                    Document = scheduleInfoService.BreakScheduleInfo(name);
                }
                catch
                {
                    Document = scheduleInfoService.GetScheduleInfo(name);
                    throw;
                }
            }
            finally
            {
                // Re-adds the broken, reloaded or unchanged document, restoring the entry removed
                // at the start.
                this.CollaborationModel.SchedulesModel.ScheduleInfos.Add(Document);
            }
        }
        #endregion

        public override void Export(string exportZipFileName)
        {
            Export(new Providers.ExportOperationParameters(Service.ExportSchedule, Name, exportZipFileName));
        }
    }
}
