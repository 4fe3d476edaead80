/*
 * Acts as a typed customer data set that carries its own ODBC commands for reading and writing the
 * Customer table. The constructor creates the commands and fills in their SQL and parameters, and
 * the connection setter then points every command at one shared connection, so a connection must
 * be assigned before any of them can run. The selects treat a row as live while DeleteDate is
 * null: some return live customers by country, by key or from a starting key, and others return
 * rows created or deleted since a given time. DataAdapterUpdate pushes pending rows through a
 * caller's adapter. After each inserted customer row it reads the generated key back into the
 * row's CustomerID.
 */
namespace BackOffice.Adapter.Entities.Customer
{
	/// <summary>
	/// Inherits CustomerSchema, so this object is itself the data set: the rows the commands read
	/// and write live in the inherited typed tables.
	/// </summary>
	public class CustomerDataSet : CustomerSchema
	{
		/// <summary>
		/// Only the OdbcConnection setter writes this field, and the property has no getter, so the
		/// shared connection cannot be read back out of the object.
		/// </summary>
		private System.Data.Odbc.OdbcConnection _oleDbConnection;

        /// <summary>
        /// These nine commands are internal so that other code in the assembly can attach them to
        /// an adapter or run them. This class itself never executes them; it only reads the
        /// connection of whichever command an adapter ran.
        /// </summary>
        internal System.Data.Odbc.OdbcCommand oleDbSelectCustomer;
        internal System.Data.Odbc.OdbcCommand oleDbSelectCustomerByCountry;
        internal System.Data.Odbc.OdbcCommand oleDbSelectCustomerStartingFrom;
        internal System.Data.Odbc.OdbcCommand oleDbSelectSingleCustomer;
        internal System.Data.Odbc.OdbcCommand oleDbInsertCustomer;
        internal System.Data.Odbc.OdbcCommand oleDbUpdateCustomer;
        internal System.Data.Odbc.OdbcCommand oleDbSelectInsertedCustomer;
        internal System.Data.Odbc.OdbcCommand oleDbSelectInsertedCustomerByCountry;
        internal System.Data.Odbc.OdbcCommand oleDbSelectDeletedCustomer;

        /// <summary>
        /// The nine commands must exist before InitializeParameter runs, because it dereferences
        /// each of them; reversing the order would throw a NullReferenceException. Every command's
        /// connection stays null until the OdbcConnection setter is used.
        /// </summary>
        public CustomerDataSet()
		{
            this.oleDbSelectCustomer = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectCustomerByCountry = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectCustomerStartingFrom = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectSingleCustomer = new System.Data.Odbc.OdbcCommand();
            this.oleDbInsertCustomer = new System.Data.Odbc.OdbcCommand();
            this.oleDbUpdateCustomer = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectInsertedCustomer = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectInsertedCustomerByCountry = new System.Data.Odbc.OdbcCommand();
            this.oleDbSelectDeletedCustomer = new System.Data.Odbc.OdbcCommand();
            this.InitializeParameter();
        }

        /// <summary>
        /// Chains to this() first, so every command is already built and parameterised when the
        /// setter hands each one the connection.
        /// </summary>
        public CustomerDataSet(System.Data.Odbc.OdbcConnection oleDbConnection) : this()
        {
            this.OdbcConnection = oleDbConnection;
        }

        /// <summary>
        /// A set-only property that fans one connection out to all nine commands; assigning null
        /// detaches them all again.
        /// </summary>
        public System.Data.Odbc.OdbcConnection OdbcConnection
        {
            set
            {
                this._oleDbConnection = value;
                this.oleDbSelectCustomer.Connection = this._oleDbConnection;
                this.oleDbSelectCustomerByCountry.Connection = this._oleDbConnection;
                this.oleDbSelectCustomerStartingFrom.Connection = this._oleDbConnection;
                this.oleDbSelectSingleCustomer.Connection = this._oleDbConnection;
                this.oleDbSelectInsertedCustomer.Connection = this._oleDbConnection;
                this.oleDbSelectInsertedCustomerByCountry.Connection = this._oleDbConnection;
                this.oleDbSelectDeletedCustomer.Connection = this._oleDbConnection;
                this.oleDbInsertCustomer.Connection = this._oleDbConnection;
                this.oleDbUpdateCustomer.Connection = this._oleDbConnection;
            }
        }

        /// <summary>
        /// ODBC binds ? markers by position, not by parameter name. The order of the Add calls for
        /// each command must therefore match the order of the ? markers in its SQL, or values land
        /// in the wrong columns. Each collection is cleared first so the parameters are never added
        /// twice.
        /// </summary>
        private void InitializeParameter()
        {
            this.oleDbSelectCustomer.Parameters.Clear();
            this.oleDbSelectCustomerByCountry.Parameters.Clear();
            this.oleDbSelectCustomerStartingFrom.Parameters.Clear();
            this.oleDbSelectSingleCustomer.Parameters.Clear();
            this.oleDbInsertCustomer.Parameters.Clear();
            this.oleDbUpdateCustomer.Parameters.Clear();
            this.oleDbSelectInsertedCustomer.Parameters.Clear();
            this.oleDbSelectInsertedCustomerByCountry.Parameters.Clear();
            this.oleDbSelectDeletedCustomer.Parameters.Clear();
            // Returns every live customer; the DeleteDate is Null test hides soft-deleted rows.
            // The same eighteen-column list appears in the other three full selects, so a schema
            // change has to touch all four.
            this.oleDbSelectCustomer.CommandText = "SELECT AvailableCredit, CreateDate, CreditLimit, CustomerID, DeleteDate, M_City, M_" +
                "Country, M_Number, M_PostalCode, M_Street, Name, PaymentTerms, S_City, S_Coun" +
                "try, S_Number, S_PostalCode, S_Street, TaxCode FROM Customer WHERE DeleteDate " +
                "is Null";
            // One ? marker, bound to the NVarChar(50) M_Country parameter below, matches the
            // mailing country exactly.
            this.oleDbSelectCustomerByCountry.CommandText = "SELECT AvailableCredit, CreateDate, CreditLimit, CustomerID, DeleteDate, M_City, M_" +
                "Country, M_Number, M_PostalCode, M_Street, Name, PaymentTerms, S_City, S_Coun" +
                "try, S_Number, S_PostalCode, S_Street, TaxCode FROM Customer WHERE M_Country =" +
                " ? AND DeleteDate is Null";
            this.oleDbSelectCustomerByCountry.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Country", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Country"));
            // The {0} in this text is a .NET format placeholder, not an ODBC marker. The row limit
            // has to be substituted with string formatting before execution, because only the ?
            // marker is bound. For example, formatting with 100 and binding 500 returns at most
            // 100 live rows whose CustomerID is 500 or more.
            this.oleDbSelectCustomerStartingFrom.CommandText = "SELECT AvailableCredit, CreateDate, CreditLimit, CustomerID, DeleteDate, M_C" +
                "ity, M_Country, M_Number, M_PostalCode, M_Street, Name, PaymentTerms, S_City, S" +
                "_Country, S_Number, S_PostalCode, S_Street, TaxCode FROM Customer  WHERE Custom" +
                "erID >= ? AND DeleteDate is Null LIMIT {0}";
            this.oleDbSelectCustomerStartingFrom.Parameters.Add(new System.Data.Odbc.OdbcParameter("CustomerID", System.Data.Odbc.OdbcType.Int, 0, "CustomerID"));
            // Looks up one live customer by key. A soft-deleted customer yields no row, the same
            // as an unknown ID.
            this.oleDbSelectSingleCustomer.CommandText = "SELECT AvailableCredit, CreateDate, CreditLimit, CustomerID, DeleteDate, M_City, M_" +
                "Country, M_Number, M_PostalCode, M_Street, Name, PaymentTerms, S_City, S_Coun" +
                "try, S_Number, S_PostalCode, S_Street, TaxCode FROM Customer WHERE CustomerID =" +
                " ? AND DeleteDate is Null";
            // Copies the field's current value, which is still null while the constructor runs.
            // The OdbcConnection setter overwrites it later together with the other commands.
            this.oleDbSelectSingleCustomer.Connection = this._oleDbConnection;
            this.oleDbSelectSingleCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("CustomerID", System.Data.Odbc.OdbcType.Int, 0, "CustomerID"));
            // A lighter feed of customers created at or after the bound time, oldest first.
            // Because the test is >=, a row whose CreateDate equals the bound time exactly is
            // included.
            this.oleDbSelectInsertedCustomer.CommandText = "SELECT CustomerID, CreateDate, Name FROM Customer WHERE CreateDate >= ? AND DeleteD" +
                "ate is Null ORDER BY CreateDate";
            this.oleDbSelectInsertedCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("CreateDate", System.Data.Odbc.OdbcType.DateTime, 0, "CreateDate"));
            // Two markers in order, CreateDate then M_Country. The two Add calls below follow that
            // same order, as positional binding requires.
            this.oleDbSelectInsertedCustomerByCountry.CommandText = "SELECT CustomerID, CreateDate, Name FROM Customer WHERE CreateDate >= ? AND M_Count" +
                "ry = ? AND DeleteDate is Null ORDER BY CreateDate";
            this.oleDbSelectInsertedCustomerByCountry.Parameters.Add(new System.Data.Odbc.OdbcParameter("CreateDate", System.Data.Odbc.OdbcType.DateTime, 0, "CreateDate"));
            this.oleDbSelectInsertedCustomerByCountry.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Country", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Country"));
            // This feed has no DeleteDate is Null filter, since it is after deleted rows. A row
            // with a null DeleteDate fails the >= comparison under SQL null rules, so only
            // soft-deleted rows come back.
            this.oleDbSelectDeletedCustomer.CommandText = "SELECT CustomerID, CreateDate, DeleteDate, Name FROM Customer WHERE DeleteDate >= " +
                "? ORDER BY DeleteDate";
            this.oleDbSelectDeletedCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("DeleteDate", System.Data.Odbc.OdbcType.DateTime, 0, "DeleteDate"));
            // CustomerID is left out of the column list so the database generates it; onRowUpdated
            // reads that value back after the insert. The seventeen columns, seventeen ? markers
            // and seventeen parameters below are in the same order.
            this.oleDbInsertCustomer.CommandText = "INSERT INTO Customer(AvailableCredit, CreateDate, CreditLimit, DeleteDate, M_City," +
                " M_Country, M_Number, M_PostalCode, M_Street, Name, PaymentTerms, S_City, S_Cou" +
                "ntry, S_Number, S_PostalCode, S_Street, TaxCode) VALUES (?, ?, ?, ?, ?, ?, ?, ?" +
                ", ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            // Credit amounts are bound as Double (the SQLite ODBC driver takes no Decimal). Dates use
            // DateTime. Every other column is text.
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("AvailableCredit", System.Data.Odbc.OdbcType.Double, 0, "AvailableCredit"));
            // Each parameter's last argument names its source column, so during DataAdapter.Update
            // the adapter copies that column's current value from the row into the parameter
            // before the insert runs.
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("CreateDate", System.Data.Odbc.OdbcType.DateTime, 0, "CreateDate"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("CreditLimit", System.Data.Odbc.OdbcType.Double, 0, "CreditLimit"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("DeleteDate", System.Data.Odbc.OdbcType.DateTime, 0, "DeleteDate"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_City", System.Data.Odbc.OdbcType.NVarChar, 50, "M_City"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Country", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Country"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Number", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Number"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_PostalCode", System.Data.Odbc.OdbcType.NVarChar, 50, "M_PostalCode"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Street", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Street"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Name", System.Data.Odbc.OdbcType.NVarChar, 50, "Name"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("PaymentTerms", System.Data.Odbc.OdbcType.NVarChar, 50, "PaymentTerms"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_City", System.Data.Odbc.OdbcType.NVarChar, 50, "S_City"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_Country", System.Data.Odbc.OdbcType.NVarChar, 50, "S_Country"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_Number", System.Data.Odbc.OdbcType.NVarChar, 50, "S_Number"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_PostalCode", System.Data.Odbc.OdbcType.NVarChar, 50, "S_PostalCode"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_Street", System.Data.Odbc.OdbcType.NVarChar, 50, "S_Street"));
            this.oleDbInsertCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("TaxCode", System.Data.Odbc.OdbcType.NVarChar, 50, "TaxCode"));
            // An optimistic-concurrency update: seventeen SET markers, then CustomerID, then two
            // markers per column, giving 52 parameters in all. AND binds tighter than OR, so each
            // test reads X = orig OR (orig IS NULL AND X IS NULL); a plain = never matches NULL.
            // For example, if M_City was null when the row was loaded and is still null, the first
            // test is unknown, the second is true, and the row matches. If another writer has
            // changed any column, no row is updated, and by default the adapter reports that as a
            // DBConcurrencyException.
            this.oleDbUpdateCustomer.CommandText = @"UPDATE Customer SET AvailableCredit = ?, CreateDate = ?, CreditLimit = ?, DeleteDate = ?, M_City = ?, M_Country = ?, M_Number = ?, M_PostalCode = ?, M_Street = ?, Name = ?, PaymentTerms = ?, S_City = ?, S_Country = ?, S_Number = ?, S_PostalCode = ?, S_Street = ?, TaxCode = ? WHERE (CustomerID = ?) AND (AvailableCredit = ? OR ? IS NULL AND AvailableCredit IS NULL) AND (CreateDate = ? OR ? IS NULL AND CreateDate IS NULL) AND (CreditLimit = ? OR ? IS NULL AND CreditLimit IS NULL) AND (DeleteDate = ? OR ? IS NULL AND DeleteDate IS NULL) AND (M_City = ? OR ? IS NULL AND M_City IS NULL) AND (M_Country = ? OR ? IS NULL AND M_Country IS NULL) AND (M_Number = ? OR ? IS NULL AND M_Number IS NULL) AND (M_PostalCode = ? OR ? IS NULL AND M_PostalCode IS NULL) AND (M_Street = ? OR ? IS NULL AND M_Street IS NULL) AND (Name = ? OR ? IS NULL AND Name IS NULL) AND (PaymentTerms = ? OR ? IS NULL AND PaymentTerms IS NULL) AND (S_City = ? OR ? IS NULL AND S_City IS NULL) AND (S_Country = ? OR ? IS NULL AND S_Country IS NULL) AND (S_Number = ? OR ? IS NULL AND S_Number IS NULL) AND (S_PostalCode = ? OR ? IS NULL AND S_PostalCode IS NULL) AND (S_Street = ? OR ? IS NULL AND S_Street IS NULL) AND (TaxCode = ? OR ? IS NULL AND TaxCode IS NULL)";
            // These seventeen parameters take the row's current, edited values and feed the SET
            // list in column order.
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("AvailableCredit", System.Data.Odbc.OdbcType.Double, 0, "AvailableCredit"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("CreateDate", System.Data.Odbc.OdbcType.DateTime, 0, "CreateDate"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("CreditLimit", System.Data.Odbc.OdbcType.Double, 0, "CreditLimit"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("DeleteDate", System.Data.Odbc.OdbcType.DateTime, 0, "DeleteDate"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_City", System.Data.Odbc.OdbcType.NVarChar, 50, "M_City"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Country", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Country"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Number", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Number"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_PostalCode", System.Data.Odbc.OdbcType.NVarChar, 50, "M_PostalCode"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("M_Street", System.Data.Odbc.OdbcType.NVarChar, 50, "M_Street"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Name", System.Data.Odbc.OdbcType.NVarChar, 50, "Name"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("PaymentTerms", System.Data.Odbc.OdbcType.NVarChar, 50, "PaymentTerms"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_City", System.Data.Odbc.OdbcType.NVarChar, 50, "S_City"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_Country", System.Data.Odbc.OdbcType.NVarChar, 50, "S_Country"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_Number", System.Data.Odbc.OdbcType.NVarChar, 50, "S_Number"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_PostalCode", System.Data.Odbc.OdbcType.NVarChar, 50, "S_PostalCode"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("S_Street", System.Data.Odbc.OdbcType.NVarChar, 50, "S_Street"));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("TaxCode", System.Data.Odbc.OdbcType.NVarChar, 50, "TaxCode"));
            // This constructor form sets the Input direction, not nullable, precision and scale 0,
            // the source column, DataRowVersion.Original and no preset value. Original means the
            // value as it was loaded, so the WHERE clause still finds the stored row when the key
            // or any other field has been edited in memory.
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_CustomerID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CustomerID", System.Data.DataRowVersion.Original, null));
            // Each column appears in two ? markers, the equality test and the IS NULL test, so it
            // needs two parameters that both draw the same original value. The 1 suffix only keeps
            // the names distinct; binding is by position.
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AvailableCredit", System.Data.Odbc.OdbcType.Double, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AvailableCredit", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_AvailableCredit1", System.Data.Odbc.OdbcType.Double, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AvailableCredit", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_CreateDate", System.Data.Odbc.OdbcType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CreateDate", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_CreateDate1", System.Data.Odbc.OdbcType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CreateDate", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_CreditLimit", System.Data.Odbc.OdbcType.Double, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CreditLimit", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_CreditLimit1", System.Data.Odbc.OdbcType.Double, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CreditLimit", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_DeleteDate", System.Data.Odbc.OdbcType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "DeleteDate", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_DeleteDate1", System.Data.Odbc.OdbcType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "DeleteDate", System.Data.DataRowVersion.Original, null));
            // From here on the text columns follow the same pattern as the credit and date columns
            // above, as NVarChar(50) pairs in the WHERE clause's column order.
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_City", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_City", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_City1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_City", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_Country", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_Country", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_Country1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_Country", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_Number", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_Number", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_Number1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_Number", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_PostalCode", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_PostalCode", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_PostalCode1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_PostalCode", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_Street", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_Street", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_M_Street1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "M_Street", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_Name", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_Name1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_PaymentTerms", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "PaymentTerms", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_PaymentTerms1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "PaymentTerms", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_City", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_City", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_City1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_City", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_Country", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_Country", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_Country1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_Country", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_Number", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_Number", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_Number1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_Number", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_PostalCode", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_PostalCode", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_PostalCode1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_PostalCode", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_Street", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_Street", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_S_Street1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "S_Street", System.Data.DataRowVersion.Original, null));
            // TaxCode is the last pair and fills the final two markers of the WHERE clause,
            // completing the 52 parameters.
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_TaxCode", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "TaxCode", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateCustomer.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_TaxCode1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "TaxCode", System.Data.DataRowVersion.Original, null));
        }

		
		/// <summary>
		/// The caller supplies an adapter already set up with its insert and update commands. The
		/// handler is attached before Update so that it sees every row the adapter sends to the
		/// named table.
		/// </summary>
		public void DataAdapterUpdate(System.Data.Odbc.OdbcDataAdapter dataAdapter, string tableName)
		{
			dataAdapter.RowUpdated += new System.Data.Odbc.OdbcRowUpdatedEventHandler(onRowUpdated);
			// Update sends each added or modified row one at a time and raises RowUpdated after
			// each, before the next row goes out. That ordering is what lets the handler read the
			// key of the row just inserted.
			dataAdapter.Update(this, tableName);
		}
		
		/// <summary>
		/// Runs once for each row the adapter has processed. Rows that are not customer rows, and
		/// statements other than inserts, are left untouched.
		/// </summary>
		private void onRowUpdated(object sender, System.Data.Odbc.OdbcRowUpdatedEventArgs args)
		{
			global::System.Data.Odbc.OdbcCommand identityCommand;
			// The as cast yields null for a row of any other table type, so the handler skips it.
			if ((args.Row as CustomerSchema.CustomerRow) != null)
			{
				// last_insert_rowid() returns the last identity generated on this connection. It must
				// therefore run on the insert's own connection, right after that insert and before
				// the next row is sent. Otherwise it would return another row's number.
				identityCommand = new System.Data.Odbc.OdbcCommand("SELECT last_insert_rowid()", args.Command.Connection);
				// Updates already carry their key, so only inserted rows need the generated value
				// read back.
				if ((args.StatementType == System.Data.StatementType.Insert))
				{
					int insertedRowId;
					// ExecuteScalar returns the first column of the first row, the generated
					// rowid. Convert.ToInt32 narrows it and throws OverflowException if the value
					// exceeds the int range. For example, if the insert produced rowid 42,
					// CustomerID becomes 42 in the in-memory row, so it matches the database
					// before the adapter accepts the row's changes.
					insertedRowId = System.Convert.ToInt32(identityCommand.ExecuteScalar());
					((CustomerSchema.CustomerRow)(args.Row)).CustomerID = ((int)(insertedRowId));
				}
			}
		}
    }
}
