/*
 * Declares management of top-level schedules, each addressed by name alone, and inherits the
 * logging overloads of IInfoServices. Besides the usual info calls and import and export through
 * files, it adds calls to execute and to break a named schedule.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Collections.Specialized;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;

    public interface IScheduleInfoServices
        : IInfoServices
    {
        ScheduleInfo AddScheduleInfo(ScheduleInfo newScheduleInfo);
        ScheduleInfo UpdateScheduleInfo(string name, ScheduleInfo updatedScheduleInfo);
        ScheduleInfo ReloadScheduleInfo(string name);
        ScheduleInfos ReloadScheduleInfos();
        ScheduleInfo RenameScheduleInfo(string name, string newName);
        /// <summary>
        /// Delete returns ScheduleInfos, not a single ScheduleInfo.
        /// </summary>
        ScheduleInfos DeleteScheduleInfo(string name);
        ScheduleInfo GetScheduleInfo(string name);
        ScheduleInfos GetScheduleInfos();
        ScheduleInfo UnloadScheduleInfo(string name);
        ScheduleInfos UnloadScheduleInfos();

        /// <summary>
        /// ExecuteScheduleInfo returns nothing, while BreakScheduleInfo returns the ScheduleInfo.
        /// Unlike processes, schedules have no instance getter here.
        /// </summary>
        void ExecuteScheduleInfo(string name);
        ScheduleInfo BreakScheduleInfo(string name);

        void ImportSchedules(string importFileName, NameValueCollection topLevelRenames);
        bool ValidateImportFile(string importFileName, out string[] topLevelNames);

        void ExportSchedules(string exportFileName);
        void ExportSchedule(string name, string exportFileName);
    }
}
