/*
 * Declares management of top-level sync log stores, each addressed by name alone, and inherits the
 * logging overloads of IInfoServices. Info calls return SyncLogStoreInfo or SyncLogStoreInfos, and
 * there is an instance getter but no import or export.
 */
namespace LANSANIA.Server.Definition.Services
{
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Adapter.Integration.Runtime;

    public interface ISyncLogStoreInfoServices
        : IInfoServices
    {
        SyncLogStoreInfo AddSyncLogStoreInfo(SyncLogStoreInfo newSyncLogStoreInfo);
        SyncLogStoreInfo UpdateSyncLogStoreInfo(string name, SyncLogStoreInfo updatedSyncLogStoreInfo);
        SyncLogStoreInfo ReloadSyncLogStoreInfo(string name);
        SyncLogStoreInfos ReloadSyncLogStoreInfos();
        SyncLogStoreInfo RenameSyncLogStoreInfo(string name, string newName);
        /// <summary>
        /// Delete returns the SyncLogStoreInfos collection, not a single SyncLogStoreInfo.
        /// </summary>
        SyncLogStoreInfos DeleteSyncLogStoreInfo(string name);
        SyncLogStoreInfo GetSyncLogStoreInfo(string name);
        SyncLogStoreInfos GetSyncLogStoreInfos();
        SyncLogStoreInfo UnloadSyncLogStoreInfo(string name);
        SyncLogStoreInfos UnloadSyncLogStoreInfos();

        /// <summary>
        /// Returns a SyncLogStoreBase instance, separate from the info types the other calls
        /// return.
        /// </summary>
        SyncLogStoreBase GetSyncLogStoreInstance(string name);
    }
}
