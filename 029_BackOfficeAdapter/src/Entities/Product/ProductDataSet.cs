namespace BackOffice.Adapter.Entities.Product
{
    using System.Data;
    using System.Data.OleDb;

    /// <summary>
    /// Keeps the prepared OLE DB commands for the Product table. Every command takes its values
    /// from the row column named in each parameter.
    /// </summary>
    public class ProductDataSet : ProductSchema
    {
        private OleDbConnection oleDbConnection;
        internal OleDbCommand oleDbSelectProduct;
        internal OleDbCommand oleDbSelectSingleProduct;
        internal OleDbCommand oleDbSelectActiveProductIDs;
        internal OleDbCommand oleDbSelectModifiedProductIDs;
        internal OleDbCommand oleDbInsertProduct;
        internal OleDbCommand oleDbUpdateProduct;
        internal OleDbCommand oleDbDeleteProduct;
        internal OleDbCommand oleDbDeleteSingleProduct;

        /// <summary>
        /// Builds every command and its parameters. The commands have no connection until the
        /// OleDbConnection property is set.
        /// </summary>
        public ProductDataSet()
        {
            this.oleDbSelectProduct = new OleDbCommand();
            this.oleDbSelectSingleProduct = new OleDbCommand();
            this.oleDbSelectActiveProductIDs = new OleDbCommand();
            this.oleDbSelectModifiedProductIDs = new OleDbCommand();
            this.oleDbInsertProduct = new OleDbCommand();
            this.oleDbUpdateProduct = new OleDbCommand();
            this.oleDbDeleteProduct = new OleDbCommand();
            this.oleDbDeleteSingleProduct = new OleDbCommand();

            this.InitializeParameter();
        }

        public ProductDataSet(OleDbConnection oleDbConnection)
            : this()
        {
            OleDbConnection = oleDbConnection;
        }

        /// <summary>
        /// Points all eight commands at one connection. Setting null detaches them all.
        /// </summary>
        public OleDbConnection OleDbConnection
        {
            set
            {
                this.oleDbConnection = value;
                this.oleDbSelectProduct.Connection = oleDbConnection;
                this.oleDbSelectSingleProduct.Connection = oleDbConnection;
                this.oleDbSelectActiveProductIDs.Connection = oleDbConnection;
                this.oleDbSelectModifiedProductIDs.Connection = oleDbConnection;
                this.oleDbInsertProduct.Connection = oleDbConnection;
                this.oleDbUpdateProduct.Connection = oleDbConnection;
                this.oleDbDeleteProduct.Connection = oleDbConnection;
                this.oleDbDeleteSingleProduct.Connection = oleDbConnection;
            }
        }
        private void InitializeParameter()
        {
            // Clearing first means a repeat call leaves a single set of parameters on each
            // command, not duplicates.
            this.oleDbSelectProduct.Parameters.Clear();
            this.oleDbSelectSingleProduct.Parameters.Clear();
            this.oleDbSelectActiveProductIDs.Parameters.Clear();
            this.oleDbSelectModifiedProductIDs.Parameters.Clear();
            this.oleDbInsertProduct.Parameters.Clear();
            this.oleDbUpdateProduct.Parameters.Clear();
            this.oleDbDeleteProduct.Parameters.Clear();
            this.oleDbDeleteSingleProduct.Parameters.Clear();

            // The list query leaves out Unit and Description. Only the single-product query reads
            // them.
            this.oleDbSelectProduct.CommandText = "SELECT ModifyDate, Name, ProductID, Status, UnitPrice FROM Product";

            this.oleDbSelectSingleProduct.CommandText = @"SELECT ModifyDate, Name, ProductID, Status, UnitPrice, Unit, Description FROM Product WHERE ProductID = ?";
            this.oleDbSelectSingleProduct.Parameters.Add(new OleDbParameter("ProductID", OleDbType.Integer, 0, "ProductID"));

            this.oleDbSelectActiveProductIDs.CommandText = @"SELECT ProductID, Name FROM Product WHERE Status = true";

            // The comparison is strict, so a product changed exactly at the given date is not
            // returned. Results come oldest change first.
            this.oleDbSelectModifiedProductIDs.CommandText = @"SELECT ProductID, ModifyDate, Name FROM Product WHERE ModifyDate > ? ORDER BY ModifyDate";
            this.oleDbSelectModifiedProductIDs.Parameters.Add(new OleDbParameter("ModifyDate", OleDbType.Date, 0, "ModifyDate"));

            // OLE DB binds by position. The parameters below must be added in the same order as
            // the ? marks.
            this.oleDbInsertProduct.CommandText = @"INSERT INTO Product(ModifyDate, Name, Status, UnitPrice) VALUES (?, ?, ?, ?)";
            this.oleDbInsertProduct.Parameters.Add(new OleDbParameter("ModifyDate", OleDbType.Date, 0, "ModifyDate"));
            this.oleDbInsertProduct.Parameters.Add(new OleDbParameter("Name", OleDbType.VarWChar, 50, "Name"));
            this.oleDbInsertProduct.Parameters.Add(new OleDbParameter("Status", OleDbType.Boolean, 2, "Status"));
            this.oleDbInsertProduct.Parameters.Add(new OleDbParameter("UnitPrice", OleDbType.Currency, 0, "UnitPrice"));

            // A change only applies if the stored row still holds the values that were read.
            // Otherwise no row matches and nothing is written. Each nullable column is tested
            // twice, with a second ? for the IS NULL branch. So a value read as null matches a
            // stored null. Status has no null branch, so a row whose read Status is null never
            // matches.
            this.oleDbUpdateProduct.CommandText = @"UPDATE Product SET ModifyDate = ?, Name = ?, Status = ?, UnitPrice = ? WHERE (ProductID = ?) AND (ModifyDate = ? OR ? IS NULL AND ModifyDate IS NULL) AND (Name = ? OR ? IS NULL AND Name IS NULL) AND (Status = ?) AND (UnitPrice = ? OR ? IS NULL AND UnitPrice IS NULL)";
            // These four feed the SET list and use the row's current values.
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("ModifyDate", OleDbType.Date, 0, "ModifyDate"));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Name", OleDbType.VarWChar, 50, "Name"));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Status", OleDbType.Boolean, 2, "Status"));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("UnitPrice", OleDbType.Currency, 0, "UnitPrice"));
            // These eight feed the WHERE clause and use the values as first read
            // (DataRowVersion.Original). Each "1" parameter repeats its column for the "? IS NULL"
            // mark. That gives 4 + 8 = 12 parameters for 12 marks.
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_ProductID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ProductID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_ModifyDate", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_ModifyDate1", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_Name", OleDbType.VarWChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_Name1", OleDbType.VarWChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_Status", OleDbType.Boolean, 2, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Status", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_UnitPrice", OleDbType.Currency, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OleDbParameter("Original_UnitPrice1", OleDbType.Currency, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));

            // Uses the same match rule as the update, so a product changed since it was read is
            // not removed.
            this.oleDbDeleteProduct.CommandText = @"DELETE FROM Product WHERE (ProductID = ?) AND (ModifyDate = ? OR ? IS NULL AND ModifyDate IS NULL) AND (Name = ? OR ? IS NULL AND Name IS NULL) AND (Status = ?) AND (UnitPrice = ? OR ? IS NULL AND UnitPrice IS NULL)";
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_ProductID", OleDbType.Integer, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ProductID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_ModifyDate", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_ModifyDate1", OleDbType.Date, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_Name", OleDbType.VarWChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_Name1", OleDbType.VarWChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_Status", OleDbType.Boolean, 2, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Status", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_UnitPrice", OleDbType.Currency, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OleDbParameter("Original_UnitPrice1", OleDbType.Currency, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));

            // Removes by key alone, whatever the row now holds.
            this.oleDbDeleteSingleProduct.CommandText = @"DELETE FROM Product WHERE (ProductID = ?)";
            this.oleDbDeleteSingleProduct.Parameters.Add(new OleDbParameter("ProductID", OleDbType.Integer, 0, "ProductID"));
        }
    }
}
