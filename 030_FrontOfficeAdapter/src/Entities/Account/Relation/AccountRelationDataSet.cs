/*
 * Holds typed AccountReference rows together with seventeen ODBC commands that read, insert,
 * update and delete rows of the AccountReference table, some of them joined to RelationClassifier.
 * The constructor creates every command, and InitializeParameter then gives each one its SQL text
 * and positional parameters. The OdbcConnection setter binds one connection to all of the
 * commands, so it must be set before any command runs. DataAdapterUpdate sends the pending changes
 * of one table through an adapter the caller supplies, and hooks onRowUpdated so that each
 * inserted AccountReference row receives the key the database generated for it. Thirteen of the
 * commands are internal fields, so other code in the assembly runs them directly.
 */
namespace FrontOffice.Adapter.Entities.Account.Relation {
    using System;
    using System.Data;
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public class AccountRelationDataSet : AccountRelationSchema {
        
        /// <summary>
        /// Set only through the OdbcConnection property, which also passes it on to each command.
        /// </summary>
        private System.Data.Odbc.OdbcConnection oleDbConnection;
        
        /// <summary>
        ///Used to insert rows when Update is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbInsertAccountRelation;
        
        /// <summary>
        /// Changes an existing AccountReference row only if every column still holds the value the
        /// row had when it was read. Its SQL and its sixteen parameters are set in
        /// InitializeParameter.
        /// </summary>
        private System.Data.Odbc.OdbcCommand oleDbUpdateAccountRelation;
        
        /// <summary>
        ///Used to delete rows when Update is called.
        ///</summary>
        private System.Data.Odbc.OdbcCommand oleDbDeleteAccountRelation;

        /// <summary>
        ///Used to delete rows when Update is called.
        ///</summary>
        private System.Data.Odbc.OdbcCommand oleDbDeleteAccountRelationWithClassifier;

        /// <summary>
        ///Used to delete rows when Update is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbDeleteAccountRelationWitoutClassifier;
        
        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        private System.Data.Odbc.OdbcCommand oleDbSelectAccountRelation;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountRelationByTarget;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountRelationByTargetWithClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountRelationFromAccountID;
        
        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountRelationFromReferenceID;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountRelationFromAccountIDWithClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountRelationFromReferenceIDWithClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountLink;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountLinkByClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectAccountLinkByReferenceID;

        /// <summary>
        ///Used to update rows when Update is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbUpdateAccountLink;

        /// <summary>
        ///Used to update rows when Update is called.
        ///</summary>
        internal System.Data.Odbc.OdbcCommand oleDbUpdateAccountLinkMeassage;

        /// <summary>
        ///Create an instanse of an in-memory cache of data.
        ///</summary>
        public AccountRelationDataSet() {
            // Every command must exist before InitializeParameter runs, because that method clears
            // and fills each one and a null command would throw there. The commands are created
            // with no connection; they only get one through the OdbcConnection setter.
            this.oleDbInsertAccountRelation = new System.Data.Odbc.OdbcCommand();
            this.oleDbUpdateAccountRelation = new System.Data.Odbc.OdbcCommand();
            this.oleDbDeleteAccountRelation = new System.Data.Odbc.OdbcCommand();
            this.oleDbDeleteAccountRelationWithClassifier = new System.Data.Odbc.OdbcCommand();
            this.oleDbDeleteAccountRelationWitoutClassifier = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountRelation = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountRelationByTarget = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountRelationByTargetWithClassifier = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountRelationFromAccountID = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountRelationFromReferenceID = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountLink = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountLinkByClassifier = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectAccountLinkByReferenceID = new System.Data.Odbc.OdbcCommand();
            this.oleDbUpdateAccountLink = new System.Data.Odbc.OdbcCommand();
            this.oleDbUpdateAccountLinkMeassage = new System.Data.Odbc.OdbcCommand();
            // Runs last so that it finds all seventeen commands already created.
            this.InitializeParameter();
        }
        
        /// <summary>
        /// Chains to the parameterless constructor first, so all commands exist and have their SQL
        /// before the setter below assigns the connection to them.
        /// </summary>
        public AccountRelationDataSet(System.Data.Odbc.OdbcConnection oleDbConnection) : 
        this() {
            // Assigning through the property rather than the field is what binds the connection to
            // every command.
            this.OdbcConnection = oleDbConnection;
        }

        /// <summary>
        /// Writes the pending changes of the named table to the database through the given adapter,
        /// which uses its own insert, update and delete commands. The handler is attached before
        /// Update runs, so it sees every row the adapter processes, including the inserts whose new
        /// keys it copies back.
        /// </summary>
        public void DataAdapterUpdate(System.Data.Odbc.OdbcDataAdapter dataAdapter, string tableName) {
            // RowUpdated 
            dataAdapter.RowUpdated += new System.Data.Odbc.OdbcRowUpdatedEventHandler(this.onRowUpdated);
            
            // Any exception from the adapter reaches the caller. For example, a concurrency error
            // is raised when an update or delete affects no row.
            try {
                dataAdapter.Update(this, tableName);
            }catch(Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Runs after each row the adapter sends to the database. For an inserted AccountReference
        /// row it asks the same connection for the key the database just generated and stores it in
        /// AccountReferenceID, a column the insert never supplies. By default the adapter accepts
        /// the row's changes only after this event, so the key also becomes part of the row's
        /// original version. Later update and delete commands that match on
        /// Original_AccountReferenceID then find the row.
        /// </summary>
        private void onRowUpdated(object sender, System.Data.Odbc.OdbcRowUpdatedEventArgs args)
        {
            System.Data.Odbc.OdbcCommand idCMD;
            AccountRelationSchema.AccountReferenceRow parentRow;
            int accountID;

            // Only AccountReference rows get a number written back. Rows of any other type pass through
            // this handler unchanged.
            if (args.Row is AccountRelationSchema.AccountReferenceRow) {
                parentRow = ((AccountRelationSchema.AccountReferenceRow)args.Row);
                // last_insert_rowid() returns the last identity value generated on this connection. It must
                // run here, right after the insert and before any other insert on the same
                // connection, or it returns a different row's number.
                idCMD = new System.Data.Odbc.OdbcCommand("SELECT last_insert_rowid()", args.Command.Connection);

                // The query command is built for every AccountReference row, but it runs only for
                // inserts; updated and deleted rows keep the key they already have.
                if (args.StatementType == System.Data.StatementType.Insert) {
                    // Example: if the insert created row 42, ExecuteScalar returns 42 as an object
                    // and Convert.ToInt32 turns it into 42. A key above Int32.MaxValue makes
                    // Convert.ToInt32 throw OverflowException, and that exception propagates out
                    // of the adapter's Update call.
                    accountID = Convert.ToInt32(idCMD.ExecuteScalar());
                    // Writing the key into the row here keeps the in-memory row and the database
                    // row in agreement without reading the row back.
                    parentRow.AccountReferenceID = accountID;
                } // if
            } // if
        }
        
        /// <summary>
        /// This property can only be set. Setting it also points each command at the connection,
        /// because every OdbcCommand keeps its own Connection reference. Assigning a new connection
        /// later moves all seventeen commands to it at once. A command added to this class must
        /// also be added here, or it keeps running with no connection.
        /// </summary>
        public System.Data.Odbc.OdbcConnection OdbcConnection {
            set {
                this.oleDbConnection = value;
                this.oleDbInsertAccountRelation.Connection = this.oleDbConnection;
                this.oleDbUpdateAccountRelation.Connection = this.oleDbConnection;
                this.oleDbDeleteAccountRelation.Connection = this.oleDbConnection;
                this.oleDbDeleteAccountRelationWithClassifier.Connection = this.oleDbConnection;
                this.oleDbDeleteAccountRelationWitoutClassifier.Connection = this.oleDbConnection;
                this.oleDbSelectAccountRelation.Connection = this.oleDbConnection;
                this.oleDbSelectAccountRelationByTarget.Connection = this.oleDbConnection;
                this.oleDbSelectAccountRelationByTargetWithClassifier.Connection = this.oleDbConnection;
                this.oleDbSelectAccountRelationFromAccountID.Connection = this.oleDbConnection;
                this.oleDbSelectAccountRelationFromReferenceID.Connection = this.oleDbConnection;
                this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Connection = this.oleDbConnection;
                this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Connection = this.oleDbConnection;
                this.oleDbSelectAccountLink.Connection = this.oleDbConnection;
                this.oleDbSelectAccountLinkByClassifier.Connection = this.oleDbConnection;
                this.oleDbSelectAccountLinkByReferenceID.Connection = this.oleDbConnection;
                this.oleDbUpdateAccountLink.Connection = this.oleDbConnection;
                this.oleDbUpdateAccountLinkMeassage.Connection = this.oleDbConnection;
            }
        }

        /// <summary>
        /// Sets the SQL text and the parameter list of every command. ODBC uses positional ?
        /// markers, so each command's parameters must be added in exactly the order their markers
        /// appear in the SQL; the parameter names are only labels. The last constructor argument
        /// names the source column, which tells a DataAdapter which column of the current row fills
        /// the parameter. When code runs a command directly, it sets each Value itself instead.
        /// </summary>
        private void InitializeParameter() {
            // Clearing first means a second call rebuilds each list instead of appending a
            // duplicate set, which would shift every positional value out of line.
            this.oleDbInsertAccountRelation.Parameters.Clear();
            this.oleDbUpdateAccountRelation.Parameters.Clear();
            this.oleDbDeleteAccountRelation.Parameters.Clear();
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Clear();
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Clear();
            this.oleDbSelectAccountRelation.Parameters.Clear();
            this.oleDbSelectAccountRelationByTarget.Parameters.Clear();
            this.oleDbSelectAccountRelationByTargetWithClassifier.Parameters.Clear();
            this.oleDbSelectAccountRelationFromAccountID.Parameters.Clear();
            this.oleDbSelectAccountRelationFromReferenceID.Parameters.Clear();
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Clear();
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Clear();
            this.oleDbSelectAccountLink.Parameters.Clear();
            this.oleDbSelectAccountLinkByClassifier.Parameters.Clear();
            this.oleDbSelectAccountLinkByReferenceID.Parameters.Clear();
            this.oleDbUpdateAccountLink.Parameters.Clear();
            this.oleDbUpdateAccountLinkMeassage.Parameters.Clear();
            // Reads every AccountReference row with no filter, so this command gets no parameters
            // below.
            this.oleDbSelectAccountRelation.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, Iden" +
                "tityValue, RelationClassifierID FROM AccountReference";
            // AccountReferenceID is left out of the column list so that the database generates it;
            // onRowUpdated reads it back after each insert made through an adapter.
            this.oleDbInsertAccountRelation.CommandText = "INSERT INTO AccountReference(AccountID, IdentityApplicationName, IdentityName, " +
                "IdentityValue, RelationClassifierID) VALUES (?, ?, ?, ?, ?)";
            // Five parameters, in the order of the five markers. The Int parameters use size 0
            // because size only matters for variable-length types; the NVarChar parameters carry a
            // size of 50.
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityValue"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifierID", System.Data.Odbc.OdbcType.Int, 0, "RelationClassifierID"));
            // Updates a row by its key, but only if every other column still holds its original
            // value, so a row changed elsewhere since it was read is not overwritten and the
            // update affects no row. Each nullable column is compared with the pattern (col = ? OR
            // ? IS NULL AND col IS NULL). A plain equality never matches NULL, so the second
            // marker lets a row whose original value was NULL still match.
            this.oleDbUpdateAccountRelation.CommandText = "UPDATE AccountReference SET AccountID = ?, IdentityApplicationName = ?, Identity" +
                "Name = ?, IdentityValue = ?, RelationClassifierID = ? WHERE (AccountReferenceID" +
                " = ?) AND (AccountID = ? OR ? IS NULL AND AccountID IS NULL) AND (IdentityAppl" +
                "icationName = ? OR ? IS NULL AND IdentityApplicationName IS NULL) AND (Identity" +
                "Name = ? OR ? IS NULL AND IdentityName IS NULL) AND (IdentityValue = ? OR ? IS " +
                "NULL AND IdentityValue IS NULL) AND (RelationClassifierID = ? OR ? IS NULL AND " +
                "RelationClassifierID IS NULL)";
            // The first five markers are the new values. They come from the row's current version,
            // which is the default source version.
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityValue"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifierID", System.Data.Odbc.OdbcType.Int, 0, "RelationClassifierID"));
            // The key follows, then two markers per column, all taken from the row's original
            // version. Each column is bound twice, once for the equality and once for the IS NULL
            // test, which is why each name appears with and without a trailing 1. Example: an
            // original IdentityValue of NULL sends NULL to both markers. IdentityValue = NULL is
            // unknown, but NULL IS NULL and IdentityValue IS NULL are both true, so the row
            // matches. An original value of abc makes the equality true instead.
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AccountReferenceID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountReferenceID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AccountID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AccountID1", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityApplicationName1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityName1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityValue1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_RelationClassifierID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_RelationClassifierID1", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            // Deletes a row by its key with the same all-columns check as the update, so a row
            // changed since it was read is not deleted. It needs only original values, eleven of
            // them: the key, then two for each of the five other columns, in SQL order.
            this.oleDbDeleteAccountRelation.CommandText = "DELETE FROM AccountReference WHERE (AccountReferenceID = ?) AND (AccountID = ? O" +
                "R ? IS NULL AND AccountID IS NULL) AND (IdentityApplicationName = ? OR ? IS NULL" +
                " AND IdentityApplicationName IS NULL) AND (IdentityName = ? OR ? IS NULL AND Id" +
                "entityName IS NULL) AND (IdentityValue = ? OR ? IS NULL AND IdentityValue IS NUL" +
                "L) AND (RelationClassifierID = ? OR ? IS NULL AND RelationClassifierID IS NULL)";
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AccountReferenceID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountReferenceID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AccountID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AccountID1", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityApplicationName1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityName1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_IdentityValue1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_RelationClassifierID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_RelationClassifierID1", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            // Deletes every row that matches the account and all three identity columns, whatever
            // its classifier. Unlike the delete above it does not use the key, so several rows can
            // go at once. Because it uses plain equality, a NULL value in any of these parameters
            // matches no row and nothing is deleted.
            this.oleDbDeleteAccountRelationWitoutClassifier.CommandText = "DELETE FROM AccountReference " +
                " WHERE AccountID = ? " +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND IdentityValue = ?; ";
            // When an adapter runs this command these parameters read the row's current values;
            // when it is run directly, the caller fills them in the order of the WHERE clause.
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityValue"));

            // Matches the same four columns as the delete above, narrowed further to a single
            // RelationClassifierID.
            this.oleDbDeleteAccountRelationWithClassifier.CommandText = "DELETE FROM AccountReference " +
                " WHERE AccountID = ? " +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND IdentityValue = ? " +
                " AND RelationClassifierID = ?";
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityValue"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifierID", System.Data.Odbc.OdbcType.Int, 0, "RelationClassifierID"));

            //            
            // oleDbSelectAccountRelationByTarget
            // 
            this.oleDbSelectAccountRelationByTarget.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
                "FROM AccountReference " +
                " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ? ";
            // Finds all rows for one application name and identity name, whatever their value. The
            // LEFT JOIN keeps rows whose classifier ID has no match, and RelationClassifier is
            // then NULL for them. The join requires the table prefix on RelationClassifierID, and
            // the alias keeps the result column named as in the queries without a join.
            this.oleDbSelectAccountRelationByTarget.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationByTarget.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));

            // 
            // oleDbSelectAccountRelationByTargetWithClassifier
            // 
            this.oleDbSelectAccountRelationByTargetWithClassifier.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
                "FROM AccountReference " +
                " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND RelationClassifier = ? ";
            // Adds a filter on the classifier's text, not on its ID. A row whose classifier is
            // missing gets a NULL RelationClassifier from the LEFT JOIN and so fails
            // RelationClassifier = ?, which makes this query behave like an inner join. Example:
            // for a classifier text X, only rows joined to a RelationClassifier row whose text is
            // X come back.
            this.oleDbSelectAccountRelationByTargetWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationByTargetWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbSelectAccountRelationByTargetWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifier", System.Data.Odbc.OdbcType.NVarChar, 50, "RelationClassifier"));

            // Finds the rows that link one account to one application name and identity name. The
            // identity value is not filtered, so more than one row can come back.
            this.oleDbSelectAccountRelationFromAccountID.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifierID " +
                "FROM AccountReference " +
                "WHERE AccountID = ?" +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? ";
            // AccountID is added first because its marker comes first in the WHERE clause, even
            // though the SELECT list starts with AccountReferenceID.
            this.oleDbSelectAccountRelationFromAccountID.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
            this.oleDbSelectAccountRelationFromAccountID.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromAccountID.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));

            // Finds rows by the three identity columns for any account; the AccountID column of
            // each result names the account that row belongs to.
            this.oleDbSelectAccountRelationFromReferenceID.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifierID " +
                "FROM AccountReference " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                "AND IdentityValue = ? ";
            // Three markers, in WHERE order: application name, identity name, value.
            this.oleDbSelectAccountRelationFromReferenceID.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromReferenceID.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbSelectAccountRelationFromReferenceID.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityValue"));


            // Like the account query above, narrowed to one classifier text. The INNER JOIN drops
            // rows whose classifier ID has no match, and the result carries the classifier text in
            // place of RelationClassifierID.
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifier.RelationClassifier as RelationClassifier " +
                "FROM AccountReference " +
                " INNER JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE AccountID = ?" +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND RelationClassifier.RelationClassifier = ? ";
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifier", System.Data.Odbc.OdbcType.NVarChar, 50, "RelationClassifier"));

            // Like the value query above, with the same INNER JOIN and classifier text filter. It
            // takes four markers in order: application name, identity name, value and classifier
            // text.
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifier.RelationClassifier as RelationClassifier " +
                "FROM AccountReference " +
                " INNER JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ?" +
                " AND IdentityValue = ?" +
                " AND RelationClassifier = ? ";
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityValue"));
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifier", System.Data.Odbc.OdbcType.NVarChar, 50, "RelationClassifier"));

            // 
            // oleDbSelectAccountLink
            //             
            this.oleDbSelectAccountLink.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
              "FROM AccountReference " +
              " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
              "WHERE IdentityApplicationName is NULL OR IdentityApplicationName = '' ";

            // 
            // oleDbSelectAccountLinkByClassifier
            //             
            this.oleDbSelectAccountLinkByClassifier.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
              "FROM AccountReference " +
              " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
              "WHERE (IdentityApplicationName is NULL OR IdentityApplicationName = '') AND RelationClassifier = ?";
            // The three link queries select rows whose IdentityApplicationName is NULL or blank.
            // The first of them, set just above, takes no parameter. This one adds a filter on
            // classifier text, and because a missing classifier yields NULL from the LEFT JOIN,
            // such rows never match it.
            this.oleDbSelectAccountLinkByClassifier.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifier", System.Data.Odbc.OdbcType.NVarChar, 50, "RelationClassifier"));

            // 
            // oleDbSelectAccountLinkByReferenceID
            //             
            this.oleDbSelectAccountLinkByReferenceID.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
              "FROM AccountReference " +
              " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
              "WHERE (IdentityApplicationName is NULL OR IdentityApplicationName = '') AND AccountReferenceID = ?";
            // Finds a link row by its key. A row that has an application name is not returned,
            // even when its key matches.
            this.oleDbSelectAccountLinkByReferenceID.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountReferenceID", System.Data.Odbc.OdbcType.Int, 0, "AccountReferenceID"));

            // 
            // oleDbUpdateAccountLink
            // 
            this.oleDbUpdateAccountLink.CommandText = "Update AccountReference Set " +
                " AccountID = ?," +
                " IdentityApplicationName = ?," +
                " IdentityName = ?," +
                " IdentityValue = ?," +
                " RelationClassifierID = ? " +
                " WHERE (IdentityApplicationName is NULL OR IdentityApplicationName = '') AND AccountReferenceID = ?";
            // Overwrites every column of a link row found by its key. The key marker comes last,
            // so AccountReferenceID is added last. The WHERE clause tests the application name
            // already stored, not the new one, so an update that sets a non-empty
            // IdentityApplicationName still succeeds. After that, the row no longer appears in the
            // link queries.
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountID", System.Data.Odbc.OdbcType.Int, 0, "AccountID"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityApplicationName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityApplicationName"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityName", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityName"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.Odbc.OdbcParameter("IdentityValue", System.Data.Odbc.OdbcType.NVarChar, 50, "IdentityValue"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.Odbc.OdbcParameter("RelationClassifierID", System.Data.Odbc.OdbcType.Int, 0, "RelationClassifierID"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountReferenceID", System.Data.Odbc.OdbcType.Int, 0, "AccountReferenceID"));

            // 
            // oleDbUpdateAccountLinkMessage
            // 
            this.oleDbUpdateAccountLinkMeassage.CommandText = "Update AccountReference Set " +
                " Message = ? " +
                " WHERE AccountReferenceID = ?";
            // Sets only the Message column of one row, found by its key, with no check on its
            // application name; none of the select commands here read Message back. Message is
            // sent with a size of 255 and its key marker is second, matching the SQL.
            this.oleDbUpdateAccountLinkMeassage.Parameters.Add(new System.Data.Odbc.OdbcParameter("Message", System.Data.Odbc.OdbcType.NVarChar, 255, "Message"));
            this.oleDbUpdateAccountLinkMeassage.Parameters.Add(new System.Data.Odbc.OdbcParameter("AccountReferenceID", System.Data.Odbc.OdbcType.Int, 0, "AccountReferenceID"));
        }
    }
}
