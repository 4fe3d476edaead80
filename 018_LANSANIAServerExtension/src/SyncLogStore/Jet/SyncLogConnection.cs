using LANSANIA.Adapter.Integration.Runtime;


namespace LANSANIA.Server.Extension.SyncLogStore.Jet
{
    /// <summary>
    /// Immutable handle naming one sync log: its configuration row ID, its name and its data table,
    /// which is always "SyncLog" followed by the ID.
    /// </summary>
    internal class SyncLogConnection : ISyncLogStoreConnection
    {
        private int id;
        private string syncLogName;
        private string tableName;

        /// <summary>
        /// Constructs an instance for this SyncLogConnection.
        /// </summary>
        internal SyncLogConnection(int id, string syncLogName, string tableName)
        {
            this.id = id;
            this.syncLogName = syncLogName;
            // The table name is later concatenated straight into SQL text, so it must only come
            // from the ID-based naming in the store.
            this.tableName = tableName;
        }

        #region Internals

        /// <summary>
        /// Gets the ID for this SyncLogConnection.
        /// </summary>
        /// <value>
        /// The <see cref="ID"/> value.
        /// </value>
        internal int ID
        {
            get            {                return (id);            }        }

        /// <summary>
        /// Gets the SyncLogName for this SyncLogConnection.
        /// </summary>
        /// <value>
        /// The <see cref="SyncLogName"/> value.
        /// </value>
        internal string SyncLogName
        {
            get{                return (syncLogName);            }        }

        /// <summary>
        /// Gets the TableName for this SyncLogConnection.
        /// </summary>
        /// <value>
        /// The <see cref="TableName"/> value.
        /// </value>
        internal string TableName
        {
            get            {                return (tableName);            }        }

        #endregion
    }
}
