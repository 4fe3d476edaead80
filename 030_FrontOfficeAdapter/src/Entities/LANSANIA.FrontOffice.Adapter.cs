/*
 * Maps an Account table reached over ODBC onto the typed AccountSchema data set through a fixed
 * set of prepared commands. The constructor creates twelve commands and has InitializeParameter
 * fill in their SQL and positional parameters, stamping the given modify user into writes and
 * change queries; the OdbcConnection setter then binds one connection to all of them. Changes are
 * saved through DataAdapterUpdate, whose row-updated handler copies each database-assigned
 * AccountID back into newly inserted rows. The change queries compare Account against
 * AccountReference to find accounts inserted, updated or deleted since a given date by anyone
 * other than that user.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace FrontOffice.Adapter.Entities
{
	namespace Account
	{
		/// <summary>
		/// The schema's tables hold the rows and this subclass only adds the commands that read and
		/// write them, so DataAdapterUpdate passes the instance itself to the adapter as the data
		/// set.
		/// </summary>
		public class AccountDataSet : AccountSchema
		{
			#region Private Member
			/// <summary>
			/// Kept only so the setter has a single value to push into every command; nothing else
			/// in the class reads it.
			/// </summary>
			private OdbcConnection	oleDbConnection;
			/// <summary>
			/// Copied into the ModifyUser parameter of the insert, update and three change-query
			/// commands, so it has to hold its value before InitializeParameter runs.
			/// </summary>
			private string			modifyUser;
			/// <summary>
			/// Internal rather than private, so other types in the same assembly can use these
			/// commands; each is created once in the constructor and keeps its SQL and parameters
			/// for the life of the object.
			/// </summary>
			internal	OdbcCommand	oleDbSelectAccount,
										oleDbSelectAccountStartingFrom,
										oleDbSelectSingleAccount,
										oleDbSelectAlteredAccountIDs,
										oleDbSelectInsertedAccountIDs,
										oleDbSelectUpdatedAccountIDs,
										oleDbSelectDeletedAccountIDs,
										oleDbSelectAllAccountIDs,
										oleDbInsertAccount,
										oleDbUpdateAccount,
										oleDbDeleteAccount,
										oleDbDeleteSingleAccount;
			#endregion
		
			#region Constructor
			/// <summary>
			/// This builds all commands with their SQL and parameters but no connection. Commands
			/// made through this constructor cannot run until OdbcConnection is assigned.
			/// </summary>
			public AccountDataSet(string modifyUser) : base()
			{
				// Each command starts with no text, parameters or connection; InitializeParameter
				// supplies the first two and the OdbcConnection setter the last.
				oleDbSelectAccount					= new OdbcCommand();
				oleDbSelectAccountStartingFrom		= new OdbcCommand();
				oleDbSelectSingleAccount			= new OdbcCommand();
				oleDbSelectAlteredAccountIDs		= new OdbcCommand();
				oleDbSelectInsertedAccountIDs		= new OdbcCommand();
				oleDbSelectUpdatedAccountIDs		= new OdbcCommand();
				oleDbSelectDeletedAccountIDs		= new OdbcCommand();
				oleDbSelectAllAccountIDs			= new OdbcCommand();
				oleDbInsertAccount					= new OdbcCommand();
				oleDbUpdateAccount					= new OdbcCommand();
				oleDbDeleteAccount					= new OdbcCommand();
				oleDbDeleteSingleAccount			= new OdbcCommand();

				// Assigned before InitializeParameter because that method copies this field into
				// the ModifyUser parameter values; reversing the two lines would leave those
				// parameters holding null.
				this.modifyUser = modifyUser;

				InitializeParameter();
			}

			/// <summary>
			/// Runs the one-argument constructor first, so every command already exists when the
			/// connection is assigned to it below.
			/// </summary>
			public AccountDataSet(OdbcConnection oleDbConnection, string modifyUser) : this(modifyUser)
			{
				// Goes through the property rather than the field, so all twelve commands receive
				// the connection, not only the stored reference.
				OdbcConnection = oleDbConnection;
			}
			#endregion

			#region Public Method
			/// <summary>
			/// Saves the pending inserts, updates and deletes of the named table through the given
			/// adapter, using whatever commands that adapter holds. Subscribing onRowUpdated before
			/// Update lets each inserted row receive its new AccountID right after its INSERT has
			/// run, before the adapter moves on to the next row.
			/// </summary>
			public void DataAdapterUpdate(OdbcDataAdapter dataAdapter, string tableName)
			{
				// calling Update for recieving AccountID wihtin OnRowUpdated Event
				dataAdapter.RowUpdated += new OdbcRowUpdatedEventHandler(onRowUpdated);

				// Exceptions from Update, including the concurrency error raised when an UPDATE or
				// DELETE matches no row, reach the caller; rows already sent before the failure
				// are not rolled back here, as no transaction is opened.
				try
				{
					dataAdapter.Update(this, tableName);
				}
				catch (Exception e) 
				{
					throw e;
				}
			}
			#endregion

			#region RowUpdated
			/// <summary>
			/// Runs after the adapter executes each row's command. Only inserts of AccountRow rows
			/// are handled: the handler asks the same connection for SQLite's last_insert_rowid(),
			/// the rowid of the most recent INSERT on that connection, and writes it into the row.
			/// Since the adapter accepts the row's changes after this event, the new ID also
			/// becomes the row's original AccountID, which the update and delete commands later
			/// match on. Example: if the database assigns 57, the row's temporary AccountID becomes
			/// 57.
			/// </summary>
			private void onRowUpdated(object sender, OdbcRowUpdatedEventArgs args)
			{
				// update new AccountID to another idetiy column
				AccountSchema.AccountRow row = args.Row as AccountSchema.AccountRow;
				// Rows of other tables in the schema fail the cast to AccountRow and are left
				// untouched.
				if (row != null)
				{
					// bei Insert
					OdbcCommand idCmd = new OdbcCommand("SELECT last_insert_rowid()", args.Command.Connection);
					// The lookup command is built for every Account row but executed only for
					// inserts; after an update or delete the row's AccountID is already the
					// database key.
					if (args.StatementType == StatementType.Insert)
					{
						// Has to run on args.Command.Connection, because last_insert_rowid() is
						// tracked per connection; Convert.ToInt32 throws an OverflowException for
						// an ID beyond Int32.MaxValue.
						int val = Convert.ToInt32(idCmd.ExecuteScalar());
						// Replaces the value the data set gave the new row, so later edits and
						// deletes of this row address the database row by its real ID.
						row.AccountID = val;
					}
				}

			}
			#endregion

			#region Properties
			/// <summary>
			/// Write-only; assigning it rebinds every command at once, and assigning null detaches
			/// them all. The object never opens, closes or disposes the connection itself.
			/// </summary>
			public OdbcConnection OdbcConnection
			{
				set
				{
					oleDbConnection									= value;
					oleDbSelectAccount.Connection				= oleDbConnection;
					oleDbSelectAccountStartingFrom.Connection			= oleDbConnection;
					oleDbSelectSingleAccount.Connection			= oleDbConnection;
					oleDbSelectAlteredAccountIDs.Connection		= oleDbConnection;
					oleDbSelectInsertedAccountIDs.Connection		= oleDbConnection;
					oleDbSelectUpdatedAccountIDs.Connection		= oleDbConnection;
					oleDbSelectDeletedAccountIDs.Connection		= oleDbConnection;
					oleDbSelectAllAccountIDs.Connection			= oleDbConnection;
					oleDbInsertAccount.Connection				= oleDbConnection;
					oleDbUpdateAccount.Connection				= oleDbConnection;
					oleDbDeleteAccount.Connection				= oleDbConnection;
					oleDbDeleteSingleAccount.Connection			= oleDbConnection;
				}
			}
			#endregion
			#region InitializeParameter
			/// <summary>
			/// Sets the SQL text and parameter list of every command. ODBC binds parameters by
			/// position, so each command's parameters must be added in exactly the order its ?
			/// markers appear; names only serve lookups such as Parameters["ModifyUser"]. A
			/// SourceColumn lets a data adapter fill the value from a row, while parameters without
			/// one keep the Value set here.
			/// </summary>
			private void InitializeParameter()
			{
				// Clearing first keeps the lists from growing if this method runs again on the
				// same commands; in the constructor they are still empty.
				oleDbSelectAccount.Parameters.Clear();
				oleDbSelectAccountStartingFrom.Parameters.Clear();
				oleDbSelectSingleAccount.Parameters.Clear();

				oleDbSelectAllAccountIDs.Parameters.Clear();
				oleDbSelectAlteredAccountIDs.Parameters.Clear();
				oleDbSelectInsertedAccountIDs.Parameters.Clear();
				oleDbSelectUpdatedAccountIDs.Parameters.Clear();
				oleDbSelectDeletedAccountIDs.Parameters.Clear();

				oleDbInsertAccount.Parameters.Clear();
				oleDbUpdateAccount.Parameters.Clear();
				oleDbDeleteAccount.Parameters.Clear();
				oleDbDeleteSingleAccount.Parameters.Clear();

				// Reads every column of every account; the list equals the insert and update
				// columns plus AccountID, so rows loaded here carry everything the write commands
				// need.
				oleDbSelectAccount.CommandText = "SELECT AccountID, M_City, M_Country, M_Number, M_PostalCode, M_Street, " +
					"ModifyDate, ModifyUser, Name, S_City, S_Country, S_Number, S_PostalCode, S_Street FROM Account";

				// Returns rows with AccountID at or above the parameter. The {0} is a
				// composite-format marker left in the text, so a row count has to be substituted,
				// for example with string.Format, before the command runs; with 100 it reads LIMIT
				// 100 and returns at most 100 rows.
				oleDbSelectAccountStartingFrom.CommandText = "SELECT AccountID, M_City, M_Country, M_Number, M_PostalCode, M_Street, " +
					"ModifyDate, ModifyUser, Name, S_City, S_Country, S_Number, S_PostalCode, S_Street FROM Account WHERE AccountID >= ? LIMIT {0}";

				// The start ID is the only ? marker; size 0 is used for fixed-size types such as
				// Int and DateTime.
				oleDbSelectAccountStartingFrom.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountID"));

				oleDbSelectSingleAccount.CommandText = "SELECT AccountID, M_City, M_Country, M_Number, M_PostalCode, M_Street, " +
					"ModifyDate, ModifyUser, Name, S_City, S_Country, S_Number, S_PostalCode, S_Street FROM Account WHERE AccountID = ?";

				// Matches a single AccountID; its Value has to be set before each run.
				oleDbSelectSingleAccount.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountID"));

				// Takes no parameters and returns ID and name of every account, with no ORDER BY
				// and so in no defined order.
				oleDbSelectAllAccountIDs.CommandText = @"SELECT Account.AccountID, Name  FROM Account ";

				// A two-part UNION. The first part takes accounts whose ModifyDate is on or after
				// the first parameter, or null, and whose ModifyUser differs from this object's
				// user, or is null, keeping any matching AccountReference ID beside them; the
				// second part adds AccountReference rows whose account no longer exists. Because
				// the insert and update commands stamp ModifyUser with the same user, changes made
				// through this object are filtered out.
				oleDbSelectAlteredAccountIDs.CommandText = @"SELECT Account.AccountID, ModifyDate, ModifyUser, AccountReference.AccountID  FROM Account  " +
					"LEFT OUTER JOIN " +
					"AccountReference ON Account.AccountID = AccountReference.AccountID  " +
					"WHERE (Account.ModifyDate >= ? OR Account.ModifyDate IS NULL) AND (Account.ModifyUser <> ? OR Account.ModifyUser IS NULL)  " +
					@"UNION  SELECT Account.AccountID, ModifyDate, ModifyUser, AccountReference.AccountID  FROM Account  " +
					"RIGHT OUTER JOIN " +
					"AccountReference ON Account.AccountID = AccountReference.AccountID  " +
					@"WHERE Account.AccountID IS NULL  ORDER BY ModifyDate";

				// The date gets no Value here; it has to be set on the command before each run as
				// the cut-off time.
				oleDbSelectAlteredAccountIDs.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));
				oleDbSelectAlteredAccountIDs.Parameters.Add(new OdbcParameter("ModifyUser", OdbcType.NVarChar, 256, "ModifyUser"));
				// Set once from the constructor argument, so the user filter stays fixed for the
				// life of the object while the date varies per run.
				oleDbSelectAlteredAccountIDs.Parameters["ModifyUser"].Value = modifyUser;

				// Uses the same date and user filter as the first part of the altered query,
				// keeping only accounts that have no AccountReference row yet.
				oleDbSelectInsertedAccountIDs.CommandText = @"SELECT Account.AccountID, ModifyDate, ModifyUser, AccountReference.AccountID  FROM Account  " +
					"LEFT OUTER JOIN " +
					"AccountReference ON Account.AccountID = AccountReference.AccountID  " +
					"WHERE (Account.ModifyDate >= ? OR Account.ModifyDate IS NULL) AND (Account.ModifyUser <> ? OR Account.ModifyUser IS NULL)  " +
					@" AND AccountReference.AccountID IS NULL  ORDER BY ModifyDate";

				// Same two parameters in the same order as the altered query; the date is again
				// left to the caller.
				oleDbSelectInsertedAccountIDs.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));
				oleDbSelectInsertedAccountIDs.Parameters.Add(new OdbcParameter("ModifyUser", OdbcType.NVarChar, 256, "ModifyUser"));
				oleDbSelectInsertedAccountIDs.Parameters["ModifyUser"].Value = modifyUser;

				// The inner join keeps only changed accounts that already have an AccountReference
				// row, so under the same filter this query and the inserted query split the
				// changed accounts by whether a reference exists.
				oleDbSelectUpdatedAccountIDs.CommandText = @"SELECT Account.AccountID, ModifyDate, ModifyUser, AccountReference.AccountID  FROM Account  " +
					"INNER JOIN " +
					"AccountReference ON Account.AccountID = AccountReference.AccountID  " +
					"WHERE (Account.ModifyDate >= ? OR Account.ModifyDate IS NULL) AND (Account.ModifyUser <> ? OR Account.ModifyUser IS NULL)  " +
					@"ORDER BY ModifyDate";

				oleDbSelectUpdatedAccountIDs.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));
				oleDbSelectUpdatedAccountIDs.Parameters.Add(new OdbcParameter("ModifyUser", OdbcType.NVarChar, 256, "ModifyUser"));
				oleDbSelectUpdatedAccountIDs.Parameters["ModifyUser"].Value = modifyUser;

				// Returns references whose account row is gone and takes no parameters; AccountID
				// is taken from AccountReference because the Account side of every matching row is
				// null.
				oleDbSelectDeletedAccountIDs.CommandText = @" SELECT ModifyDate, ModifyUser, AccountReference.AccountID AS AccountID FROM Account  " +
					"RIGHT OUTER JOIN AccountReference ON Account.AccountID = AccountReference.AccountID  " +
					"WHERE Account.AccountID IS NULL ORDER BY ModifyDate";

				// AccountID is left out of the column list so the database assigns it, and
				// onRowUpdated reads it back; the thirteen ? markers match the thirteen parameters
				// below in order.
				oleDbInsertAccount.CommandText = "INSERT INTO Account(M_City, M_Country, M_Number, M_PostalCode, M_Street, ModifyDate, ModifyUser, Name, S_City, S_Country, S_Number, S_PostalCode, S_Street)" +
					" VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

				oleDbInsertAccount.Parameters.Add(new OdbcParameter("M_City", OdbcType.NVarChar, 256, "M_City"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("M_Country", OdbcType.NVarChar, 256, "M_Country"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("M_Number", OdbcType.NVarChar, 256, "M_Number"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("M_PostalCode", OdbcType.NVarChar, 256, "M_PostalCode"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("M_Street", OdbcType.NVarChar, 256, "M_Street"));
				// The date written is whatever the row holds, and it is this value the change
				// queries later compare against their cut-off.
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));
				// No SourceColumn, so the adapter never fills it from the row; every inserted
				// account is stamped with this object's user whatever the row's own ModifyUser
				// holds.
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("ModifyUser", OdbcType.NVarChar, 256));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("Name", OdbcType.NVarChar, 256, "Name"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("S_City", OdbcType.NVarChar, 256, "S_City"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("S_Country", OdbcType.NVarChar, 256, "S_Country"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("S_Number", OdbcType.NVarChar, 256, "S_Number"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("S_PostalCode", OdbcType.NVarChar, 256, "S_PostalCode"));
				oleDbInsertAccount.Parameters.Add(new OdbcParameter("S_Street", OdbcType.NVarChar, 256, "S_Street"));
				// Having no source column, this value persists across every row the adapter
				// inserts.
				oleDbInsertAccount.Parameters["ModifyUser"].Value = modifyUser;

				// The SET list uses the row's current values and the WHERE clause its original
				// values, giving optimistic concurrency: if another writer changed any of these
				// columns since the row was read, no row matches and the adapter reports a
				// concurrency error. AND binds tighter than OR, so each pair reads col = ? OR (?
				// IS NULL AND col IS NULL). Name is compared without that null branch, so a row
				// whose original Name is null cannot match.
				oleDbUpdateAccount.CommandText = "UPDATE Account SET M_City = ?, M_Country = ?, M_Number = ?, M_PostalCode = ?, M_Street = ?, ModifyDate = ?, ModifyUser = ?, Name = ?, S_City = ?, S_Country = ?, S_Number = ?, S_PostalCode = ?, S_Street = ?" +
					" WHERE (AccountID = ?) " +
					"AND (M_City = ? OR ? IS NULL AND M_City IS NULL) " +
					"AND (M_Country = ? OR ? IS NULL AND M_Country IS NULL) " +
					"AND (M_Number = ? OR ? IS NULL AND M_Number IS NULL) " +
					"AND (M_PostalCode = ? OR ? IS NULL AND M_PostalCode IS NULL) " +
					"AND (M_Street = ? OR ? IS NULL AND M_Street IS NULL) " +
					"AND (ModifyDate = ? OR ? IS NULL AND ModifyDate IS NULL) " +
					"AND (ModifyUser = ? OR ? IS NULL AND ModifyUser IS NULL) " +
					"AND (Name = ?) " +
					"AND (S_City = ? OR ? IS NULL AND S_City IS NULL) " +
					"AND (S_Country = ? OR ? IS NULL AND S_Country IS NULL) " +
					"AND (S_Number = ? OR ? IS NULL AND S_Number IS NULL) " +
					"AND (S_PostalCode = ? OR ? IS NULL AND S_PostalCode IS NULL) " +
					"AND (S_Street = ? OR ? IS NULL AND S_Street IS NULL)";

				// The first thirteen parameters feed the SET markers in column order and take the
				// row's current values by default.
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("M_City", OdbcType.NVarChar, 256, "M_City"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("M_Country", OdbcType.NVarChar, 256, "M_Country"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("M_Number", OdbcType.NVarChar, 256, "M_Number"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("M_PostalCode", OdbcType.NVarChar, 256, "M_PostalCode"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("M_Street", OdbcType.NVarChar, 256, "M_Street"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));
				// As in the insert, no SourceColumn, so an update always records this object's
				// user as the last writer.
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("ModifyUser", OdbcType.NVarChar, 256));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Name", OdbcType.NVarChar, 256, "Name"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("S_City", OdbcType.NVarChar, 256, "S_City"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("S_Country", OdbcType.NVarChar, 256, "S_Country"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("S_Number", OdbcType.NVarChar, 256, "S_Number"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("S_PostalCode", OdbcType.NVarChar, 256, "S_PostalCode"));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("S_Street", OdbcType.NVarChar, 256, "S_Street"));
				// From here on every parameter reads DataRowVersion.Original. The AccountID match
				// targets the row by key; each nullable column then needs two parameters with the
				// same source column, one for col = ? and one for ? IS NULL.
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_AccountID", OdbcType.Int, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AccountID", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_City", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_City", DataRowVersion.Original, null));
				// Example for M_City: an original null makes M_City = NULL unknown, but the second
				// marker's IS NULL test is true, so a null column still matches; an original of
				// Paris makes that second test false, so the column must equal Paris.
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_City1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_City", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_Country", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Country", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_Country1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Country", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_Number", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Number", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_Number1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Number", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_PostalCode", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_PostalCode", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_PostalCode1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_PostalCode", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_Street", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Street", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_M_Street1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Street", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_ModifyDate", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyDate", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_ModifyDate1", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyDate", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_ModifyUser", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyUser", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_ModifyUser1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyUser", DataRowVersion.Original, null));
				// Name has a single original parameter because its clause has one marker; adding a
				// second here would shift every later parameter by one position.
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_Name", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_City", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_City", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_City1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_City", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_Country", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Country", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_Country1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Country", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_Number", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Number", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_Number1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Number", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_PostalCode", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_PostalCode", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_PostalCode1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_PostalCode", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_Street", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Street", DataRowVersion.Original, null));
				oleDbUpdateAccount.Parameters.Add(new OdbcParameter("Original_S_Street1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Street", DataRowVersion.Original, null));
				// Count check: 13 SET parameters plus 26 WHERE parameters equal the 39 ? markers
				// in the text.
				oleDbUpdateAccount.Parameters["ModifyUser"].Value = modifyUser;

				// Uses the same optimistic check as the update's WHERE clause, so a row changed or
				// already removed by another writer is not deleted and the adapter reports a
				// concurrency error.
				oleDbDeleteAccount.CommandText = "DELETE FROM Account WHERE (AccountID = ?) " +
					"AND (M_City = ? OR ? IS NULL AND M_City IS NULL) " +
					"AND (M_Country = ? OR ? IS NULL AND M_Country IS NULL) " +
					"AND (M_Number = ? OR ? IS NULL AND M_Number IS NULL) " +
					"AND (M_PostalCode = ? OR ? IS NULL AND M_PostalCode IS NULL) " +
					"AND (M_Street = ? OR ? IS NULL AND M_Street IS NULL) " +
					"AND (ModifyDate = ? OR ? IS NULL AND ModifyDate IS NULL) " +
					"AND (ModifyUser = ? OR ? IS NULL AND ModifyUser IS NULL) " +
					"AND (Name = ?) " +
					"AND (S_City = ? OR ? IS NULL AND S_City IS NULL) " +
					"AND (S_Country = ? OR ? IS NULL AND S_Country IS NULL) " +
					"AND (S_Number = ? OR ? IS NULL AND S_Number IS NULL) " +
					"AND (S_PostalCode = ? OR ? IS NULL AND S_PostalCode IS NULL) " +
					"AND (S_Street = ? OR ? IS NULL AND S_Street IS NULL)";

				// These 26 parameters repeat the update's Original list in the same order,
				// matching the 26 markers of this WHERE clause.
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_AccountID", OdbcType.Int, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AccountID", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_City", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_City", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_City1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_City", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_Country", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Country", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_Country1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Country", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_Number", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Number", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_Number1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Number", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_PostalCode", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_PostalCode", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_PostalCode1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_PostalCode", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_Street", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Street", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_M_Street1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "M_Street", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_ModifyDate", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyDate", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_ModifyDate1", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyDate", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_ModifyUser", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyUser", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_ModifyUser1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ModifyUser", DataRowVersion.Original, null));
				// As in the update, Name has one marker and so one parameter.
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_Name", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_City", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_City", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_City1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_City", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_Country", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Country", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_Country1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Country", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_Number", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Number", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_Number1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Number", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_PostalCode", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_PostalCode", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_PostalCode1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_PostalCode", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_Street", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Street", DataRowVersion.Original, null));
				oleDbDeleteAccount.Parameters.Add(new OdbcParameter("Original_S_Street1", OdbcType.NVarChar, 256, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "S_Street", DataRowVersion.Original, null));

				// Deletes by key alone, without the concurrency check, removing whatever row holds
				// that ID.
				oleDbDeleteSingleAccount.CommandText = "DELETE FROM Account WHERE (AccountID = ?) ";
				// Mapped to the current AccountID, so an adapter fills it from the row; otherwise
				// its Value has to be set before the command runs.
				oleDbDeleteSingleAccount.Parameters.Add(new OdbcParameter("AccountID", OdbcType.Int, 0, "AccountID"));
			}
			#endregion 
		}
	}
}
