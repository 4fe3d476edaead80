/*
 * Manages the collaboration's set of reports: it reloads them from the server, lists their
 * categories, creates new reports and runs import, export and import-file checks. Every read goes
 * through CollaborationModel.CollaborationInfo.ReportInfos, so replacing that collection in Update
 * or Refresh changes what ReportInfos and Infos return. New reports are stored on the server
 * first, and the returned info is then inserted locally in DisplayName order. Import, export and
 * validation each wrap a report-service method in a parameter object and pass it to the base-class
 * operation.
 */
using System.Collections;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC;
using LANSANIA.Branding;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class ReportsModel : BaseCollaborationDocumentModelCollection
    {
        public ReportsModel(LogManager logManager, CollaborationModel collaborationModel, ReportInfos reportInfos) : base(logManager, reportInfos, collaborationModel)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Both importing and exporting the report set require an admin user.
            ImportProtectionLevel = ProtectionLevel.AdminUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        public ReportInfos ReportInfos
        {
            get { return CollaborationModel.CollaborationInfo.ReportInfos; }
        }

        internal new IReportInfoServices Service
        {
            get { return base.Service as IReportInfoServices; }
        }

        public void Update()
        {
            // Asks the service to reload and replaces the whole local collection. A socket failure
            // becomes a ConnectionException, so callers see one connection error type.
            try
            {
                CollaborationModel.CollaborationInfo.ReportInfos = CollaborationModel.CollaborationService.ReportInfoServices.ReloadReportInfos();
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
                // Unlike Update, this fetches the current list with GetReportInfos rather than
                // ReloadReportInfos; socket errors are translated the same way.
                CollaborationModel.CollaborationInfo.ReportInfos = CollaborationModel.CollaborationService.ReportInfoServices.GetReportInfos();
            }
            catch (System.Net.Sockets.SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }

        /// <summary>
        /// Collects the distinct, non-empty categories with each name as both key and value,
        /// ordered by SortedList's default comparer. For categories "Sales", null, "", "Sales" and
        /// "Audit", the result is Audit then Sales.
        /// </summary>
        public SortedList CategoryNames()
        {
            SortedList sortedList = new SortedList();
            foreach (ReportInfo reportInfo in ReportInfos)
            {
                // The ContainsKey check is needed because SortedList.Add throws on a duplicate
                // key.
                if (reportInfo.Category != null && reportInfo.Category.Length > 0 && !sortedList.ContainsKey(reportInfo.Category))
                    sortedList.Add(reportInfo.Category, reportInfo.Category);
            }

            return sortedList;
        }

        public override DocumentCollectionBase Infos
        {
            get { return CollaborationModel.CollaborationInfo.ReportInfos; }
        }

        protected override DocumentCollectionBase CreateInfos()
        {
            return new ReportInfos();
        }

        protected override DocumentBase CreateChildInfo()
        {
            return new ReportInfo();
        }

        protected override DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            DocumentBase result = CollaborationModel.CollaborationService.ReportInfoServices.AddReportInfo(documentBase as ReportInfo);
            return result;
        }

        public ReportModel AddReport(string displayName, string description,
            string applicationName, string entityName, string categoryName)
        {
            // The internal name comes from the display name, first through FilterIdentifier and
            // then through CreateCaption, which is given the existing ReportInfos and the text
            // "Report".
            string name = LANSANIA.MMC.SnapIn.Configuration.Misc.CommonHelpers.FilterIdentifier(displayName);
            name = LANSANIA.MMC.SnapIn.Configuration.Misc.CommonHelpers.CreateCaption(ReportInfos, "Report", name);

            ReportInfo info = new ReportInfo();
            info.Name = name;
            info.DisplayName = displayName;
            info.Description = description;
            info.Category = categoryName;
            info.Configuration = "";
            info.ComponentName = "Report";
            info.AssemblyName = "LANSANIA.Server.Extension.dll";
            info.AssemblyType = AssemblyType.Server.ToString();
            info.EnvironmentApplicationName = applicationName;
            info.EnvironmentEntityName = entityName;

            // The server copy replaces the local one, so the model and the list hold what the
            // service returned.
            info = CollaborationModel.CollaborationService.ReportInfoServices.AddReportInfo(info);
            ReportModel reportModel = new ReportModel(LogManager, CollaborationModel, this, info);
            // This is the same collection the ReportInfos property returns, kept sorted by
            // DisplayName.
            CollaborationModel.ReportsModel.ReportInfos.AddSorted(info, "DisplayName");
            return reportModel;
        }

        public override void Export(string exportZipFileName)
        {
            Export(new Providers.MultiExportOperationParameters(Service.ExportReports, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            Import(new Providers.ImportOperationParameters(Service.ImportReports, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, importFileName);
            // The base operation fills the parameters, and afterwards the display names and the
            // boolean result are read back from them.
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            return (bool) parameters.ReturnValue;
        }
    }
}
