using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration.Runtime.Context;


namespace LANSANIA.Adapter.Integration.Runtime
{
    /// <summary>
    /// Abstract base class for SyncLogStore components
    /// </summary>
    public abstract class SyncLogStoreBase : ComponentBase
	{
		/// <summary>
		/// Creates a new sync log store.
		/// </summary>
		/// <param name="syncLogName">The sync log name to initialize. Any sync log name can be supplied even if one is supplied;
		/// however, if the sync log name exists, then an exception is thrown.</param>
		public abstract ISyncLogStoreConnection Initialize(string syncLogName);		

		/// <summary>
		/// Gets an existing connection.
		/// </summary>
		/// <param name="syncLogName">The sync log name to check.</param>
		/// <returns>Returns a reference to an object that implements ISyncLogStoreConnection. Returns null if the
		/// sync log store does not exist.</returns>
		public abstract ISyncLogStoreConnection GetConnection(string syncLogName);

		/// <summary>
		/// Renames an existing sync log store.
		/// </summary>
		/// <param name="oldSyncLogName">The old name of the sync log store</param>
		/// <param name="newSyncLogName">The new name of the sync log store</param>
		public abstract void Rename(string oldSyncLogName, string newSyncLogName);

		/// <summary>
		/// Removes an existing sync log store.
		/// </summary>
		/// <param name="syncLogName">The name of the sync log store to remove.</param>
		/// <remarks>If the sync log name does not exist, then the request is simply ignored.</remarks>
		public abstract void Remove(string syncLogName);

		/// <summary>
		/// Retrieves the CRC of a specific ID
		/// </summary>
		/// <param name="connection">The connection to use (usually the return of Initialize)</param>
		/// <param name="ID">The ID</param>
		/// <returns>The CRC of the item</returns>
		public abstract AisLong GetCRC(ISyncLogStoreConnection connection, string ID);

		/// <summary>
		/// Sets the CRC of a specific ID
		/// </summary>
		/// <param name="connection">The connection to use (usually the return of Initialize)</param>
		/// <param name="ID">The ID</param>
		/// <param name="CRC">The CRC</param>
		/// <param name="since">The time/version when the given CRC is valid from</param>
		public abstract void SetCRC(ISyncLogStoreConnection connection, string ID, long CRC, AisDateTime since);
		
		protected SyncLogStoreBase(CollaborationBase collaborationBase) : base(collaborationBase) {}

		/// <summary>
		///	The context object of this service
		/// </summary>
		public new ISyncLogStoreContext Context
		{
			get
			{
				if (base.Context == null)
				{
					return null;
				}
				else
				{
					return base.Context as ISyncLogStoreContext;
				}
				
			}
		}

		/// <summary>
		///	The collaboration class where this sync log store is referenced
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				if (base.Parent == null)
				{
					return null;
				}
				else
				{
					return base.Parent as CollaborationBase;
				}
			}
		}
	}
}
