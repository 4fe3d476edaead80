/*
 * Sync log data for one named log is fetched as a DataTable. Each call obtains a remoting proxy
 * for the collaboration service at the stored URL, resolves the named sync log store, requires it
 * to implement ISyncLogStoreDataProvider and asks it for the log's table. The constructor requires
 * all three names to be non-empty, and any failure along the chain throws instead of returning
 * null.
 */
#region Using Directives

using System;

using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;

#endregion Using Directives

namespace LANSANIA.Server.Services
{
	#region SyncLogDataProvider
	[Serializable()]
	public class SyncLogDataProvider : ISyncLogDataProvider
	{
		#region Private Fields
		/// <summary>
		/// Set only in the constructor and never changed afterwards.
		/// </summary>
		private string collaborationServerUrl;
		private string syncLogStoreName;
		private string syncLogName;
		#endregion

		#region Constructors
		public SyncLogDataProvider(string collaborationServerUrl, string syncLogStoreName, string syncLogName)
		{
			// Empty strings are rejected too, but they are reported with ArgumentNullException
			// just as null is.
			if (string.IsNullOrEmpty(collaborationServerUrl))
			{
				throw new ArgumentNullException("collaborationServerUrl");
			}
			if (string.IsNullOrEmpty(syncLogStoreName))
			{
				throw new ArgumentNullException("syncLogStoreName");
			}
			if (string.IsNullOrEmpty(syncLogName))
			{
				throw new ArgumentNullException("syncLogName");
			}

			this.collaborationServerUrl = collaborationServerUrl;
			this.syncLogStoreName = syncLogStoreName;
			this.syncLogName = syncLogName;
		}
		#endregion Constructors

		#region ISyncLogDataProvider Members

		public System.Data.DataTable GetSyncLogData()
		{
			// Activator.GetObject only builds a proxy, so an unreachable server usually shows up
			// at the first remote call below rather than here.
			ICollaborationService collaborationService = Activator.GetObject(typeof(ICollaborationService),
																			 collaborationServerUrl) as ICollaborationService;
			if (collaborationService == null)
			{
				throw new ApplicationException("Problem getting CollaborationService from URL: " + collaborationServerUrl);
			}

			SyncLogStoreBase syncLogStore = collaborationService.SyncLogStoreInfoServices.GetSyncLogStoreInstance(syncLogStoreName);
			if (syncLogStore == null)
			{
				throw new ApplicationException("Problem getting SyncLogStore '" + syncLogStoreName + "'.");
			}

			// A store that does not implement the data-provider interface cannot supply tables, so
			// it is reported as an error.
			ISyncLogStoreDataProvider syncLogStoreDataProvider = syncLogStore as ISyncLogStoreDataProvider;
			if (syncLogStoreDataProvider == null)
			{
				throw new ApplicationException("SyncLogStore '" + syncLogStoreName + "'is no data provider.");
			}

			System.Data.DataTable resultDataTable = syncLogStoreDataProvider.GetSyncLogData(syncLogName);
			// Treating a null table as an error means callers never receive null.
			if (resultDataTable == null)
			{
				throw new ApplicationException("Problem getting SyncLog data for syncLog '" + syncLogName + "'.");
			}
			return resultDataTable;
		}

		#endregion
	}
	#endregion
}
