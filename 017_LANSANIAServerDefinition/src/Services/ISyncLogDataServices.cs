/*
 * Declares access to a data provider by sync log name, and a retrieval that takes a source
 * provider and a destination sync log name.
 */
namespace LANSANIA.Server.Definition.Services
{
    public interface ISyncLogDataServices
    {
        ISyncLogDataProvider GetSyncLogDataProvider(string syncLogName);
        void RetrieveSyncLogData(ISyncLogDataProvider sourceSyncLogDataProvider, string destinationSyncLogName);
    }
}
