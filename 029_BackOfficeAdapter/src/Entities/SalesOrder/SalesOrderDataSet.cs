/*
 * Builds the ODBC commands that read and write sales orders and their line items for the
 * SalesOrderSchema typed DataSet it extends. The parameterless constructor creates eleven
 * commands, and InitializeParameter gives most of them their SQL and parameters. The connection is
 * attached only afterwards, by the OdbcConnection setter or the overload that calls it, and must
 * be set before any command runs. DataAdapterUpdate hooks onRowUpdated into an adapter so each
 * inserted sales order row receives its database-generated SalesOrderID. The update and delete
 * commands use optimistic concurrency: they compare every column with the row's original values,
 * so a row changed in the database since it was read matches nothing.
 */
using System.Data;
using System.Data.Odbc;

namespace BackOffice.Adapter.Entities.SalesOrder
{
	public class SalesOrderDataSet : SalesOrderSchema
	{
		/// <summary>
		/// Last connection passed to the setter; null until then, including while the constructor
		/// runs InitializeParameter.
		/// </summary>
		private OdbcConnection	oleDbConnection;

        /// <summary>
        /// Internal, so code elsewhere in the assembly can hand these commands to data adapters or
        /// run them; their Connection is whatever the setter last assigned.
        /// </summary>
        internal OdbcCommand oleDbSelectSalesOrder;
        internal OdbcCommand oleDbSelectSingleSalesOrder;
        internal OdbcCommand oleDbSelectSalesOrderIDsByCustomerSince;
        internal OdbcCommand oleDbInsertSalesOrder;
        internal OdbcCommand oleDbInsertSalesOrderLineItem;
        internal OdbcCommand oleDbUpdateSalesOrder;
        internal OdbcCommand oleDbUpdateSalesOrderLineItem;
        internal OdbcCommand oleDbDeleteSalesOrderLineItem;
        internal OdbcCommand oleDbSelectSingleSalesOrderLineItem;
        internal OdbcCommand oleDbSelectSalesByCustomerSince;
        internal OdbcCommand oleDbSelectSalesOrderDetailsBySalesOrderID;

        public SalesOrderDataSet()
        {
            this.oleDbSelectSalesOrder = new OdbcCommand();
            this.oleDbSelectSingleSalesOrder = new OdbcCommand();
            this.oleDbSelectSalesOrderIDsByCustomerSince = new OdbcCommand();
            this.oleDbSelectSalesByCustomerSince = new OdbcCommand();
            this.oleDbInsertSalesOrder = new OdbcCommand();
            this.oleDbInsertSalesOrderLineItem = new OdbcCommand();
            this.oleDbUpdateSalesOrder = new OdbcCommand();
            this.oleDbUpdateSalesOrderLineItem = new OdbcCommand();
            this.oleDbDeleteSalesOrderLineItem = new OdbcCommand();
            this.oleDbSelectSingleSalesOrderLineItem = new OdbcCommand();
            this.oleDbSelectSalesOrderDetailsBySalesOrderID = new OdbcCommand();
            this.InitializeParameter();
        }

        /// <summary>
        /// this() runs first and builds the commands, so the setter called below has commands to
        /// attach the connection to.
        /// </summary>
        public SalesOrderDataSet( OdbcConnection oleDbConnection ) : this()
        {
            OdbcConnection = oleDbConnection;
        }

        /// <summary>
        /// Set-only: assigns the same connection to each of the eleven commands, so setting it
        /// again moves them all to the new connection. Nothing is opened here; whoever executes a
        /// command opens the connection or lets a data adapter do it.
        /// </summary>
        public OdbcConnection OdbcConnection
        {
            set
            {
                this.oleDbConnection = value;

                this.oleDbSelectSalesOrder.Connection = this.oleDbConnection;
                this.oleDbSelectSingleSalesOrder.Connection = this.oleDbConnection;
                this.oleDbSelectSalesOrderIDsByCustomerSince.Connection = this.oleDbConnection;
                this.oleDbInsertSalesOrder.Connection = this.oleDbConnection;
                this.oleDbInsertSalesOrderLineItem.Connection = this.oleDbConnection;
                this.oleDbUpdateSalesOrder.Connection = this.oleDbConnection;
                this.oleDbUpdateSalesOrderLineItem.Connection = this.oleDbConnection;
                this.oleDbDeleteSalesOrderLineItem.Connection = this.oleDbConnection;
                this.oleDbSelectSingleSalesOrderLineItem.Connection = this.oleDbConnection;
                this.oleDbSelectSalesByCustomerSince.Connection = this.oleDbConnection;
                this.oleDbSelectSalesOrderDetailsBySalesOrderID.Connection = this.oleDbConnection;
            }
        }

        /// <summary>
        /// Update sends each added, changed or deleted row of tableName through the adapter's own
        /// insert, update and delete commands and raises RowUpdated after each one. That lets
        /// onRowUpdated copy a generated key into the row before the adapter accepts its changes.
        /// Each call subscribes again, so passing the same adapter twice runs the handler twice per
        /// row.
        /// </summary>
        public void DataAdapterUpdate( OdbcDataAdapter dataAdapter, string tableName )
		{
			// The handler is added before Update so it sees every row written by this call.
			dataAdapter.RowUpdated += new OdbcRowUpdatedEventHandler( onRowUpdated );
			dataAdapter.Update( this, tableName );
		}

		private void onRowUpdated( object sender, OdbcRowUpdatedEventArgs args )
		{
			// Rows that are not SalesOrderRow give null here and are left alone.
			SalesOrderRow row = args.Row as SalesOrderRow;
			if ( row != null )
			{
				// last_insert_rowid() is scoped to the connection. It must run on the connection that
				// executed the INSERT, before any other insert on it.
				OdbcCommand comm = new OdbcCommand( "SELECT last_insert_rowid()", args.Command.Connection, args.Command.Transaction );
				// The query reuses the update command's transaction because an ODBC command on a
				// connection with a pending local transaction must be enlisted in it. It is built
				// for every sales order row but run only after an INSERT; updated rows keep their
				// existing key.
				if ( args.StatementType == StatementType.Insert )
				{
					// Example: the database assigns 42 to the new row, ExecuteScalar returns it as
					// an object, Convert.ToInt32 gives 42, and the row's SalesOrderID becomes 42,
					// so the row matches the database once its changes are accepted. A key above
					// Int32.MaxValue would make Convert.ToInt32 throw OverflowException.
					int ID = System.Convert.ToInt32(comm.ExecuteScalar());
					row.SalesOrderID = ID;
				}
			}
		}
		
		/// <summary>
		/// Placeholders are positional: ODBC binds each ? to the parameter at the same index, so
		/// the order of Parameters.Add calls must match the order of ? in the SQL, and the names
		/// are labels only. Each source column names the DataTable column the adapter reads the
		/// value from. Parameters are cleared first so a second run would not append duplicates.
		/// </summary>
		private void InitializeParameter()
		{
            this.oleDbSelectSalesOrder.Parameters.Clear();
            this.oleDbSelectSingleSalesOrder.Parameters.Clear();
            this.oleDbSelectSalesOrderIDsByCustomerSince.Parameters.Clear();
            this.oleDbInsertSalesOrder.Parameters.Clear();
            this.oleDbInsertSalesOrderLineItem.Parameters.Clear();
            this.oleDbUpdateSalesOrder.Parameters.Clear();
            this.oleDbUpdateSalesOrderLineItem.Parameters.Clear();
            this.oleDbDeleteSalesOrderLineItem.Parameters.Clear();
            this.oleDbSelectSingleSalesOrderLineItem.Parameters.Clear();
            this.oleDbSelectSalesByCustomerSince.Parameters.Clear();
			
            // Unfiltered: returns all sales orders.
            this.oleDbSelectSalesOrder.CommandText = "SELECT Amount, CustomerID, DateOfEntry, S_City, S_Country, S_Number, S_PostalCode, S_Street, SalesOrderID FROM SalesOrder";
            this.oleDbSelectSingleSalesOrder.CommandText = "SELECT Amount, CustomerID, DateOfEntry, S_City, S_Country, S_Number, S_PostalCode, S_Street, SalesOrderID FROM SalesOrder" +
													  " WHERE SalesOrderID = ?";
            // Size 0 is accepted for fixed-size types such as Int; only the NVarChar parameters
            // below give a size.
            this.oleDbSelectSingleSalesOrder.Parameters.Add( new OdbcParameter( "SalesOrderID", OdbcType.Int, 0, "SalesOrderID" ) );
			
            // The cutoff is inclusive: with a cutoff of midnight, an order entered exactly at
            // midnight is returned. The two parameters follow the order of the placeholders, with
            // CustomerID first.
            this.oleDbSelectSalesOrderIDsByCustomerSince.CommandText = "SELECT SalesOrderID FROM SalesOrder" +
												 " WHERE CustomerID = ? AND DateOfEntry >= ?";
            this.oleDbSelectSalesOrderIDsByCustomerSince.Parameters.Add( new OdbcParameter( "CustomerID", OdbcType.Int, 0, "CustomerID" ) );
            this.oleDbSelectSalesOrderIDsByCustomerSince.Parameters.Add( new OdbcParameter( "DateOfEntry", OdbcType.DateTime, 0, "DateOfEntry" ) );

            // Same filter as the IDs query, but it returns a summary of each order instead of just
            // its ID.
            this.oleDbSelectSalesByCustomerSince.CommandText = "SELECT SalesOrderID, CustomerID, Amount, DateOfEntry FROM SalesOrder" +
                                                      " WHERE CustomerID = ? AND DateOfEntry >= ?";
            this.oleDbSelectSalesByCustomerSince.Parameters.Add( new OdbcParameter( "CustomerID", OdbcType.Int, 0, "CustomerID" ) );
            this.oleDbSelectSalesByCustomerSince.Parameters.Add( new OdbcParameter( "DateOfEntry", OdbcType.DateTime, 0, "DateOfEntry" ) );
			
			// SalesOrderID is left out so the database generates it, and onRowUpdated reads it
			// back. There are eight columns, eight placeholders and eight parameters below, all in
			// the same order.
			this.oleDbInsertSalesOrder.CommandText = "INSERT INTO SalesOrder" +
												"(Amount, CustomerID, DateOfEntry, S_City, S_Country, S_Number," +
												" S_PostalCode, S_Street)" +
												" VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "Amount", OdbcType.Double, 0, "Amount" ) );
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "CustomerID", OdbcType.Int, 0, "CustomerID" ) );
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "DateOfEntry", OdbcType.DateTime, 0, "DateOfEntry" ) );
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "S_City", OdbcType.NVarChar, 50, "S_City" ) );
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "S_Country", OdbcType.NVarChar, 50, "S_Country" ) );
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "S_Number", OdbcType.NVarChar, 50, "S_Number" ) );
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "S_PostalCode", OdbcType.NVarChar, 50, "S_PostalCode" ) );
			this.oleDbInsertSalesOrder.Parameters.Add( new OdbcParameter( "S_Street", OdbcType.NVarChar, 50, "S_Street" ) );
			
			// SalesOrderID is taken from the line-item row itself, so it must already hold the
			// order's database ID; for a new order that ID exists only after the order row has
			// been inserted and onRowUpdated has written it back.
			this.oleDbInsertSalesOrderLineItem.CommandText = "INSERT INTO SalesOrderLineItem" +
															 "(NumberOfUnits, Price, ProductID, SalesOrderID) VALUES (?, ?, ?, ?)";
			// At this point oleDbConnection is still null; the commands get their connection later
			// from the OdbcConnection setter.
			this.oleDbInsertSalesOrderLineItem.Connection = this.oleDbConnection;
			this.oleDbInsertSalesOrderLineItem.Parameters.Add( new OdbcParameter( "NumberOfUnits", OdbcType.Int, 0, "NumberOfUnits" ) );
			this.oleDbInsertSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Price", OdbcType.Double, 0, "Price" ) );
			this.oleDbInsertSalesOrderLineItem.Parameters.Add( new OdbcParameter( "ProductID", OdbcType.Int, 0, "ProductID" ) );
			this.oleDbInsertSalesOrderLineItem.Parameters.Add( new OdbcParameter( "SalesOrderID", OdbcType.Int, 0, "SalesOrderID" ) );
			
			// Returns each line item of the sales order given by SalesOrderID.
			this.oleDbSelectSingleSalesOrderLineItem.CommandText = "SELECT NumberOfUnits, Price, ProductID, SalesOrderID, SalesOrderLineItemID" +
																 " FROM SalesOrderLineItem WHERE SalesOrderID = ?";
			this.oleDbSelectSingleSalesOrderLineItem.Connection = this.oleDbConnection;
			this.oleDbSelectSingleSalesOrderLineItem.Parameters.Add( new OdbcParameter( "SalesOrderID", OdbcType.Int, 0, "SalesOrderID" ) );

			// There are twenty-five placeholders: eight SET values, the original key, then each of
			// the eight columns twice. AND binds tighter than OR, so each check reads (col =
			// original) OR (original IS NULL AND col IS NULL). Example: if S_City was null when
			// read, S_City = NULL is never true, and the second branch matches only if the stored
			// S_City is still null. When no row matches, the adapter reports a concurrency
			// violation instead of silently updating nothing.
			this.oleDbUpdateSalesOrder.CommandText = "UPDATE SalesOrder" +
												" SET Amount = ?, CustomerID = ?, DateOfEntry = ?, S_City = ?, S_Country = ?," +
												" S_Number = ?, S_PostalCode = ?, S_Street = ? " +
												" WHERE (SalesOrderID = ?) AND (Amount = ? OR ? IS NULL AND Amount IS NULL) AND" +
												" (CustomerID = ? OR ? IS NULL AND CustomerID IS NULL) AND" +
												" (DateOfEntry = ? OR ? IS NULL AND DateOfEntry IS NULL) AND (S_City = ? OR ? IS NULL AND S_City IS NULL)" +
												" AND (S_Country = ? OR ? IS NULL AND S_Country IS NULL)AND (S_Number = ? OR ? IS NULL AND S_Number IS NULL)" +
												" AND (S_PostalCode = ? OR ? IS NULL AND S_PostalCode IS NULL) AND (S_Street = ? OR ? IS NULL AND S_Street IS NULL)";
			// The first eight parameters take the row's current values for the SET list.
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Amount", OdbcType.Double, 0, "Amount" ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "CustomerID", OdbcType.Int, 0, "CustomerID" ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "DateOfEntry", OdbcType.DateTime, 0, "DateOfEntry" ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "S_City", OdbcType.NVarChar, 50, "S_City" ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "S_Country", OdbcType.NVarChar, 50, "S_Country" ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "S_Number", OdbcType.NVarChar, 50, "S_Number" ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "S_PostalCode", OdbcType.NVarChar, 50, "S_PostalCode" ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "S_Street", OdbcType.NVarChar, 50, "S_Street" ) );
			// Each original value is bound twice, as Original_X and Original_X1, because each
			// check uses it in two placeholders. DataRowVersion.Original makes the WHERE target
			// the values as loaded, even if the row's SalesOrderID was changed locally.
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_SalesOrderID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "SalesOrderID", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_Amount", OdbcType.Double, 0, ParameterDirection.Input, false, 0, 0, "Amount", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_Amount1", OdbcType.Double, 0, ParameterDirection.Input, false, 0, 0, "Amount", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_CustomerID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "CustomerID", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_CustomerID1", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "CustomerID", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_DateOfEntry", OdbcType.DateTime, 0, ParameterDirection.Input, false, 0, 0, "DateOfEntry", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_DateOfEntry1", OdbcType.DateTime, 0, ParameterDirection.Input, false, 0, 0, "DateOfEntry", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_City", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_City", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_City1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_City", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_Country", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_Country", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_Country1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_Country", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_Number", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_Number", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_Number1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_Number", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_PostalCode", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_PostalCode", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_PostalCode1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_PostalCode", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_Street", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_Street", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrder.Parameters.Add( new OdbcParameter( "Original_S_Street1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "S_Street", DataRowVersion.Original, null ) );
			
			// There are thirteen placeholders: four SET values, the original key, and each of four
			// columns twice, with the same null-safe comparison as the sales order update. Since
			// SalesOrderID is in the SET list, an update can move a line item to another order.
			this.oleDbUpdateSalesOrderLineItem.CommandText = "UPDATE SalesOrderLineItem SET NumberOfUnits = ?, Price = ?, ProductID = ?, SalesOrderID = ?" +
														   " WHERE (SalesOrderLineItemID = ?) AND (NumberOfUnits = ? OR ? IS NULL AND NumberOfUnits IS NULL)" +
														   " AND (Price = ? OR ? IS NULL AND Price IS NULL) AND (ProductID = ? OR ? IS NULL AND ProductID IS NULL)" +
														   " AND (SalesOrderID = ? OR ? IS NULL AND SalesOrderID IS NULL)";
			this.oleDbUpdateSalesOrderLineItem.Connection = this.oleDbConnection;
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "NumberOfUnits", OdbcType.Int, 0, "NumberOfUnits" ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Price", OdbcType.Double, 0, "Price" ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "ProductID", OdbcType.Int, 0, "ProductID" ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "SalesOrderID", OdbcType.Int, 0, "SalesOrderID" ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_SalesOrderLineItemID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "SalesOrderLineItemID", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_NumberOfUnits", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "NumberOfUnits", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_NumberOfUnits1", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "NumberOfUnits", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_Price", OdbcType.Double, 0, ParameterDirection.Input, false, 0, 0, "Price", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_Price1", OdbcType.Double, 0, ParameterDirection.Input, false, 0, 0, "Price", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_ProductID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "ProductID", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_ProductID1", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "ProductID", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_SalesOrderID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "SalesOrderID", DataRowVersion.Original, null ) );
			this.oleDbUpdateSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_SalesOrderID1", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "SalesOrderID", DataRowVersion.Original, null ) );
			
			// All nine placeholders are bound to original values because a deleted row has no
			// current version. Its original values must still match the database, or the delete is
			// reported as a concurrency violation.
			this.oleDbDeleteSalesOrderLineItem.CommandText = "DELETE FROM SalesOrderLineItem WHERE (SalesOrderLineItemID = ?) AND" +
															" (NumberOfUnits = ? OR ? IS NULL AND NumberOfUnits IS NULL) AND (Price = ? OR ? IS NULL AND Price IS NULL)" +
															" AND (ProductID = ? OR ? IS NULL AND ProductID IS NULL) AND (SalesOrderID = ? OR ? IS NULL AND SalesOrderID IS NULL)";
			this.oleDbDeleteSalesOrderLineItem.Connection = this.oleDbConnection;
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_SalesOrderLineItemID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "SalesOrderLineItemID", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_NumberOfUnits", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "NumberOfUnits", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_NumberOfUnits1", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "NumberOfUnits", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_Price", OdbcType.Double, 0, ParameterDirection.Input, false, 0, 0, "Price", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_Price1", OdbcType.Double, 0, ParameterDirection.Input, false, 0, 0, "Price", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_ProductID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "ProductID", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_ProductID1", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "ProductID", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_SalesOrderID", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "SalesOrderID", DataRowVersion.Original, null ) );
			this.oleDbDeleteSalesOrderLineItem.Parameters.Add( new OdbcParameter( "Original_SalesOrderID1", OdbcType.Int, 0, ParameterDirection.Input, false, 0, 0, "SalesOrderID", DataRowVersion.Original, null ) );
		}
	}
}
