/*
 * Manages the collection of schedule documents kept in
 * CollaborationModel.CollaborationInfo.ScheduleInfos. Update and Refresh each replace that whole
 * collection with one from the schedule service, turning socket failures into ConnectionException.
 * AddNewSchedule builds a schedule with default settings, stores it on the server, then wraps and
 * inserts the server's copy locally in DisplayName order. Export, import and import validation
 * package a service method into an operation-parameters object that the base class runs.
 */
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Models;
using System.Resources;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class SchedulesModel : BaseCollaborationDocumentModelCollection
    {
        public SchedulesModel(LANSANIA.Diagnostics.Logging.LogManager logManager, ScheduleInfos scheduleInfos, CollaborationModel collaborationModel)
            : base(logManager, scheduleInfos, collaborationModel)
        {
            Initialize();
        }

        /// <summary>
        /// Both importing and exporting schedules require the AdminUser level.
        /// </summary>
        private void Initialize()
        {
            this.ImportProtectionLevel = MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.AdminUser;
            this.ExportProtectionLevel = MMC.SnapIn.Configuration.Models.Helpers.ProtectionLevel.AdminUser;

        }

        public LANSANIA.Server.Definition.Models.ScheduleInfos ScheduleInfos
        {
            get { return CollaborationModel.CollaborationInfo.ScheduleInfos; }
        }

        internal new LANSANIA.Server.Definition.Services.IScheduleInfoServices Service
        {
            get { return base.Service as LANSANIA.Server.Definition.Services.IScheduleInfoServices; }
        }

        /// <summary>
        /// Replaces the local collection with the result of ReloadScheduleInfos, while Refresh uses
        /// GetScheduleInfos. Only socket failures are translated, and any other exception
        /// propagates unchanged.
        /// </summary>
        public void Update()
        {
            try
            {
                CollaborationModel.CollaborationInfo.ScheduleInfos = CollaborationModel.CollaborationService.ScheduleInfoServices.ReloadScheduleInfos();
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new Exceptions.ConnectionException("AIS Server not available");
            }
        }

        public override void Refresh()
        {
            try
            {
                CollaborationModel.CollaborationInfo.ScheduleInfos = CollaborationModel.CollaborationService.ScheduleInfoServices.GetScheduleInfos();
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new Exceptions.ConnectionException("AIS Server not available");
            }
        }

        #region IModelCollaborationDocumentCollection Members

        /// <summary>
        /// Returns the live collection on CollaborationInfo, so the base class sees each
        /// replacement made by Update or Refresh.
        /// </summary>
        public override DocumentCollectionBase Infos
        {
            get { return CollaborationModel.CollaborationInfo.ScheduleInfos; }
        }

        /// <summary>
        /// Factories the base collection class uses for an empty collection and for a new schedule
        /// document.
        /// </summary>
        protected override DocumentCollectionBase CreateInfos()
        {
            return new ScheduleInfos();
        }

        protected override LANSANIA.Server.Definition.Models.DocumentBase CreateChildInfo()
        {
            return new ScheduleInfo();
        }

        /// <summary>
        /// Returns the document the server hands back, not the one passed in.
        /// </summary>
        protected override LANSANIA.Server.Definition.Models.DocumentBase AddChildInfoService(LANSANIA.Server.Definition.Models.DocumentBase documentBase)
        {
            LANSANIA.Server.Definition.Models.DocumentBase documentBaseResult = CollaborationModel.CollaborationService.ScheduleInfoServices.AddScheduleInfo((ScheduleInfo)documentBase);

            return documentBaseResult;
        }

        #endregion
        public ScheduleModel AddNewSchedule(string displayName, string description, System.Collections.ArrayList processes)
        {
            string newCaption = displayName;

            // The identifier Name comes from the display name passed through FilterIdentifier and
            // then CreateCaption, which also receives the existing schedules. DisplayName keeps
            // the text as entered.
            newCaption = CommonHelpers.FilterIdentifier(newCaption);
            newCaption = CommonHelpers.CreateCaption(
                this.ScheduleInfos, "Schedule", newCaption);

            #region Create ScheduleInfo
            ScheduleInfo scheduleInfo = new ScheduleInfo();
            scheduleInfo.Name = newCaption;
            scheduleInfo.DisplayName = displayName;
            scheduleInfo.Description = description;
            scheduleInfo.Configuration = string.Empty;
            // New schedules run on all seven days with daily recurrence, but start disabled.
            scheduleInfo.RunOnMonday = true;
            scheduleInfo.RunOnTuesday = true;
            scheduleInfo.RunOnWednesday = true;
            scheduleInfo.RunOnThursday = true;
            scheduleInfo.RunOnFriday = true;
            scheduleInfo.RunOnSaturday = true;
            scheduleInfo.RunOnSunday = true;
            scheduleInfo.ComponentName = "Schedule";
            scheduleInfo.AssemblyName = "LANSANIA.Server.Extension.dll";
            scheduleInfo.AssemblyType = LANSANIA.Server.Definition.Services.AssemblyType.Dotnet.ToString();
            scheduleInfo.Enabled = false;
            scheduleInfo.Recurrence = (int)LANSANIA.Server.Definition.RecurrenceType.Daily;
            // Each element of processes must be a string, or ToArray throws InvalidCastException.
            // An empty list gives an empty array.
            scheduleInfo.Processes =  (string[])processes.ToArray(typeof(string));

            // The server's returned info replaces the local one, so both the model and the
            // collection hold the server's copy. If the call throws, nothing is added locally.
            scheduleInfo =
                CollaborationModel.CollaborationService.ScheduleInfoServices.AddScheduleInfo(scheduleInfo);
            ScheduleModel scheduleModel =
                new ScheduleModel(this.LogManager, CollaborationModel, this, scheduleInfo);
            // Inserts at the DisplayName sort position instead of appending.
            this.CollaborationModel.CollaborationInfo.ScheduleInfos.AddSorted(scheduleInfo, "DisplayName");
            #endregion
            return scheduleModel;

        }

        public override void Export(string exportZipFileName)
        {
            Export(new Providers.MultiExportOperationParameters(Service.ExportSchedules, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            Import(new Providers.ImportOperationParameters(Service.ImportSchedules, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, importFileName);
            // The base call fills TopLevelDisplayNames and ReturnValue on the parameters object,
            // and both are read back afterwards.
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            return (bool) parameters.ReturnValue;
        }
    }
}
