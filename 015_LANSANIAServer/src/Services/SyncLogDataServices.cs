using System;
using System.Data;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Services.Common;

namespace LANSANIA.Server.Services
{
  /// <summary>
  /// This class provides access to the underlying SyncLog of a Transformation.
  /// </summary>
  public class SyncLogDataServices : ServicesBase, ISyncLogDataServices
  {
    private Core.CoreCollaborationServer coreCollaborationServer;

    #region Constructor

    /// <summary>
    /// The server reference is kept for later lookups of sync log and store information.
    /// </summary>
    public SyncLogDataServices(Core.CoreCollaborationServer coreCollaborationServer)
    {
      this.coreCollaborationServer = coreCollaborationServer;
    }

    #endregion

    #region ISyncLogDataServices Members

    /// <summary>
    ///Returns an ISyncLogDataProvider which is linkable to a collaboration SyncLog defined by it's name.
    /// </summary>
    /// <param name="syncLogName">name of data provider sync log.</param>
    ISyncLogDataProvider ISyncLogDataServices.GetSyncLogDataProvider(string syncLogName)
    {
      // An empty name is rejected with the same ArgumentNullException as a null one.
      if (string.IsNullOrEmpty(syncLogName))
      {
        throw new ArgumentNullException("syncLogName");
      }

      // The transformation URL comes from data set on the current AppDomain under "URL"; if none
      // was set the provider receives null.
      string transformationUrl = (string)AppDomain.CurrentDomain.GetData("URL");

      SyncLogInfo info = coreCollaborationServer.SyncLogInfoServices.GetSyncLogInfo(syncLogName);

      string storeName = info.SyncLogStoreName;

      // A sync log without a configured store uses the store named "Default".
      if (string.IsNullOrEmpty(storeName))
      {
        storeName = "Default";
      }

      return new SyncLogDataProvider(transformationUrl, storeName, syncLogName);
    }

    /// <summary>
    ///Clears the 'destination' SyncLog of a transformation and then copies the SyncLogdata of the 'source' SyncLog into it.
    /// </summary>
    /// <param name="sourceSyncLogDataProvider">Source SyncLogDataProvider.</param>
    /// <param name="destinationSyncLogName">Name of the SyncLog to copy the data to.</param>
    void ISyncLogDataServices.RetrieveSyncLogData(ISyncLogDataProvider sourceSyncLogDataProvider, string destinationSyncLogName)
    {
      // Only the destination's store matters here; the source is read through its own provider.
      SyncLogInfo info = coreCollaborationServer.SyncLogInfoServices.GetSyncLogInfo(destinationSyncLogName);
      string storeName = info.SyncLogStoreName;
      if (string.IsNullOrEmpty(storeName))
      {
        storeName = "Default";
      }

      // The same "Default" fallback as in GetSyncLogDataProvider keeps both methods resolving a
      // sync log to the same store.
      Adapter.Integration.Runtime.SyncLogStoreBase syncLogStore = ((ISyncLogStoreInfoServices)coreCollaborationServer.SyncLogStoreInfoServices).GetSyncLogStoreInstance(storeName);

      if (syncLogStore == null)
      {
        throw new ApplicationException("Destination data store '"+ storeName + "' not found.");
      }

      // Not every store type can receive bulk data; only stores implementing
      // ISyncLogStoreDataProvider are accepted.
      ISyncLogStoreDataProvider syncLogStoreDataProvider = syncLogStore as ISyncLogStoreDataProvider;
      if (syncLogStoreDataProvider == null)
      {
        throw new ApplicationException("SyncLogStore '" + storeName + "' is no data provider.");
      }

      // The whole source table is loaded in one call before anything is written to the
      // destination.
      DataTable syncLogData = sourceSyncLogDataProvider.GetSyncLogData();

      // The store itself decides how existing destination rows are treated; this method only hands
      // over the table.
      syncLogStoreDataProvider.SetSyncLogData(destinationSyncLogName, syncLogData);
    }

    #endregion
  }
}
