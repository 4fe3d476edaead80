using System;
using System.Data;
using System.Data.Odbc;

namespace FrontOffice.Adapter.Entities.Product
{
	/// <summary>
	/// ADONET_CreateDataSet
	/// </summary>
	public class ProductDataSet:ProductSchema
	{

		/// <summary>  
		/// Variable/Property-Name: OdbcConnection  
		/// generated Helper Variable 
		/// </summary>  
		private OdbcConnection oleDbConnection;

		/// <summary>  
		/// Variable/Property-Name: OleDbSelectProduct  
		/// generated Helper Variable 
		/// </summary>  
		internal OdbcCommand oleDbSelectProduct;

		/// <summary>  
		/// Variable/Property-Name: OleDbSelectSingleProduct  
		/// generated Helper Variable 
		/// </summary>  
		internal OdbcCommand oleDbSelectSingleProduct;

		/// <summary>  
		/// Variable/Property-Name: OleDbInsertProduct  
		/// generated Helper Variable 
		/// </summary>  
		internal OdbcCommand oleDbInsertProduct;

		/// <summary>  
		/// Variable/Property-Name: oleDbUpdateProduct  
		/// generated Helper Variable 
		/// </summary>  
		internal OdbcCommand oleDbUpdateProduct;

		/// <summary>  
		/// Variable/Property-Name: oleDbDeleteProduct  
		/// generated Helper Variable 
		/// </summary>  
		internal OdbcCommand oleDbDeleteProduct;

		/// <summary>  
		/// Variable/Property-Name: oleDbDeleteSingleProduct  
		/// generated Helper Variable 
		/// </summary>  
		internal OdbcCommand oleDbDeleteSingleProduct;



		/// <summary>  
		/// ADONET_CreateDataSet/
		/// </summary>  
		public ProductDataSet()  
		{ 
			// The commands must exist before InitializeParameter, which clears and fills their
			// parameters.
			this.oleDbSelectProduct = new System.Data.Odbc.OdbcCommand();
			this.oleDbSelectSingleProduct = new System.Data.Odbc.OdbcCommand();
			this.oleDbInsertProduct = new System.Data.Odbc.OdbcCommand();
			this.oleDbUpdateProduct = new System.Data.Odbc.OdbcCommand();
			this.oleDbDeleteProduct = new System.Data.Odbc.OdbcCommand();
			this.oleDbDeleteSingleProduct = new System.Data.Odbc.OdbcCommand();

			// Method call to initialize the parameter definitions in the query objects 
			InitializeParameter();
		}

		/// <summary>  
		/// ADONET_CreateDataSet/Supporting methods  
		/// </summary>  
		/// <param name="oleDbConnection"> read/write - OdbcConnection  
		/// Connection object for setting the properties to the same system </param>
		public ProductDataSet(OdbcConnection oleDbConnection):this()  
		{ 
			// Chaining to this() builds the commands first, so the setter has objects to give the
			// connection to.
			this.OdbcConnection = oleDbConnection;
		}

		/// <summary>  
		/// ADONET_CreateDataSet/
		/// Connection object for setting the properties to the same system 
		/// </summary>  
		public OdbcConnection OdbcConnection
		{
			set
			{
				// The property is write-only. The one connection goes to all six commands, and a
				// command keeps its old connection until the setter runs again.
				this.oleDbConnection = value;
				this.oleDbSelectProduct.Connection = oleDbConnection;
				this.oleDbSelectSingleProduct.Connection = oleDbConnection;
				this.oleDbInsertProduct.Connection = oleDbConnection;
				this.oleDbUpdateProduct.Connection = oleDbConnection;
				this.oleDbDeleteProduct.Connection = oleDbConnection;
				this.oleDbDeleteSingleProduct.Connection = oleDbConnection;
			}
		}

		/// <summary>  
		/// ADONET_CreateDataSet/DataSet.Update 
		/// Update the specified table (DataSet.Table object) using the DataAdapter. 
		/// </summary>  
		public void DataAdapterUpdate(OdbcDataAdapter dataAdapter, string tableName)  
		{
			// Configure the OdbcDataAdapter event handler for self-defined commands. 
			dataAdapter.RowUpdated += new System.Data.Odbc.OdbcRowUpdatedEventHandler(this.onRowUpdated); 
			// Each call adds another handler, so reusing one adapter across calls runs
			// onRowUpdated once per call for every row.
			dataAdapter.Update(this, tableName);
		}

		/// <summary>  
		/// ADONET_CreateDataSet/Assigning the DataAdapter.RowUpdated eventhandler  
		/// </summary>  
		private void onRowUpdated(object sender, OdbcRowUpdatedEventArgs args)  
		{
			// Rows of any other type are passed over.
			ProductSchema.ProductRow currentRow = args.Row as ProductSchema.ProductRow;
			if (currentRow != null)
			{
				// Behavior when the currentRow is successfully persisted 

				// HINT 1: This is how the query, which was formerly SQL Server specific, is formulated agnostically. 

				OdbcCommand querySequence = new OdbcCommand("SELECT last_insert_rowid()", args.Command.Connection);
				// last_insert_rowid() reports the last identity generated on this connection, so this query
				// must share the connection of the insert that just ran. For updates and deletes
				// it is built but never executed.
				if (args.StatementType == System.Data.StatementType.Insert)
				{  
					int seqValue = Convert.ToInt32(querySequence.ExecuteScalar());
					// RowUpdated fires before the adapter accepts the row, so the new key becomes
					// part of the accepted values.
					currentRow.ProductID = seqValue;
				}
			}
		}

		/// <summary>  
		/// ADONET_CreateDataSet/The parameters of all defined command objects are cleared and redefined   
		/// </summary>  
		private void InitializeParameter()  
		{
			// Clearing the parameters of the command objects
			oleDbSelectProduct.Parameters.Clear();
			// Clearing first keeps a repeated call from adding duplicate parameters.
			oleDbSelectSingleProduct.Parameters.Clear();
			oleDbInsertProduct.Parameters.Clear();
			oleDbUpdateProduct.Parameters.Clear();
			oleDbDeleteProduct.Parameters.Clear();
			oleDbDeleteSingleProduct.Parameters.Clear();
			

			// Initializing the command objects 
			oleDbSelectProduct.CommandText = "SELECT Name, ProductID, ReferencePrice, Status, Description, Unit FROM Product";


			// Initializing the command objects 
			oleDbSelectSingleProduct.CommandText = "SELECT Name, ProductID, ReferencePrice, Status, Description, Unit FROM Product WHERE ProductID = ?";
			// Definition of the parameters 
			oleDbSelectSingleProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("ProductID", System.Data.Odbc.OdbcType.Int, 0, "ProductID"));

			// Initializing the command objects 
			oleDbInsertProduct.CommandText = "INSERT INTO Product(Name, ReferencePrice, Status, Description, Unit) VALUES (?, ?, ?, ?, ?)";

			// Definition of the parameters 
			oleDbInsertProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Name", System.Data.Odbc.OdbcType.NVarChar, 50, "Name"));
			// Binding is positional here too, so the order must match the INSERT column list.
			// ProductID is left out because the database assigns it and onRowUpdated reads it
			// back.
			oleDbInsertProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("ReferencePrice", System.Data.Odbc.OdbcType.Double, 0, "ReferencePrice"));
			oleDbInsertProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Status", System.Data.Odbc.OdbcType.Bit, 2, "Status"));
			oleDbInsertProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Description", System.Data.Odbc.OdbcType.NVarChar, 50, "Description"));
			oleDbInsertProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Unit", System.Data.Odbc.OdbcType.NVarChar, 50, "Unit"));


			// Initializing the command objects 
			oleDbUpdateProduct.CommandText = "UPDATE Product SET Name = ?, ReferencePrice = ?, Status = ?, Description = ?, Unit = ? WHERE (ProductID" + 
				" = ?)";

			// Definition of the parameters 
			oleDbUpdateProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Name", System.Data.Odbc.OdbcType.NVarChar, 50, "Name"));
			oleDbUpdateProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("ReferencePrice", System.Data.Odbc.OdbcType.Double, 0, "ReferencePrice"));
			oleDbUpdateProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Status", System.Data.Odbc.OdbcType.Bit, 2, "Status"));
			oleDbUpdateProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Description", System.Data.Odbc.OdbcType.NVarChar, 50, "Description"));
			oleDbUpdateProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Unit", System.Data.Odbc.OdbcType.NVarChar, 50, "Unit"));
			// OLE DB binds the ? markers by position, not by name. These follow the SET list, and
			// ProductID comes last because the WHERE clause is last.
			oleDbUpdateProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("ProductID", System.Data.Odbc.OdbcType.Int, 0, "ProductID"));


			// Initializing the command objects 
			oleDbDeleteProduct.CommandText = "DELETE FROM Product WHERE (ProductID = ?) AND (Name = ? OR ? IS NULL AND Name IS NULL) " + 
				"AND (ReferencePrice = ? OR ? IS NULL AND ReferencePrice IS NULL) AND (Status = ?)";

			// Definition of the parameters 
			oleDbDeleteProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_ProductID", System.Data.Odbc.OdbcType.Int, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ProductID", System.Data.DataRowVersion.Original, null));
			// Name and ReferencePrice each appear twice in the DELETE, so each needs two
			// parameters with the same original value; the second lets a NULL value match a NULL
			// column. Original values make the delete affect zero rows if the stored row has
			// changed, which the adapter reports as a concurrency error. Description and Unit are
			// not compared.
			oleDbDeleteProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_Name", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
			oleDbDeleteProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_Name1", System.Data.Odbc.OdbcType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", System.Data.DataRowVersion.Original, null));
			oleDbDeleteProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_ReferencePrice", System.Data.Odbc.OdbcType.Double, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ReferencePrice", System.Data.DataRowVersion.Original, null));
			oleDbDeleteProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_ReferencePrice1", System.Data.Odbc.OdbcType.Double, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ReferencePrice", System.Data.DataRowVersion.Original, null));
			oleDbDeleteProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("Original_Status", System.Data.Odbc.OdbcType.Bit, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Status", System.Data.DataRowVersion.Original, null));


			// Initializing the command objects 
			oleDbDeleteSingleProduct.CommandText = "DELETE FROM Product WHERE (ProductID = ?)";
			// Definition of the parameters 
			oleDbDeleteSingleProduct.Parameters.Add(new System.Data.Odbc.OdbcParameter("ProductID", System.Data.Odbc.OdbcType.Int, 0, "ProductID"));
		}
	}
}
