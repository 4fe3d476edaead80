/*
 * Declares management of top-level sync logs, each addressed by name alone, and inherits the
 * logging overloads of IInfoServices. Info calls return SyncLogInfo or SyncLogInfos. Unlike
 * processes, sync logs have no import or export calls here.
 */
namespace LANSANIA.Server.Definition.Services
{
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration.Runtime;

    public interface ISyncLogInfoServices
        : IInfoServices
    {
        SyncLogInfo AddSyncLogInfo(SyncLogInfo newSyncLogInfo);
        SyncLogInfo UpdateSyncLogInfo(string name, SyncLogInfo updatedSyncLogInfo);
        SyncLogInfo ReloadSyncLogInfo(string name);
        SyncLogInfos ReloadSyncLogInfos();
        SyncLogInfo RenameSyncLogInfo(string name, string newName);
        /// <summary>
        /// Delete returns SyncLogInfos, not a single SyncLogInfo.
        /// </summary>
        SyncLogInfos DeleteSyncLogInfo(string name);
        SyncLogInfo GetSyncLogInfo(string name);
        SyncLogInfos GetSyncLogInfos();
        SyncLogInfo UnloadSyncLogInfo(string name);
        SyncLogInfos UnloadSyncLogInfos();

        /// <summary>
        /// Returns the SyncLogBase instance type rather than the info type.
        /// </summary>
        SyncLogBase GetSyncLogInstance(string name);
    }
}
