/*
 * Wraps the AccountReference table for an ODBC data source, as a data set derived from
 * AccountAssociationSchema that carries nine prepared commands. The parameterless constructor
 * creates the commands and fills in their SQL and parameters. A connection must then be supplied,
 * either through the second constructor or the OdbcConnection setter, which hands it to every
 * command. DataAdapterUpdate pushes pending rows through a caller-supplied adapter. Its RowUpdated
 * handler copies each newly inserted row's database key back into that row.
 */
namespace FrontOffice.Adapter.Entities.Account.Association
{
	using System;
	using System.Data;
	using System.Data.Odbc;

	/// <summary>
	/// This class holds the prepared commands for the AccountReference table. Each command has its
	/// text and parameters fixed in the constructor and its connection set through OdbcConnection.
	/// </summary>
	public class AccountAssociationDataSet : AccountAssociationSchema
	{
		#region Private variable
		/// <summary>
		/// Holds the connection last given to the OdbcConnection setter. Only the setter writes it,
		/// and no getter reads it back.
		/// </summary>
		private OdbcConnection	oleDbConnection;
		
		#endregion

		#region Public constructor
		/// <summary>
		/// Leaves every command without a connection. Commands built this way cannot run until the
		/// OdbcConnection setter is called.
		/// </summary>
		public AccountAssociationDataSet()
		{

			//
			// i set command object that used in AccountAssociation table.
			//
			this.oleDbSelectAllAccountReferenceIDs = new OdbcCommand();
			// Creating all nine commands must happen before InitializeParameter, which sets text
			// on each of them and would otherwise dereference null fields.
			this.oleDbInsertAccountReference = new OdbcCommand();
			this.oleDbUpdateAccountReference = new OdbcCommand();
			this.oleDbDeleteAccountReference = new OdbcCommand();
			this.oleDbDeleteAccountReferenceFromAccountID = new OdbcCommand();
			this.oleDbSelectSingleAccountReference = new OdbcCommand();
			this.oleDbSelectAccountAssociationsForReference = new OdbcCommand();
			this.oleDbSelectSingleAccountReferenceByAccountID = new OdbcCommand();
			this.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice = new OdbcCommand();

			//
			// init global variable of parameter
			//
			this.InitializeParameter();
		}

		#endregion

		#region Public constructor
		/// <summary>
		/// Chains to the parameterless constructor first, so the commands already exist when the
		/// setter assigns the connection to them.
		/// </summary>
		public AccountAssociationDataSet(OdbcConnection oleDbConnection) : this()
		{
			this.OdbcConnection = oleDbConnection;
		}

		#endregion

		#region DataAdapter Help
		/// <summary>
		/// The adapter's own insert, update and delete commands decide what SQL runs. This method
		/// only supplies the rows of tableName from this data set and the key write-back.
		/// </summary>
		public void DataAdapterUpdate(OdbcDataAdapter dataAdapter, string tableName)
		{
			// Subscribes before Update so that RowUpdated for every row reaches onRowUpdated. The
			// handler is not removed afterwards.
			dataAdapter.RowUpdated	+= new OdbcRowUpdatedEventHandler(this.onRowUpdated);
			try 
			{
				// Passes this instance as the DataSet. Only rows of tableName whose state is
				// Added, Modified or Deleted are sent.
				dataAdapter.Update(this, tableName);
			} 
			catch (Exception ex) 
			{
				throw ex;
			}
		}

		private void onRowUpdated(object sender, OdbcRowUpdatedEventArgs args)
		{
			// Only AccountReference rows get the new key written back. Other rows, and every
			// non-insert statement, pass through untouched.
			AccountAssociationSchema.AccountReferenceRow acctRow = args.Row as AccountAssociationSchema.AccountReferenceRow;
			// Rows of any other type are skipped. This means a failed cast never throws here.
			if (acctRow != null)
			{
				// last_insert_rowid() is read on the same connection that ran the insert. It is read inside
				// RowUpdated, before the adapter sends the next row, so it returns this row's new
				// key.
				OdbcCommand identityCmd = new OdbcCommand("SELECT last_insert_rowid()", args.Command.Connection);
				// The command is built for every AccountReference row, but it is executed only
				// after an insert.
				if (args.StatementType == StatementType.Insert)
				{
					// Writing the key into the in-memory row lets later updates and deletes of
					// that row match it by AccountReferenceID. For example, if the insert created
					// rowid 42, the row's AccountReferenceID becomes 42.
					int newID = Convert.ToInt32(identityCmd.ExecuteScalar());
					acctRow.AccountReferenceID	= newID;
				}
			}
		}

		#endregion

		#region OLEDB Public property
		/// <summary>
		/// The property is write-only. Assigning it, including null, replaces the connection on all
		/// nine commands at once, so they always share one connection.
		/// </summary>
		public OdbcConnection OdbcConnection
		{
			set
			{
				oleDbConnection = value;

				this.oleDbSelectAllAccountReferenceIDs.Connection = this.oleDbConnection;
				this.oleDbInsertAccountReference.Connection = this.oleDbConnection;
				this.oleDbUpdateAccountReference.Connection = this.oleDbConnection;
				this.oleDbDeleteAccountReference.Connection = this.oleDbConnection;
				this.oleDbDeleteAccountReferenceFromAccountID.Connection = this.oleDbConnection;
				this.oleDbSelectSingleAccountReference.Connection = this.oleDbConnection;
				this.oleDbSelectAccountAssociationsForReference.Connection = this.oleDbConnection;
				this.oleDbSelectSingleAccountReferenceByAccountID.Connection = this.oleDbConnection;
				this.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice.Connection = this.oleDbConnection;
			}
		}
		#endregion

		#region InitializeParameter
		/// <summary>
		/// Clearing each parameter list first keeps a repeated call from stacking duplicate
		/// parameters onto the same commands.
		/// </summary>
		private void InitializeParameter()
		{
			this.oleDbSelectAllAccountReferenceIDs.Parameters.Clear();
			this.oleDbInsertAccountReference.Parameters.Clear();
			this.oleDbUpdateAccountReference.Parameters.Clear();
			this.oleDbDeleteAccountReference.Parameters.Clear();
			this.oleDbDeleteAccountReferenceFromAccountID.Parameters.Clear();
			this.oleDbSelectSingleAccountReference.Parameters.Clear();
			this.oleDbSelectAccountAssociationsForReference.Parameters.Clear();
			this.oleDbSelectSingleAccountReferenceByAccountID.Parameters.Clear();
			this.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice.Parameters.Clear();

			// This command has no parameters and returns every key in the table.
			this.oleDbSelectAllAccountReferenceIDs.CommandText = "SELECT AccountReferenceID FROM AccountReference";

			////
			//// Insert Command object.
			////
			this.oleDbInsertAccountReference.CommandText = "INSERT INTO AccountReference(AccountID, IdentityApplicationName,  IdentityName, IdentityValue) VALUES (?, ?, ?, ?)";
			// ODBC binds the ? markers by position, not by name, so parameters must be added in
			// the same order as the markers. The last argument is the source column, so an adapter
			// reads the value from the row's current version.
			this.oleDbInsertAccountReference.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountID"));
			this.oleDbInsertAccountReference.Parameters.Add(new OdbcParameter("IdentityApplicationName", OdbcType.NVarChar, 50, "IdentityApplicationName"));
			this.oleDbInsertAccountReference.Parameters.Add(new OdbcParameter("IdentityName", OdbcType.NVarChar, 50, "IdentityName"));
			this.oleDbInsertAccountReference.Parameters.Add(new OdbcParameter("IdentityValue", OdbcType.NVarChar, 50, "IdentityValue"));

			// Optimistic concurrency: the update matches only if the row still holds the values it
			// had when loaded. Each column test appears twice so that a NULL original also matches
			// a NULL column. That gives 4 SET markers, 1 key marker and 8 comparison markers, 13
			// in all, matching the 13 parameters below. If no row matches, the data adapter by
			// default reports a concurrency error.
			this.oleDbUpdateAccountReference.CommandText = "UPDATE AccountReference SET AccountID = ?, IdentityApplicationName = ?,  IdentityName = ?, IdentityValue = ? WHERE (AccountReferenceID = ?) AND (AccountID = ? OR ? IS NULL AND AccountID IS NULL) AND (IdentityApplicationName = ? OR ? IS NULL AND IdentityApplicationName IS NULL) AND (IdentityName = ? OR ? IS NULL AND IdentityName IS NULL) AND (IdentityValue = ? OR ? IS NULL AND IdentityValue IS NULL)";
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountID"));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("IdentityApplicationName", OdbcType.NVarChar, 50, "IdentityApplicationName"));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("IdentityName", OdbcType.NVarChar, 50, "IdentityName"));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("IdentityValue", OdbcType.NVarChar, 50, "IdentityValue"));
			// DataRowVersion.Original binds the value from before the row was edited, not the new
			// value set above.
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_AccountReferenceID", OdbcType.Int, 0, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "AccountReferenceID", DataRowVersion.Original, null));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_AccountID", OdbcType.Int, 0, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "AccountID", DataRowVersion.Original, null));
			// The second copy of each original value fills the "? IS NULL" marker that follows the
			// equality test.
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_AccountID1", OdbcType.Int, 0, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "AccountID", DataRowVersion.Original, null));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_IdentityApplicationName", OdbcType.NVarChar, 50, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "IdentityApplicationName", DataRowVersion.Original, null));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_IdentityApplicationName1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "IdentityApplicationName", DataRowVersion.Original, null));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_IdentityName", OdbcType.NVarChar, 50, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "IdentityName", DataRowVersion.Original, null));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_IdentityName1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "IdentityName", DataRowVersion.Original, null));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_IdentityValue", OdbcType.NVarChar, 50, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "IdentityValue", DataRowVersion.Original, null));
			this.oleDbUpdateAccountReference.Parameters.Add(new OdbcParameter("Original_IdentityValue1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, (System.Byte)(0), (System.Byte)(0), "IdentityValue", DataRowVersion.Original, null));

			// The filter is on the key, so at most one row comes back.
			this.oleDbSelectSingleAccountReference.CommandText = "SELECT AccountReferenceID, AccountID, IdentityApplicationName, IdentityName, IdentityValue FROM AccountReference WHERE AccountReferenceID = ?";
			this.oleDbSelectSingleAccountReference.Parameters.Add(new OdbcParameter("AccountReferenceID", OdbcType.Int, 0, "AccountReferenceID"));

			// The filter is an exact match on all three identity columns. Every account linked to
			// that identity is returned.
			this.oleDbSelectAccountAssociationsForReference.CommandText = "SELECT AccountReferenceID, AccountID, IdentityApplicationName, IdentityName, IdentityValue FROM AccountReference WHERE IdentityApplicationName = ? AND IdentityName = ? AND IdentityValue = ?";
			this.oleDbSelectAccountAssociationsForReference.Parameters.Add(new OdbcParameter("IdentityApplicationName", OdbcType.NVarChar, 50, "IdentityApplicationName"));
			this.oleDbSelectAccountAssociationsForReference.Parameters.Add(new OdbcParameter("IdentityName", OdbcType.NVarChar, 50, "IdentityName"));
			this.oleDbSelectAccountAssociationsForReference.Parameters.Add(new OdbcParameter("IdentityValue", OdbcType.NVarChar, 50, "IdentityValue"));
			
			// The filter is on AccountID alone, so every reference of that account is returned,
			// not just one.
			this.oleDbSelectSingleAccountReferenceByAccountID.CommandText = "SELECT AccountReferenceID, AccountID, IdentityApplicationName, IdentityName, IdentityValue FROM AccountReference WHERE AccountID = ? ";
			this.oleDbSelectSingleAccountReferenceByAccountID.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountID"));

			this.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice.CommandText = "SELECT AccountReferenceID, AccountID, IdentityApplicationName, IdentityName, IdentityValue FROM AccountReference WHERE AccountID = ? AND IdentityApplicationName = ?";
			// Markers are filled in order: first the account id, then the application name.
			this.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountReferenceID"));
			this.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice.Parameters.Add(new OdbcParameter("IdentityApplicationName", OdbcType.NVarChar, 50, "IdentityApplicationName"));
			//
			////
			//// Delete Command object.
			////
			//
			this.oleDbDeleteAccountReference.CommandText = "DELETE FROM AccountReference WHERE (AccountReferenceID = ?)";
			// Removes a single reference, chosen by its key.
			this.oleDbDeleteAccountReference.Parameters.Add(new OdbcParameter("AccountReferenceID", OdbcType.Int, 0, "AccountReferenceID"));

			this.oleDbDeleteAccountReferenceFromAccountID.CommandText = "DELETE FROM AccountReference WHERE (AccountID = ?)";
			// Removes every reference that belongs to the given account.
			this.oleDbDeleteAccountReferenceFromAccountID.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountID"));
		}

		#endregion

		#region OleDb command
		/// <summary>
		/// The commands are internal fields, so other classes in the assembly can run them directly
		/// once a connection is set.
		/// </summary>
		internal OdbcCommand oleDbSelectAllAccountReferenceIDs;
		internal OdbcCommand oleDbInsertAccountReference;
		internal OdbcCommand oleDbUpdateAccountReference;
		internal OdbcCommand oleDbDeleteAccountReference;
		internal OdbcCommand oleDbDeleteAccountReferenceFromAccountID;
		internal OdbcCommand oleDbSelectSingleAccountReference;
		internal OdbcCommand oleDbSelectAccountAssociationsForReference;
		internal OdbcCommand oleDbSelectSingleAccountReferenceByAccountID;
		internal OdbcCommand oleDbSelectSingleAccountReferenceByAccountIDForBackOffice;
		#endregion
	}
}
