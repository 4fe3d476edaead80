/*
 * Declares management of top-level reports, each addressed by name alone, and inherits the logging
 * overloads of IInfoServices. Info calls return ReportInfo or ReportInfos, GetReportInstance
 * returns a ReportBase, and reports are imported and exported through files. ValidateImportFile
 * reports the top-level names through an out array.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration;

    public interface IReportInfoServices
        : IInfoServices
    {
        ReportInfo AddReportInfo(ReportInfo newReportInfo);
        ReportInfo UpdateReportInfo(string name, ReportInfo updatedReportInfo);
        ReportInfo ReloadReportInfo(string name);
        ReportInfos ReloadReportInfos();
        ReportInfo RenameReportInfo(string name, string newName);
        /// <summary>
        /// Delete returns ReportInfos, not a single ReportInfo.
        /// </summary>
        ReportInfos DeleteReportInfo(string name);
        ReportInfo GetReportInfo(string name);
        ReportInfos GetReportInfos();
        ReportInfo UnloadReportInfo(string name);
        ReportInfos UnloadReportInfos();

        ReportBase GetReportInstance(string name);

        void ImportReports(string importFileName, NameValueCollection topLevelRenames);
        bool ValidateImportFile(string importFileName, out string[] topLevelNames);

        void ExportReports(string exportFileName);
        void ExportReport(string name, string exportFileName);
    }
}
