namespace FrontOffice.Adapter.Entities.Account.Relation {
    using System;
    using System.Data;
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public class AccountRelationDataSet : AccountRelationSchema {
        
        /// <summary>
        /// Set only through the OleDbConnection property, which also passes it on to each command.
        /// </summary>
        private System.Data.OleDb.OleDbConnection oleDbConnection;
        
        /// <summary>
        ///Used to insert rows when Update is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbInsertAccountRelation;
        
        /// <summary>
        /// The concurrency-checked update: it changes a row only if the row still holds its
        /// originally loaded values.
        /// </summary>
        private System.Data.OleDb.OleDbCommand oleDbUpdateAccountRelation;
        
        /// <summary>
        ///Used to delete rows when Update is called.
        ///</summary>
        private System.Data.OleDb.OleDbCommand oleDbDeleteAccountRelation;

        /// <summary>
        ///Used to delete rows when Update is called.
        ///</summary>
        private System.Data.OleDb.OleDbCommand oleDbDeleteAccountRelationWithClassifier;

        /// <summary>
        ///Used to delete rows when Update is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbDeleteAccountRelationWitoutClassifier;
        
        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        private System.Data.OleDb.OleDbCommand oleDbSelectAccountRelation;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountRelationByTarget;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountRelationByTargetWithClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountRelationFromAccountID;
        
        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountRelationFromReferenceID;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountRelationFromAccountIDWithClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountRelationFromReferenceIDWithClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountLink;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountLinkByClassifier;

        /// <summary>
        ///Used to fill a specific row when Fill is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbSelectAccountLinkByReferenceID;

        /// <summary>
        ///Used to update rows when Update is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbUpdateAccountLink;

        /// <summary>
        ///Used to update rows when Update is called.
        ///</summary>
        internal System.Data.OleDb.OleDbCommand oleDbUpdateAccountLinkMeassage;

        /// <summary>
        ///Create an instanse of an in-memory cache of data.
        ///</summary>
        public AccountRelationDataSet() {
            this.oleDbInsertAccountRelation = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateAccountRelation = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteAccountRelation = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteAccountRelationWithClassifier = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteAccountRelationWitoutClassifier = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountRelation = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountRelationByTarget = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountRelationByTargetWithClassifier = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountRelationFromAccountID = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountRelationFromReferenceID = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountLink = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountLinkByClassifier = new System.Data.OleDb.OleDbCommand();
            this.oleDbSelectAccountLinkByReferenceID = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateAccountLink = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateAccountLinkMeassage = new System.Data.OleDb.OleDbCommand();
            // This must come after every command is created, since it sets text and parameters on
            // each one.
            this.InitializeParameter();
        }
        
        /// <summary>
        /// this() runs first, so every command exists before the setter assigns the connection to
        /// it.
        /// </summary>
        public AccountRelationDataSet(System.Data.OleDb.OleDbConnection oleDbConnection) : 
        this() {
            this.OleDbConnection = oleDbConnection;
        }

        public void DataAdapterUpdate(System.Data.OleDb.OleDbDataAdapter dataAdapter, string tableName) {
            // RowUpdated 
            dataAdapter.RowUpdated += new System.Data.OleDb.OleDbRowUpdatedEventHandler(this.onRowUpdated);
            
            try {
                // The adapter uses its own Insert, Update and Delete commands for each row, chosen
                // by the row's state. The handler above runs after each row.
                dataAdapter.Update(this, tableName);
            }catch(Exception e) {
                throw e;
            }
        }

        private void onRowUpdated(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs args)
        {
            System.Data.OleDb.OleDbCommand idCMD;
            AccountSchema.AccountRow parentRow;
            int accountID;

            // Only AccountRow rows get a number written back. Rows of any other type pass through
            // this handler unchanged.
            if (args.Row is AccountSchema.AccountRow) {
                parentRow = ((AccountSchema.AccountRow)args.Row);
                // @@IDENTITY returns the last identity value generated on this connection. It must
                // run here, right after the insert and before any other insert on the same
                // connection, or it returns a different row's number.
                idCMD = new System.Data.OleDb.OleDbCommand("SELECT @@IDENTITY", args.Command.Connection);

                // Updates and deletes already carry their key, so only inserts need the generated
                // number.
                if (args.StatementType == System.Data.StatementType.Insert) {
                    // ExecuteScalar returns object. The unboxing cast succeeds only if the
                    // provider hands back a boxed int.
                    accountID = ((int)(idCMD.ExecuteScalar()));
                    // Writing the new number into the row lets later commands in the same Update,
                    // and the caller, use the database-assigned value.
                    parentRow.AccountID = accountID;
                } // if
            } // if
        }
        
        /// <summary>
        /// Write-only. It gives every command the same connection. Any command added to this class
        /// must also be created in the constructor, cleared and defined in InitializeParameter, and
        /// listed here; otherwise it runs without a connection.
        /// </summary>
        public System.Data.OleDb.OleDbConnection OleDbConnection {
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
        /// Clearing first means a second call rebuilds each list instead of appending duplicates. A
        /// duplicate would shift every positional parameter after it.
        /// </summary>
        private void InitializeParameter() {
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
            // No WHERE clause and no parameters: this reads the whole table.
            this.oleDbSelectAccountRelation.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, Iden" +
                "tityValue, RelationClassifierID FROM AccountReference";
            this.oleDbInsertAccountRelation.CommandText = "INSERT INTO AccountReference(AccountID, IdentityApplicationName, IdentityName, " +
                "IdentityValue, RelationClassifierID) VALUES (?, ?, ?, ?, ?)";
            // Parameter order follows the VALUES list. AccountReferenceID is neither listed nor
            // supplied, so the database must assign it. The VarWChar parameters have size 50.
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountID", System.Data.OleDb.OleDbType.Integer, 0, "AccountID"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityValue"));
            this.oleDbInsertAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifierID", System.Data.OleDb.OleDbType.Integer, 0, "RelationClassifierID"));
            // Optimistic-concurrency update. The row is written only if every column still holds
            // the value it had when it was read. Each nullable column is checked as "col = ? OR ?
            // IS NULL AND col IS NULL", because "col = NULL" is never true and a row holding NULL
            // would otherwise never match. That makes two placeholders per nullable column: 5 SET
            // values, plus 1 key, plus 5 × 2 checks, for 16 parameters in all. OLE DB binds "?" by
            // position only, so the parameter list below must follow this text exactly.
            this.oleDbUpdateAccountRelation.CommandText = "UPDATE AccountReference SET AccountID = ?, IdentityApplicationName = ?, Identity" +
                "Name = ?, IdentityValue = ?, RelationClassifierID = ? WHERE (AccountReferenceID" +
                " = ?) AND (AccountID = ? OR ? IS NULL AND AccountID IS NULL) AND (IdentityAppl" +
                "icationName = ? OR ? IS NULL AND IdentityApplicationName IS NULL) AND (Identity" +
                "Name = ? OR ? IS NULL AND IdentityName IS NULL) AND (IdentityValue = ? OR ? IS " +
                "NULL AND IdentityValue IS NULL) AND (RelationClassifierID = ? OR ? IS NULL AND " +
                "RelationClassifierID IS NULL)";
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountID", System.Data.OleDb.OleDbType.Integer, 0, "AccountID"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityValue"));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifierID", System.Data.OleDb.OleDbType.Integer, 0, "RelationClassifierID"));
            // From here on, parameters read DataRowVersion.Original, so the WHERE clause compares
            // against the values as loaded rather than the edited ones. Each "…1" parameter fills
            // the second placeholder of the same pair, and both are bound to the same source
            // column.
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AccountReferenceID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountReferenceID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AccountID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AccountID1", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityApplicationName1", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityName1", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityValue1", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_RelationClassifierID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_RelationClassifierID1", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            // Same concurrency check as the update, without the SET part. That gives 1 key plus 5
            // × 2 checks, for 11 positional parameters, all bound to the original row values. If
            // another writer changed any column first, no row matches and nothing is deleted.
            this.oleDbDeleteAccountRelation.CommandText = "DELETE FROM AccountReference WHERE (AccountReferenceID = ?) AND (AccountID = ? O" +
                "R ? IS NULL AND AccountID IS NULL) AND (IdentityApplicationName = ? OR ? IS NULL" +
                " AND IdentityApplicationName IS NULL) AND (IdentityName = ? OR ? IS NULL AND Id" +
                "entityName IS NULL) AND (IdentityValue = ? OR ? IS NULL AND IdentityValue IS NUL" +
                "L) AND (RelationClassifierID = ? OR ? IS NULL AND RelationClassifierID IS NULL)";
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AccountReferenceID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountReferenceID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AccountID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_AccountID1", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "AccountID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityApplicationName1", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityApplicationName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityName1", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityName", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_IdentityValue1", System.Data.OleDb.OleDbType.VarWChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdentityValue", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_RelationClassifierID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteAccountRelation.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_RelationClassifierID1", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RelationClassifierID", System.Data.DataRowVersion.Original, null));
            // Plain equality is used, so a NULL in any of these columns never matches and such
            // rows are not deleted by this command. The classifier is not tested, so every
            // relation type for the same account and identity is removed together.
            this.oleDbDeleteAccountRelationWitoutClassifier.CommandText = "DELETE FROM AccountReference " +
                " WHERE AccountID = ? " +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND IdentityValue = ?; ";
            // Parameter order must follow the four placeholders: account, application, name,
            // value.
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountID", System.Data.OleDb.OleDbType.Integer, 0, "AccountID"));
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbDeleteAccountRelationWitoutClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityValue"));

            // Same as the command above, but it removes only the one relation type whose
            // RelationClassifierID matches. A row whose classifier is NULL is never removed by
            // this command.
            this.oleDbDeleteAccountRelationWithClassifier.CommandText = "DELETE FROM AccountReference " +
                " WHERE AccountID = ? " +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND IdentityValue = ? " +
                " AND RelationClassifierID = ?";
            // Five positional parameters, with RelationClassifierID last to match its placeholder.
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountID", System.Data.OleDb.OleDbType.Integer, 0, "AccountID"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityValue"));
            this.oleDbDeleteAccountRelationWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifierID", System.Data.OleDb.OleDbType.Integer, 0, "RelationClassifierID"));

            //            
            // oleDbSelectAccountRelationByTarget
            // 
            this.oleDbSelectAccountRelationByTarget.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
                "FROM AccountReference " +
                " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ? ";
            this.oleDbSelectAccountRelationByTarget.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationByTarget.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));

            // 
            // oleDbSelectAccountRelationByTargetWithClassifier
            // 
            this.oleDbSelectAccountRelationByTargetWithClassifier.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
                "FROM AccountReference " +
                " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND RelationClassifier = ? ";
            this.oleDbSelectAccountRelationByTargetWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationByTargetWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            // The third parameter is bound to the RelationClassifier column, which exists only in
            // the joined result.
            this.oleDbSelectAccountRelationByTargetWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifier", System.Data.OleDb.OleDbType.VarWChar, 50, "RelationClassifier"));

            // Finds the references of one account in one application under one identity name.
            // IdentityValue is not filtered, so several rows can come back.
            this.oleDbSelectAccountRelationFromAccountID.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifierID " +
                "FROM AccountReference " +
                "WHERE AccountID = ?" +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? ";
            this.oleDbSelectAccountRelationFromAccountID.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountID", System.Data.OleDb.OleDbType.Integer, 0, "AccountID"));
            this.oleDbSelectAccountRelationFromAccountID.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromAccountID.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));

            // Reverse lookup: from an identity value in another application back to the account,
            // or accounts, that hold it.
            this.oleDbSelectAccountRelationFromReferenceID.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifierID " +
                "FROM AccountReference " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                "AND IdentityValue = ? ";
            this.oleDbSelectAccountRelationFromReferenceID.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromReferenceID.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbSelectAccountRelationFromReferenceID.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityValue"));


            // INNER JOIN, so references without a valid classifier are never returned. This
            // command returns the classifier name instead of RelationClassifierID.
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifier.RelationClassifier as RelationClassifier " +
                "FROM AccountReference " +
                " INNER JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE AccountID = ?" +
                " AND IdentityApplicationName = ? " +
                " AND IdentityName = ? " +
                " AND RelationClassifier.RelationClassifier = ? ";
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountID", System.Data.OleDb.OleDbType.Integer, 0, "AccountID"));
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbSelectAccountRelationFromAccountIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifier", System.Data.OleDb.OleDbType.VarWChar, 50, "RelationClassifier"));

            // Same as the reverse lookup above, narrowed to one classifier name. Rows without a
            // classifier are excluded by the INNER JOIN.
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.CommandText = "SELECT AccountReferenceID,   AccountID, IdentityApplicationName,  IdentityName,  IdentityValue, RelationClassifier.RelationClassifier as RelationClassifier " +
                "FROM AccountReference " +
                " INNER JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
                "WHERE IdentityApplicationName = ? " +
                " AND IdentityName = ?" +
                " AND IdentityValue = ?" +
                " AND RelationClassifier = ? ";
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityValue"));
            this.oleDbSelectAccountRelationFromReferenceIDWithClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifier", System.Data.OleDb.OleDbType.VarWChar, 50, "RelationClassifier"));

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
            this.oleDbSelectAccountLinkByClassifier.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifier", System.Data.OleDb.OleDbType.VarWChar, 50, "RelationClassifier"));

            // 
            // oleDbSelectAccountLinkByReferenceID
            //             
            this.oleDbSelectAccountLinkByReferenceID.CommandText = "SELECT AccountID, AccountReferenceID, IdentityApplicationName, IdentityName, IdentityValue, AccountReference.RelationClassifierID as RelationClassifierID, RelationClassifier " +
              "FROM AccountReference " +
              " LEFT JOIN RelationClassifier ON AccountReference.RelationClassifierID = RelationClassifier.RelationClassifierID " +
              "WHERE (IdentityApplicationName is NULL OR IdentityApplicationName = '') AND AccountReferenceID = ?";
            this.oleDbSelectAccountLinkByReferenceID.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountReferenceID", System.Data.OleDb.OleDbType.Integer, 0, "AccountReferenceID"));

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
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountID", System.Data.OleDb.OleDbType.Integer, 0, "AccountID"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityApplicationName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityApplicationName"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityName", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityName"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.OleDb.OleDbParameter("IdentityValue", System.Data.OleDb.OleDbType.VarWChar, 50, "IdentityValue"));
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.OleDb.OleDbParameter("RelationClassifierID", System.Data.OleDb.OleDbType.Integer, 0, "RelationClassifierID"));
            // Bound to the current row version, so a changed AccountReferenceID would target the
            // new key.
            this.oleDbUpdateAccountLink.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountReferenceID", System.Data.OleDb.OleDbType.Integer, 0, "AccountReferenceID"));

            // 
            // oleDbUpdateAccountLinkMessage
            // 
            this.oleDbUpdateAccountLinkMeassage.CommandText = "Update AccountReference Set " +
                " Message = ? " +
                " WHERE AccountReferenceID = ?";
            // Values longer than the 255-character parameter size may be cut or refused by the
            // provider.
            this.oleDbUpdateAccountLinkMeassage.Parameters.Add(new System.Data.OleDb.OleDbParameter("Message", System.Data.OleDb.OleDbType.VarWChar, 255, "Message"));
            this.oleDbUpdateAccountLinkMeassage.Parameters.Add(new System.Data.OleDb.OleDbParameter("AccountReferenceID", System.Data.OleDb.OleDbType.Integer, 0, "AccountReferenceID"));
        }
    }
}
