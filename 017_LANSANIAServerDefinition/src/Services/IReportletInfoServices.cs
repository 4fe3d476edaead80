/*
 * Declares reportlet management under an application and an entity, and inherits the logging
 * overloads of IInfoServices. Unlike journals, queries and services, reportlets have no
 * association overloads here, so every call takes exactly the application and entity names before
 * any reportlet name. Info calls return ReportletInfo or ReportletInfos, and GetReportletInstance
 * returns a ReportletBase.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration;
    
    public interface IReportletInfoServices : IInfoServices
    {
        ReportletInfo AddReportletInfo(string applicationName, string entityName, ReportletInfo newReportletInfo);
        ReportletInfo UpdateReportletInfo(string applicationName, string entityName, string name, ReportletInfo updatedReportletInfo);
        ReportletInfo ReloadReportletInfo(string applicationName, string entityName, string name);
        ReportletInfos ReloadReportletInfos(string applicationName, string entityName);
        ReportletInfo RenameReportletInfo(string applicationName, string entityName, string name, string newName);
        /// <summary>
        /// Delete returns the ReportletInfos collection type, not a single ReportletInfo.
        /// </summary>
        ReportletInfos DeleteReportletInfo(string applicationName, string entityName, string name);
        ReportletInfo GetReportletInfo(string applicationName, string entityName, string name);
        ReportletInfos GetReportletInfos(string applicationName, string entityName);
        ReportletInfo UnloadReportletInfo(string applicationName, string entityName, string name);
        ReportletInfos UnloadReportletInfos(string applicationName, string entityName);

        /// <summary>
        /// The instance type ReportletBase is separate from the descriptive ReportletInfo returned
        /// by the other calls.
        /// </summary>
        ReportletBase GetReportletInstance(string applicationName, string entityName, string name);

        void ImportReportlets(string applicationName, string entityName, string importFileName, NameValueCollection topLevelRenames);
        /// <summary>
        /// The out array topLevelNames must be assigned by the implementation on every normal
        /// return, even when it returns false.
        /// </summary>
        bool ValidateImportFile(string applicationName, string entityName, string importFileName, out string[] topLevelNames);

        /// <summary>
        /// There are two exports: every reportlet of the entity into one file, or one named
        /// reportlet.
        /// </summary>
        void ExportReportlets(string applicationName, string entityName, string exportFileName);
        void ExportReportlet(string applicationName, string entityName, string name, string exportFileName);
    }
}
