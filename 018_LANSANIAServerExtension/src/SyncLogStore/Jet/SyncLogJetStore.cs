/*
 * Keeps a table of record IDs with their CRC and timestamp for each named sync log, in a SQLite
 * file reached through the ODBC SQLite3 driver. A SyncLogConfiguration table maps each name to a
 * numeric ID, and each ID to a table named SyncLog<ID>. Every name-level entry point first calls
 * the private Initialize. It builds the connection string from the configured path and file name,
 * copies an embedded template file if none exists, ensures the configuration table, and returns a
 * fresh connection that the caller disposes. GetCRC and SetCRC instead borrow a single cached
 * connection through GetConnection and ReleaseConnection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Reflection;
using System.IO;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.UI;

namespace LANSANIA.Server.Extension.SyncLogStore.Jet
{
    /// <summary>
    /// Stores per-record CRC and timestamp in a SQLite database file (through ODBC) under the extension path, one
    /// table per sync log plus a SyncLogConfiguration index table.
    /// </summary>
    [Component("SyncLogJetStore")]
    public class SyncLogJetStore : SyncLogStoreBase, LANSANIA.Server.Definition.Services.ISyncLogStoreDataProvider, IConfiguration
    {
        /// <summary>
        /// Constructs an instance of this SyncLogJetStore.
        /// </summary>
        public SyncLogJetStore(CollaborationBase collaborationBase) : base(collaborationBase)
        {
            syncLogJetStoreConfig = new SyncLogJetStoreConfig();

            // The path starts as the extension path, and the file name is whatever the config
            // object holds.
            syncLogJetStoreConfig.Path = this.Parent.Context.ExtensionPath;
            
            // The connection is opened and disposed at once, which creates the database file and
            // the configuration table at construction.
            using (Initialize()) { }
        }

        #region Overrides

        /// <summary>
        /// Performs releasing of unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // Only the cached connection is closed here, and close errors are ignored. Connections
            // currently borrowed through GetConnection are not in the field.
            if (currentOleDbConnection != null)
            {
                if (currentOleDbConnection.State != ConnectionState.Closed)
                {
                    try
                    {
                        currentOleDbConnection.Close();
                    }
                    catch { };
                }
            }
        }

        public override ISyncLogStoreConnection Initialize(string syncLogName)
        {
            #region Check Parameters

            if (syncLogName == null)
                throw (new ArgumentNullException("syncLogName", "You must provide a synclog name!"));

            #endregion

			// Lookup and creation share one transaction, so a failure inside CreateSyncLog also
			// rolls back its configuration row.
			using( OdbcConnection oleDbConnection = Initialize() )
			{
				OdbcTransaction	oleDbTransaction = null;
				SyncLogConnection	syncLogConnection;

				oleDbTransaction = oleDbConnection.BeginTransaction();

				try
				{
					syncLogConnection = GetSyncLog(oleDbConnection, oleDbTransaction, syncLogName);
					if (syncLogConnection == null)
					{
						syncLogConnection = CreateSyncLog(oleDbConnection, oleDbTransaction, syncLogName);
					}

					oleDbTransaction.Commit();
				}
				catch (Exception e)
				{
					// If the rollback fails too, the thrown exception includes the rollback
					// message and keeps the original failure as the inner exception. The other
					// name-level methods follow the same pattern.
					try
					{
						oleDbTransaction.Rollback();
					}
					catch (OdbcException e1)
					{
						throw (new ApplicationException("Failed to initialize SyncLogJetStore for SyncLog (" + syncLogName + "). Even " +
							"the rollback failed with the message " + e1.Message + ".", e));
					}

					throw (new ApplicationException("Failed to initialize SyncLog JetStore for SyncLog (" + syncLogName + ").", e));
				}

				return (syncLogConnection);
			};
		}

        public override ISyncLogStoreConnection GetConnection(string syncLogName)
        {
            #region Check Parameters

			if (syncLogName == null)
                throw (new ArgumentNullException("syncLogName", "You must provide a syncLog name!"));

            #endregion

			// Unlike Initialize(string), this never creates the log, so an unknown name yields
			// null.
			using( OdbcConnection oleDbConnection = Initialize() )
			{
				OdbcTransaction	oleDbTransaction = null;
				SyncLogConnection	syncLogConnection;

				oleDbTransaction = oleDbConnection.BeginTransaction();

				try
				{
					syncLogConnection = GetSyncLog(oleDbConnection, oleDbTransaction, syncLogName);
					oleDbTransaction.Commit();
				}
				catch (Exception e)
				{
					try
					{
						oleDbTransaction.Rollback();
					}
					catch (OdbcException e1)
					{
						throw (new ApplicationException("Failed to get SyncLogConnection for SyncLogJetStore for synclog (" + syncLogName + "). Even " +
							"the rollback failed with the message " + e1.Message + ".", e));
					}

					throw (new ApplicationException("Failed to get SyncLogConnection for SynclogJetStore for synclog (" + syncLogName + ").", e));
				}

				return (syncLogConnection);
			}
        }

        public override void Rename(string oldSyncLogName, string newSyncLogName)
        {
            #region Check Parameters

            if (oldSyncLogName == null)
                throw (new ArgumentNullException("oldSyncLogName", "You must provide a valid synclog name!"));

            if (newSyncLogName == null)
                throw (new ArgumentNullException("newSyncLogName", "You must provide a valid synclog name!"));

            #endregion

			using( OdbcConnection oleDbConnection = Initialize() )
			{
				OdbcTransaction	oleDbTransaction = null;

				oleDbTransaction = oleDbConnection.BeginTransaction();

				try
				{
					// An unknown old name changes nothing but still commits. Only the name column
					// changes, and because the data table name comes from the ID, the rows stay in
					// place.
					SyncLogConnection syncLogConnection = GetSyncLog(oleDbConnection, oleDbTransaction, oldSyncLogName);
					if (syncLogConnection != null)
					{
						// When the configuration table was created by CreateSyncLogConfiguration,
						// its unique name index rejects a new name already in use. That ends in a
						// rollback and an ApplicationException.
						string query = "UPDATE [SyncLogConfiguration] SET [SyncLogName] = ? " +
							"WHERE [ID] = ?";

						using( OdbcCommand oleDbCommand = new OdbcCommand(query, oleDbConnection) )
						{
							oleDbCommand.Transaction = oleDbTransaction;
							oleDbCommand.CommandType = CommandType.Text;

							// ODBC binds ? markers by position, so parameters must be added in the
							// order their markers appear. The names serve only to look them up in
							// the collection.
							oleDbCommand.Parameters.Add(new OdbcParameter("SyncLogName", OdbcType.VarChar, 80));
							oleDbCommand.Parameters["SyncLogName"].Value = newSyncLogName;

							oleDbCommand.Parameters.Add(new OdbcParameter("ID", OdbcType.Int));
							oleDbCommand.Parameters["ID"].Value = syncLogConnection.ID;

							oleDbCommand.ExecuteNonQuery();
						}
					}

					oleDbTransaction.Commit();
				}
				catch (Exception e)
				{
					try
					{
						oleDbTransaction.Rollback();
					}
					catch (OdbcException e1)
					{
						throw (new ApplicationException("Failed to rename SyncLogJetStore for syncLog (" + oldSyncLogName + "). Even " +
							"the rollback failed with the message  " + e1.Message + ".", e));
					}

					throw (new ApplicationException("Failed to rename SyncLogJetStore for syncLog (" + oldSyncLogName + ").", e));
				}
			}
        }

        public override void Remove(string syncLogName)
        {
            #region Check Parameters

            if (syncLogName == null)
                throw (new ArgumentNullException("syncLogName", "You must provide a synclog name!"));

            #endregion

			using( OdbcConnection oleDbConnection = Initialize() )
			{
				OdbcTransaction	oleDbTransaction = null;

				oleDbTransaction = oleDbConnection.BeginTransaction();

				try
				{
					SyncLogConnection syncLogConnection = GetSyncLog(oleDbConnection, oleDbTransaction, syncLogName);
					if (syncLogConnection != null)
					{
						// The data table is dropped and the configuration row is then deleted by
						// name, both inside the transaction. An unknown name does nothing.
						string tableName = syncLogConnection.TableName;

						// The table name comes from the stored ID, so an ID of 4 gives "DROP TABLE
						// SyncLog4;".
						string query = "DROP TABLE " + tableName + ";";

						using( OdbcCommand oleDbCommand = new OdbcCommand(query, oleDbConnection) )
						{

							oleDbCommand.Transaction = oleDbTransaction;
							oleDbCommand.CommandType = CommandType.Text;

							oleDbCommand.ExecuteNonQuery();

							// The reused command keeps its transaction, and the parameter added
							// next is the only one, matching the single marker.
							oleDbCommand.CommandText = "DELETE FROM SyncLogConfiguration WHERE [SyncLogName] = ?;";

							oleDbCommand.Parameters.Add(new OdbcParameter("SyncLogName", OdbcType.VarChar, 80));
							oleDbCommand.Parameters["SyncLogName"].Value = syncLogName;

							oleDbCommand.ExecuteNonQuery();
						}
					}

					oleDbTransaction.Commit();
				}
				catch (Exception e)
				{
					try
					{
						oleDbTransaction.Rollback();
					}
					catch (OdbcException e1)
					{
						throw (new ApplicationException("Failed to remove SyncLogJetStore for syncLog (" + syncLogName + "). Even " +
							"the rollback failed with the message  " + e1.Message + ".", e));
					}

					throw (new ApplicationException("Failed to remove SyncLogJetStore for syncLog (" + syncLogName + ").", e));
				}
			}
        }

        public override AisLong GetCRC(ISyncLogStoreConnection connection, string ID)
        {
            OdbcConnection		oleDbConnection = null;

            // A connection of any other type fails the cast and is rejected the same way as null.
            SyncLogConnection syncLogConnection = connection as SyncLogConnection;
            if (syncLogConnection == null)
            {
                throw (new ArgumentNullException("connection", "Connection is null or invalid"));
            }

            string tableName = syncLogConnection.TableName;

            try
            {
                // This borrows the cached connection and runs without a transaction. The finally
                // block hands the connection back even when the query throws.
                oleDbConnection = GetConnection();

                string query = "SELECT [CRC] FROM " + tableName + " WHERE [ID] = ?";

				using( OdbcCommand	oleDbCommand = new OdbcCommand( query, oleDbConnection ) )
				{
					oleDbCommand.CommandType = System.Data.CommandType.Text;
								
					oleDbCommand.Parameters.Add( new OdbcParameter( "ID", OdbcType.VarChar, 255 ) );
					oleDbCommand.Parameters[ "ID" ].Value = ID;

					object scalar = oleDbCommand.ExecuteScalar();

					return ((scalar != null) && (! DBNull.Value.Equals(scalar))) ? (AisLong)(long)Convert.ToDouble(scalar) : AisLong.Null;
				}
			}
            finally
            {
                if (oleDbConnection != null)
                    ReleaseConnection(oleDbConnection);
            }
        }

        public override void SetCRC(ISyncLogStoreConnection connection, string ID, long CRC, AisDateTime since)
        {
            OdbcConnection       oleDbConnection       = null;
            OdbcTransaction      oleDbTransaction      = null;

            SyncLogConnection syncLogConnection = connection as SyncLogConnection;
            if (syncLogConnection == null)
            {
                throw (new ArgumentNullException("connection", "Connection is null or invalid"));
            }

            string tableName = syncLogConnection.TableName;

            try
            {
                oleDbConnection = GetConnection();
                // The existence check and the write share one transaction, so the choice between
                // insert and update is committed together with the write.
                oleDbTransaction = oleDbConnection.BeginTransaction();

                try
                {
				    string query;

                    if (ExistsCRC(oleDbConnection, oleDbTransaction, tableName, ID))
                    {
                        #region Update CRC

                        query = "UPDATE " + tableName + " SET [CRC] = ?, [TS] = ? WHERE [ID] = ?";

						using( OdbcCommand	oleDbCommand = new OdbcCommand(query,oleDbConnection) )
						{
							oleDbCommand.CommandType = System.Data.CommandType.Text;
							oleDbCommand.Transaction = oleDbTransaction;

							// The parameter order CRC, TS, ID matches the markers. TS is set to
							// the current local time.
							oleDbCommand.Parameters.Add( new OdbcParameter( "CRC", OdbcType.VarChar, 255 ) );
							oleDbCommand.Parameters[ "CRC" ].Value = CRC;
					
							oleDbCommand.Parameters.Add( new OdbcParameter( "TS", OdbcType.VarChar, 255 ) );
							oleDbCommand.Parameters[ "TS" ].Value = DateTime.Now;

							oleDbCommand.Parameters.Add( new OdbcParameter( "ID", OdbcType.VarChar, 255 ) );
							oleDbCommand.Parameters[ "ID" ].Value = ID;

							oleDbCommand.ExecuteNonQuery();
						}
                        #endregion
                    }
                    else
                    {
                        #region Insert CRC

                        query = "INSERT INTO " + tableName + " ([ID], [CRC], [TS]) VALUES (?, ?, ?);";

                        using( OdbcCommand	oleDbCommand = new OdbcCommand( query, oleDbConnection) )
						{
							oleDbCommand.CommandType	= CommandType.Text;
							oleDbCommand.Transaction	= oleDbTransaction;

							// This order, ID, CRC, TS, matches the column list of the INSERT.
							oleDbCommand.Parameters.Add( new OdbcParameter( "ID", OdbcType.VarChar, 255 ) );
							oleDbCommand.Parameters[ "ID" ].Value = ID;

							oleDbCommand.Parameters.Add( new OdbcParameter( "CRC", OdbcType.VarChar, 255 ) );
							oleDbCommand.Parameters[ "CRC" ].Value = CRC;

							oleDbCommand.Parameters.Add( new OdbcParameter( "TS",OdbcType.VarChar, 255 ) );
							oleDbCommand.Parameters[ "TS" ].Value = DateTime.Now;

							oleDbCommand.ExecuteNonQuery();
						}

                        #endregion
                    }

                    oleDbTransaction.Commit();
                }
                catch            {
                    // Unlike the name-level methods, a failure here rethrows the original
                    // exception unwrapped, and a failing rollback is ignored.
                    try
                    {
                        oleDbTransaction.Rollback();
                    }
                    catch (OdbcException)
                    {
                    }

                    throw;
                }
            }
            finally
            {
                if (oleDbConnection != null)
                    ReleaseConnection(oleDbConnection);
            }
        }

        #endregion

		#region ISyncLogStoreDataProvider

        DataTable LANSANIA.Server.Definition.Services.ISyncLogStoreDataProvider.GetSyncLogData(string syncLogName)
        {
            using (OdbcConnection oleDbConnection = Initialize())
            {
                OdbcTransaction oleDbTransaction = null;

                oleDbTransaction = oleDbConnection.BeginTransaction();

                try
                {
                    SyncLogConnection syncLogConnection = GetSyncLog(oleDbConnection, oleDbTransaction, syncLogName);

                    // An unknown name returns an empty DataTable with no columns instead of
                    // throwing.
                    if (syncLogConnection == null)
                        return (new DataTable());

                    string tableName = syncLogConnection.TableName;
                    if ((tableName == null) || (tableName.Length == 0))
                        throw (new ApplicationException("Invalid sync log table name '" + tableName + "' in database"));

                    string query = "SELECT * FROM " + tableName + ";";

                    using (OdbcDataAdapter oleDbDataAdapter = new OdbcDataAdapter(query, oleDbConnection))
                    {

                        oleDbDataAdapter.SelectCommand.Transaction = oleDbTransaction;

                        DataTable dataTable = new DataTable();

                        // Fill reads every row along with the column schema, which is ID, CRC and
                        // TS for tables made by CreateSyncLog.
                        oleDbDataAdapter.Fill(dataTable);

                        oleDbTransaction.Commit();

                        return (dataTable);
                    }
                }
                catch (Exception e)
                {
                    try
                    {
                        oleDbTransaction.Rollback();
                    }
                    catch (OdbcException e1)
                    {
                        throw (new ApplicationException("GetSyncLogData for '" + syncLogName + "' failed. Even the rollback failed with " +
                            "the message " + e1.Message + ".", e));
                    }

                    throw (new ApplicationException("GetSyncLogData for '" + syncLogName + "' failed", e));
                }
            }
        }

        void LANSANIA.Server.Definition.Services.ISyncLogStoreDataProvider.SetSyncLogData(string syncLogName, DataTable syncLogDataTable)
        {
            using (OdbcConnection oleDbConnection = Initialize())
            {
                OdbcTransaction oleDbTransaction = null;

                oleDbTransaction = oleDbConnection.BeginTransaction();

                try
                {
                    // This replaces the whole log: it creates the log if missing, deletes every
                    // row, then inserts the given rows, all in one transaction. A failure
                    // therefore rolls back to the previous rows.
                    SyncLogConnection syncLogConnection = GetSyncLog(oleDbConnection, oleDbTransaction, syncLogName);
                    if (syncLogConnection == null )
                        syncLogConnection = CreateSyncLog(oleDbConnection, oleDbTransaction, syncLogName);                                        

                    string tableName = syncLogConnection.TableName;
                    if ((tableName == null) || (tableName.Length == 0))
                        throw (new ApplicationException("Invalid sync log table name '" + tableName + "' in database"));


                    string query = "DELETE FROM " + tableName + ";";

                    OdbcCommand oleDbCommand = new OdbcCommand(query, oleDbConnection);
                    oleDbCommand.Transaction = oleDbTransaction;
                    oleDbCommand.CommandType = CommandType.Text;
                    oleDbCommand.ExecuteNonQuery();

				    DataTable	dataTable = new DataTable();
				    query = "SELECT * FROM " + tableName + ";";

				    OdbcDataAdapter	oleDbDataAdapter     = new OdbcDataAdapter(query, oleDbConnection);
                    oleDbDataAdapter.SelectCommand.Transaction = oleDbTransaction;

                    // The command builder supplies the adapter with an INSERT derived from the
                    // SELECT, which Update then uses for the added rows.
                    OdbcCommandBuilder oleDbCommandBuilder    = new OdbcCommandBuilder(oleDbDataAdapter);

				    // Filling after the delete gives an empty table whose columns form the schema
				    // that incoming rows are copied into.
				    oleDbDataAdapter.Fill(dataTable);

                    foreach (DataRow row in syncLogDataTable.Rows)
                    {
                        DataRow addRow = dataTable.NewRow();
                        // Values are copied by position, so the source columns must be in the same
                        // order as the table's. An ItemArray longer than the column count throws.
                        addRow.ItemArray = row.ItemArray;
                        dataTable.Rows.Add(addRow); 
                    }

                    // Update sends an INSERT for each added row inside the transaction.
                    oleDbDataAdapter.Update(dataTable);

                    oleDbTransaction.Commit();
                }
                catch (Exception e)
                {
                    try
                    {
                        oleDbTransaction.Rollback();
                    }
                    catch (OdbcException e1)
                    {
                        throw (new ApplicationException("SetSyncLogData for '" + syncLogName + "' failed. Even the rollback failed with " +
                            "the message " + e1.Message + ".", e));
                    }

                    throw (new ApplicationException("SetSyncLogData for '" + syncLogName + "' failed", e));
                }
            }
        }

        #endregion

        #region IConfiguration

        /// <summary>
        /// The store's location settings, edited on SyncLogConfigPage.
        /// </summary>
        public object GetConfiguration()
        {
            // This returns the live object. Changes to its path or file name take effect the next
            // time the private Initialize runs.
            return syncLogJetStoreConfig;
        }

        public bool ValidateConfiguration(object configuration)
        {
            // Null and any other type give false.
            return configuration is SyncLogJetStoreConfig;
        }

        /// <summary>
        /// Takes the new location and makes sure the database there is ready.
        /// </summary>
        public void ApplyConfiguration(object configuration)
        {
            // The cast throws for a non-config type. Initialize then rebuilds the connection
            // string, prepares the file and the configuration table at the new location, and
            // closes the cached connection, so the next GetCRC or SetCRC opens the new file.
            syncLogJetStoreConfig = (SyncLogJetStoreConfig)configuration;
            using (Initialize()) { }
        }

        public PropertyPageDescription[] GetPropertyPageDescriptions()
        {
            // Returns a single page whose title is read from the Correlation resources.
            return new PropertyPageDescription[] { new PropertyPageDescription(LANSANIA.Server.Extension.Correlation.Resources.Res.GetString("SyncLogJetStore.PropertyPageTitle"), typeof(Configuration.SyncLogConfigPage)) };
        }

        #endregion

        #region Privates

        private bool ExistsCRC
            (
            OdbcConnection  oleDbConnection,
            OdbcTransaction oleDbTransaction,
            string           syncLogTableName,
            string           ID
            )
        {
            // The table name is concatenated into the SQL, and only the ID is bound as a
            // parameter.
            string query = "SELECT COUNT(*) FROM " + syncLogTableName + " WHERE [ID] = ?";

			using( OdbcCommand	oleDbCommand = new OdbcCommand( query, oleDbConnection ) )
			{
				oleDbCommand.CommandType = System.Data.CommandType.Text;
				oleDbCommand.Transaction = oleDbTransaction;

				oleDbCommand.Parameters.Add( new OdbcParameter( "ID", OdbcType.VarChar, 255 ) );
				oleDbCommand.Parameters[ "ID" ].Value = ID;

				// The driver may return COUNT(*) as a 64-bit integer, so it is converted.
				int count = Convert.ToInt32( oleDbCommand.ExecuteScalar( ) );

				return ( count > 0 );
			}
        }

        private OdbcConnection     GetConnection()
        {
            OdbcConnection   oleDbConnection;

            // Clearing the field hands the cached connection to exactly one caller. Any caller
            // that finds the slot empty or not open gets a newly opened connection.
            lock (this)
            {
                if (currentOleDbConnection == null || currentOleDbConnection.State != ConnectionState.Open)
                {
                    oleDbConnection = OpenConnection();
                }
                else
                {
                    oleDbConnection = currentOleDbConnection;
                }

                currentOleDbConnection = null;
            }

            return (oleDbConnection);
        }

        private void                ReleaseConnection(OdbcConnection oleDbConnection)
        {
            if (oleDbConnection != null)
            {
                lock (this)
                {
                    // A returned connection fills an empty or non-open slot. If an open connection
                    // already sits there, the returned one is closed, so at most one stays cached.
                    if (currentOleDbConnection == null || currentOleDbConnection.State != ConnectionState.Open)
                    {
                        currentOleDbConnection = oleDbConnection;
                    }
                    else
                    {
                        try
                        {
                            oleDbConnection.Close();
                        }
                        catch { };
                    }
                }
            }
        }

        private void                CloseAllPooledConnections()
        {
            lock (this)
            {
                // Runs after the connection string is rebuilt, so the next GetConnection opens a
                // connection to the current file.
                if (currentOleDbConnection != null && currentOleDbConnection.State == ConnectionState.Open)
                {
                    currentOleDbConnection.Close();
                }
                   
                currentOleDbConnection = null;
            }
        }

        private OdbcConnection     Initialize()
        {
            OdbcConnection oleDbConnection;

            string           pathFileName       = System.IO.Path.Combine(syncLogJetStoreConfig.Path, syncLogJetStoreConfig.FileName);
            // For example, a Path of C:\ext and a FileName of sync.db give
            // Database=C:\ext\sync.db. The Timeout setting is passed to the driver inside the
            // string.
            connectionString = "DRIVER=SQLite3;Database=" + pathFileName + ";Timeout=10000";

            // The order matters: the file must exist before the connection opens, and the
            // configuration table must exist before any query runs. The caller owns and disposes
            // the returned connection.
            CreateDatabaseFile(pathFileName);

            oleDbConnection = OpenConnection();

            CreateSyncLogConfiguration(oleDbConnection);

            CloseAllPooledConnections();

            return (oleDbConnection);
        }

        private OdbcConnection     OpenConnection()
        {
            OdbcConnection   oleDbConnection = new OdbcConnection(connectionString);

            oleDbConnection.Open();
           
            return (oleDbConnection);
        }

        private void                CreateDatabaseFile(string pathFileName)
        {
            FileInfo fileInfo = new FileInfo(pathFileName);
            // An existing file is never overwritten. Otherwise the embedded template's bytes are
            // copied into a new file, and if the resource is missing, nothing is written here.
            if (!fileInfo.Exists)
            {
                using (Stream streamReader = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                        "LANSANIA.Server.Extension.SyncLogStore.Jet.Resource.SyncLog.mdb"))
                {
                    if (streamReader != null)
                    {
                        Byte[] byteData = new Byte[streamReader.Length];

                        using (BinaryReader binaryReader = new BinaryReader(streamReader))
                        {
                            binaryReader.Read(byteData, 0, byteData.Length);

                            using (FileStream fileStream = new FileStream(pathFileName, FileMode.CreateNew))
                            {
                                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
                                {
                                    binaryWriter.Write(byteData, 0, byteData.Length);
                                    binaryWriter.Flush();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void                CreateSyncLogConfiguration(OdbcConnection oleDbConnection)
        {
            OdbcTransaction oleDbTransaction = oleDbConnection.BeginTransaction();
			OdbcCommand	oleDbCommand = oleDbConnection.CreateCommand( );
			string commandText;

			using( oleDbCommand )
			{
				oleDbCommand.Transaction = oleDbTransaction;

				try
				{
					// This probe fails when the table is missing, and the catch then creates the
					// table inside the same transaction.
					commandText = "SELECT [ID] FROM SyncLogConfiguration LIMIT 1;";

					oleDbCommand.CommandText = commandText;
					oleDbCommand.CommandType = CommandType.Text;

					oleDbCommand.ExecuteNonQuery();

					oleDbTransaction.Commit();
				}
				catch   
				{
					try
					{
						commandText = "CREATE TABLE [SyncLogConfiguration] ";
						// INTEGER PRIMARY KEY makes ID the SQLite row ID, which is the value
						// last_insert_rowid returns in CreateSyncLog.
						commandText += "([ID]					INTEGER PRIMARY KEY, ";

						commandText += " [SyncLogName]			text (255) NOT NULL, ";
						commandText += " [DateCreated]			datetime NOT NULL);";

						oleDbCommand.CommandText = commandText;
						oleDbCommand.CommandType = CommandType.Text;

						oleDbCommand.ExecuteNonQuery();

						commandText = "CREATE UNIQUE INDEX PK_SyncLogConfiguration ON [SyncLogConfiguration] ";
						commandText += "([ID]);";

						oleDbCommand.CommandText = commandText;
						oleDbCommand.CommandType = CommandType.Text;

						oleDbCommand.ExecuteNonQuery();

						commandText = "CREATE UNIQUE INDEX IDX_SyncLogConfiguration_SyncLogName ON [SyncLogConfiguration] ";
						commandText += "([SyncLogName]);";

						oleDbCommand.CommandText = commandText;
						oleDbCommand.CommandType = CommandType.Text;

						oleDbCommand.ExecuteNonQuery();

						oleDbTransaction.Commit();
					}
					catch (Exception ex)
					{
						try
						{
							oleDbTransaction.Rollback();
						}
						catch (OdbcException e1)
						{
							// The connection string in this message includes the database file
							// path.
							throw (new ApplicationException("Failed to initialize instance of SyncLogJetStore for Connection (" + connectionString + "). Even " +
								"the rollback failed with the message " + e1.Message + ".", ex));
						}

						throw (new ApplicationException("Failed to initialise instance of SyncLogJetStore for Connection (" + connectionString + ").", ex));
					}
				}
			}
        }

        private SyncLogConnection   GetSyncLog(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction, string syncLogName)
        {
            SyncLogConnection syncLogConnection = null;
			OdbcCommand	oleDbCommand = oleDbConnection.CreateCommand( );

			using( oleDbCommand )
			{
				oleDbCommand.Transaction = oleDbTransaction;

				string		commandText = "SELECT [ID] ";
				commandText += "FROM  [SyncLogConfiguration] ";
				commandText += "WHERE [SyncLogName] = ?;";

				oleDbCommand.CommandText = commandText;
				oleDbCommand.CommandType = CommandType.Text;

				oleDbCommand.Parameters.Add(new OdbcParameter("SyncLogName", OdbcType.VarChar, 80));
				// A null name is bound as SQL NULL, which matches no row because = NULL is never
				// true, so the method returns null.
				oleDbCommand.Parameters["SyncLogName"].Value = (syncLogName != null) ? syncLogName : (object)DBNull.Value;

				OdbcDataReader	oleDbDataReader;
				using (oleDbDataReader = oleDbCommand.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult))
				{
					if (oleDbDataReader.Read())
					{
						string		tableName;

						// An ID of 7 names the table SyncLog7, the same scheme CreateSyncLog uses.
						tableName = "SyncLog" + Convert.ToString(oleDbDataReader["ID"], CultureInfo.InvariantCulture);

						// The unboxing cast requires the driver to return ID as a 32-bit integer.
						syncLogConnection = new SyncLogConnection((int)oleDbDataReader["ID"], syncLogName, tableName);
					}

					return syncLogConnection;
				}
			}
        }

        #endregion

        #region Privates (SyncLog)

        private SyncLogConnection   CreateSyncLog(OdbcConnection oleDbConnection, OdbcTransaction oleDbTransaction, string syncLogName)
        {
            int			syncLogId;
            string		syncLogTableName, commandText;
			OdbcCommand	oleDbCommand = oleDbConnection.CreateCommand( );

			using( oleDbCommand )
			{
				// The configuration row, the data table and its index are all created on the
				// caller's transaction, so the caller's commit or rollback covers all three.
				oleDbCommand.Transaction = oleDbTransaction;

				commandText = "INSERT INTO [SyncLogConfiguration] ";
				commandText += "([SyncLogName], ";
				commandText += " [DateCreated]) ";
				commandText += "VALUES (?, ?);";

				oleDbCommand.CommandText = commandText;
				oleDbCommand.CommandType = CommandType.Text;

				oleDbCommand.Parameters.Add(new OdbcParameter("SyncLogName", OdbcType.VarChar, 80));
				oleDbCommand.Parameters.Add(new OdbcParameter("DateCreated", OdbcType.DateTime));

				oleDbCommand.Parameters["SyncLogName"].Value = syncLogName;
				oleDbCommand.Parameters["DateCreated"].Value = DateTime.Now;

				oleDbCommand.ExecuteNonQuery();

				oleDbCommand.Parameters.Clear();

				// last_insert_rowid() is per connection, so it must run on the same connection
				// straight after the insert. It returns the new ID once per row in the table, and
				// ExecuteScalar takes the first.
				commandText = "SELECT last_insert_rowid() FROM [SyncLogConfiguration];";

				oleDbCommand.CommandText = commandText;
				oleDbCommand.CommandType = CommandType.Text;

				syncLogId = Convert.ToInt32(oleDbCommand.ExecuteScalar());

				#region Create SyncLog table

				// An ID of 3 gives the table SyncLog3 with the unique index PK_SyncLog3 on ID.
				// That index keeps one row per record ID, which SetCRC's insert-or-update relies
				// on.
				syncLogTableName = "SyncLog" + syncLogId.ToString(CultureInfo.InvariantCulture);

				commandText = "CREATE TABLE " + syncLogTableName + " ";
				commandText += "([ID] text (255), ";

				commandText += " [CRC] text (255) NULL, ";
				commandText += " [TS] date NULL);";

				oleDbCommand.CommandText = commandText;
				oleDbCommand.CommandType = CommandType.Text;

				oleDbCommand.ExecuteNonQuery();

				commandText = "CREATE UNIQUE INDEX PK_" + syncLogTableName + " ON " + syncLogTableName + " ([ID]);";

				oleDbCommand.CommandText = commandText;
				oleDbCommand.CommandType = CommandType.Text;

				oleDbCommand.ExecuteNonQuery();

				#endregion

				return (new SyncLogConnection(syncLogId, syncLogName, syncLogTableName));
            }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Its Path and FileName locate the database file, and it can be replaced through
        /// ApplyConfiguration.
        /// </summary>
        private SyncLogJetStoreConfig   syncLogJetStoreConfig;

        /// <summary>
        /// Set by the private Initialize, which must run before OpenConnection uses this field.
        /// </summary>
        private string                  connectionString;
        /// <summary>
        /// The single cached open connection lent to GetCRC and SetCRC. It is null while borrowed
        /// or after a reconfiguration.
        /// </summary>
        private OdbcConnection         currentOleDbConnection;

        #endregion
    }
}
