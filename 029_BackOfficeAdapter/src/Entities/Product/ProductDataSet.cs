/*
 * Holds a fixed set of ODBC commands that read, insert, update and delete rows of the Product
 * table, on top of a ProductSchema base. The parameterless constructor creates eight commands and
 * fills in their SQL text and parameter lists, but gives them no connection. The connection comes
 * later, through the second constructor or the write-only OdbcConnection property, which points
 * every command at that one connection. The update command and one of the two delete commands
 * match each row against its original values, so they change nothing when the stored row differs
 * from what was read.
 */
namespace BackOffice.Adapter.Entities.Product
{
    using System.Data;
    using System.Data.Odbc;

    public class ProductDataSet : ProductSchema
    {
        /// <summary>
        /// Kept so the setter can hand the same connection to every command.
        /// </summary>
        private OdbcConnection oleDbConnection;
        /// <summary>
        /// The commands are internal, so other code in the assembly executes them directly; each
        /// runs on the connection last assigned through OdbcConnection.
        /// </summary>
        internal OdbcCommand oleDbSelectProduct;
        internal OdbcCommand oleDbSelectSingleProduct;
        internal OdbcCommand oleDbSelectActiveProductIDs;
        internal OdbcCommand oleDbSelectModifiedProductIDs;
        internal OdbcCommand oleDbInsertProduct;
        internal OdbcCommand oleDbUpdateProduct;
        internal OdbcCommand oleDbDeleteProduct;
        internal OdbcCommand oleDbDeleteSingleProduct;

        /// <summary>
        /// Builds every command and its parameters. The commands have no connection until the
        /// OdbcConnection property is set.
        /// </summary>
        public ProductDataSet()
        {
            this.oleDbSelectProduct = new OdbcCommand();
            this.oleDbSelectSingleProduct = new OdbcCommand();
            this.oleDbSelectActiveProductIDs = new OdbcCommand();
            this.oleDbSelectModifiedProductIDs = new OdbcCommand();
            this.oleDbInsertProduct = new OdbcCommand();
            this.oleDbUpdateProduct = new OdbcCommand();
            this.oleDbDeleteProduct = new OdbcCommand();
            this.oleDbDeleteSingleProduct = new OdbcCommand();

            // Must run after all eight commands exist, because it dereferences every one of them.
            this.InitializeParameter();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the commands and their parameters exist
        /// before the connection is assigned to them.
        /// </summary>
        public ProductDataSet(OdbcConnection oleDbConnection)
            : this()
        {
            OdbcConnection = oleDbConnection;
        }

        /// <summary>
        /// Replaces the connection on all eight commands at once; a new command field must be added
        /// here too, or it keeps no connection.
        /// </summary>
        public OdbcConnection OdbcConnection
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
        /// <summary>
        /// Clears each parameter list first, so running this again rebuilds the lists instead of
        /// doubling them. ODBC binds the ? placeholders by position, so the order of the Add calls
        /// must follow the order of ? in each SQL text; the parameter names play no part in
        /// binding.
        /// </summary>
        private void InitializeParameter()
        {
            this.oleDbSelectProduct.Parameters.Clear();
            this.oleDbSelectSingleProduct.Parameters.Clear();
            this.oleDbSelectActiveProductIDs.Parameters.Clear();
            this.oleDbSelectModifiedProductIDs.Parameters.Clear();
            this.oleDbInsertProduct.Parameters.Clear();
            this.oleDbUpdateProduct.Parameters.Clear();
            this.oleDbDeleteProduct.Parameters.Clear();
            this.oleDbDeleteSingleProduct.Parameters.Clear();

            // Takes no parameters and leaves out Unit and Description, which only the single-row
            // select returns.
            this.oleDbSelectProduct.CommandText = "SELECT ModifyDate, Name, ProductID, Status, UnitPrice FROM Product";

            this.oleDbSelectSingleProduct.CommandText = @"SELECT ModifyDate, Name, ProductID, Status, UnitPrice, Unit, Description FROM Product WHERE ProductID = ?";
            // Source column ProductID ties the value to that column of a data row; otherwise the
            // caller sets Value before executing.
            this.oleDbSelectSingleProduct.Parameters.Add(new OdbcParameter("ProductID", OdbcType.Int, 0, "ProductID"));

            // Takes no parameters; returns only the key and name of rows whose Status is set.
            this.oleDbSelectActiveProductIDs.CommandText = @"SELECT ProductID, Name FROM Product WHERE Status = true";

            // The comparison is strict and results are ordered oldest first, so rows whose
            // ModifyDate equals the argument are not returned.
            this.oleDbSelectModifiedProductIDs.CommandText = @"SELECT ProductID, ModifyDate, Name FROM Product WHERE ModifyDate > ? ORDER BY ModifyDate";
            this.oleDbSelectModifiedProductIDs.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));

            // ProductID is not in the column list, so its value comes from the database rather
            // than from the row.
            this.oleDbInsertProduct.CommandText = @"INSERT INTO Product(ModifyDate, Name, Status, UnitPrice) VALUES (?, ?, ?, ?)";
            this.oleDbInsertProduct.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));
            this.oleDbInsertProduct.Parameters.Add(new OdbcParameter("Name", OdbcType.NVarChar, 50, "Name"));
            this.oleDbInsertProduct.Parameters.Add(new OdbcParameter("Status", OdbcType.Bit, 2, "Status"));
            this.oleDbInsertProduct.Parameters.Add(new OdbcParameter("UnitPrice", OdbcType.Double, 0, "UnitPrice"));

            // Twelve placeholders: the first four take the new values, the fifth the original key,
            // and the rest test the original values. Each nullable column appears twice, once as
            // column = ? and once as ? IS NULL, because = never matches NULL in SQL. Status has
            // only an equality test.
            this.oleDbUpdateProduct.CommandText = @"UPDATE Product SET ModifyDate = ?, Name = ?, Status = ?, UnitPrice = ? WHERE (ProductID = ?) AND (ModifyDate = ? OR ? IS NULL AND ModifyDate IS NULL) AND (Name = ? OR ? IS NULL AND Name IS NULL) AND (Status = ?) AND (UnitPrice = ? OR ? IS NULL AND UnitPrice IS NULL)";
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("ModifyDate", OdbcType.DateTime, 0, "ModifyDate"));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Name", OdbcType.NVarChar, 50, "Name"));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Status", OdbcType.Bit, 2, "Status"));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("UnitPrice", OdbcType.Double, 0, "UnitPrice"));
            // DataRowVersion.Original reads the value the row held when it was loaded, not the
            // edited value, so the WHERE clause matches the row as it was read.
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_ProductID", OdbcType.Int, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ProductID", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_ModifyDate", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            // Fills the second placeholder of the ModifyDate pair with the same original value. If
            // that value is null, ModifyDate = NULL fails, but NULL IS NULL AND ModifyDate IS NULL
            // holds, so a row with no date still matches.
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_ModifyDate1", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_Name", OdbcType.NVarChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_Name1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_Status", OdbcType.Bit, 2, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Status", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_UnitPrice", OdbcType.Double, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));
            this.oleDbUpdateProduct.Parameters.Add(new OdbcParameter("Original_UnitPrice1", OdbcType.Double, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));

            // Same row match as the update command: eight placeholders (key, then value and null
            // test for each nullable column, then Status), so a row edited since it was read is
            // not deleted.
            this.oleDbDeleteProduct.CommandText = @"DELETE FROM Product WHERE (ProductID = ?) AND (ModifyDate = ? OR ? IS NULL AND ModifyDate IS NULL) AND (Name = ? OR ? IS NULL AND Name IS NULL) AND (Status = ?) AND (UnitPrice = ? OR ? IS NULL AND UnitPrice IS NULL)";
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_ProductID", OdbcType.Int, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ProductID", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_ModifyDate", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_ModifyDate1", OdbcType.DateTime, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModifyDate", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_Name", OdbcType.NVarChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_Name1", OdbcType.NVarChar, 50, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_Status", OdbcType.Bit, 2, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Status", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_UnitPrice", OdbcType.Double, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));
            this.oleDbDeleteProduct.Parameters.Add(new OdbcParameter("Original_UnitPrice1", OdbcType.Double, 0, ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "UnitPrice", System.Data.DataRowVersion.Original, null));

            // Matches on the key alone, with no check of the other columns, so the row is removed
            // whatever its current values are.
            this.oleDbDeleteSingleProduct.CommandText = @"DELETE FROM Product WHERE (ProductID = ?)";
            this.oleDbDeleteSingleProduct.Parameters.Add(new OdbcParameter("ProductID", OdbcType.Int, 0, "ProductID"));
        }
    }
}
