/*
 * Declares two sources of DataTable data: one bound to a single sync log, which only reads, and
 * one that reads or writes the table of a named sync log.
 */
namespace LANSANIA.Server.Definition.Services
{
    using System.Data;

    public interface ISyncLogDataProvider
    {
        DataTable GetSyncLogData();
    }

    public interface ISyncLogStoreDataProvider
    {
        DataTable GetSyncLogData(string syncLogName);
        void SetSyncLogData(string syncLogName, DataTable dataTable);
    }
}
