using System;
using System.Data;
using System.Data.Odbc;
using FrontOffice.Adapter.Tools;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration;

namespace FrontOffice.Adapter.Entities.Product
{	
	/// <summary>
	/// Entity providing access to the product records.
	/// </summary>
	[Component("Products", "FrontOfficeAdapter")]
	public class Products : LANSANIA.Adapter.Integration.EntityBase, IIdentityProvider
	{
		// member required to access adapter attributes
		private AdapterConfig adapterConfig;

		/// <summary>
		/// Constructor for entity Products.
		/// </summary>
		/// <param name="adapterBase">
		/// Object of the containing adapter class.
		/// </param>
		public Products(LANSANIA.Adapter.Integration.AdapterBase adapterBase) : base(adapterBase)
		{
			// Throws InvalidCastException unless the adapter is an IConfiguration whose
			// configuration is an AdapterConfig.
			adapterConfig = (AdapterConfig)((IConfiguration)adapterBase).GetConfiguration();
		}

		/// <summary>
		/// Implementing the IIdentityProvider interface; returns reference
		/// to itself.
		/// </summary>
		public override IIdentityProvider IdentityProvider 
		{
			// The entity is its own provider, so identities it creates carry the same provider
			// name that the checks below compare against.
			get 
			{
				return this;
			}
		}

		public override bool Exists(Identity identity)
		{
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			// Identities from another provider are rejected, not looked up.
			if(identity.Provider.IdentityProviderName != IdentityProviderName) 
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString() );
			}

			int count;

			using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString)) 
			{
				oleDbConnection.Open();

				OdbcCommand oleDbCommand = oleDbConnection.CreateCommand();
				oleDbCommand.CommandText = "SELECT COUNT (*) FROM Product WHERE ProductID = ?";
				// OLE DB binds ? placeholders by position; the parameter name is only a label. The
				// ID is passed as a string here, but as an int in Update, Delete and GetDocument.
				oleDbCommand.Parameters.AddWithValue("ProductID", Convert.ToString(identity.Value));
				oleDbCommand.CommandType = CommandType.Text;

				count = Convert.ToInt32( oleDbCommand.ExecuteScalar() );
			}

			// Only exactly one matching row counts as existing; zero or several rows return false.
			if ( count == 1 )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Writes a new record to the underlying database.
		/// </summary>
		/// <param name="document">
		/// Object incoming document to be written to the underlying database.
		/// </param>
		public override Identity Add(AisDocument document)
		{
			// Some basic validation;
			// No need to check for GetDocumentType return-value - it never returns null.
			if(null == document) 
			{
				throw new ArgumentNullException("document");
			}

			ProductDocument tDocument = document as ProductDocument;

			if(null == tDocument) 
			{
				string exceptionMessage = "Expected an instance of type '{0}' but got one of '{1}'";
				string exceptionText    = String.Format(exceptionMessage, typeof(ProductDocument), document.GetType());

				throw new ArgumentException( exceptionText );
			}

			// The row is built in a disconnected DataSet and added before the adapter runs, so its
			// Added state makes the update issue an insert.
			ProductDataSet objProductDataSet = new ProductDataSet();
			ProductSchema.ProductDataTable ds_Product = objProductDataSet.Product;
			ProductSchema.ProductRow productRow = ds_Product.NewProductRow();
			Helper.CopyValuesFromAisDocument2DataRow(tDocument, productRow);
			ds_Product.AddProductRow(productRow);

			// Created outside the try so the finally can dispose it even when Open or the insert
			// throws.
			OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString);
			try 
			{	
				// Create a new OdbcDataAdapter.
				OdbcDataAdapter oleDbDataAdapter = new OdbcDataAdapter();
				oleDbDataAdapter.InsertCommand = objProductDataSet.oleDbInsertProduct;

				// Open the connection to the database.
				oleDbConnection.Open();

				objProductDataSet.OdbcConnection = oleDbConnection;

				objProductDataSet.DataAdapterUpdate(oleDbDataAdapter, ds_Product.TableName);
			}
			finally 
			{
				// Close the connection     
				oleDbConnection.Dispose();
			}

			// Reads ProductID from the row after the insert, so it relies on the key having been
			// written back to productRow. A still-null column throws when the typed accessor reads
			// it.
			return new Identity(IdentityProvider, Convert.ToInt32(productRow.ProductID));
		}	

		/// <summary>
		/// Updates a data record with the given identity with the attributes
		/// of the document.
		/// </summary>
		/// <param name="identity">
		/// The identity of the record to update.
		/// </param>
		/// <param name="document">
		/// The document containing the new attributes.
		/// </param>
		public override void Update(Identity identity, AisDocument document)
		{
			
			//////////////////////////////////////////////////////////
			// Check arguments.
			//

			// We do not need to check for null == document.GetDocumentType()
			// as the AisDocument class provides a valid one.

			// Check if the identity/document is not a null reference.
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}
			if(null == document) 
			{
				throw new ArgumentNullException("document");
			}

			// Cast the document parameter to its target type.
			ProductDocument tProductDocument = document as ProductDocument;

			// If the cast failed (the document we've got isn't of type ProductDocument), throw an exception.
			if(null == tProductDocument) 
			{
				string exceptionMessage = "Expected an instance of type '{0}' but got one of '{1}'";
				string exceptionText    = String.Format(exceptionMessage, typeof(ProductDocument), document.GetType());

				throw new ArgumentException( exceptionText );
			}

			// Check if data identity belongs to provider.
			if(identity.Provider.IdentityProviderName != IdentityProviderName) 
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString() );
			}

			//
			// Check arguments.
			//////////////////////////////////////////////////////////

			ProductDataSet objProductSelectSingleProduct = new ProductDataSet();
			ProductSchema.ProductDataTable oProduct = objProductSelectSingleProduct.Product;

			// Convert.ToInt32 throws for an identity value that is not numeric, before any
			// database access.
			objProductSelectSingleProduct.oleDbSelectSingleProduct.Parameters["ProductID"].Value = Convert.ToInt32(identity.Value);

			// Create a new Connection:
			using (OdbcConnection objOleDbConnection = new OdbcConnection(adapterConfig.ConnectionString)) 
			{
				// Create a new OdbcDataAdapter.
				OdbcDataAdapter objOleDbDataAdapter = new OdbcDataAdapter();

				// The connection is not opened here; Fill opens a closed connection itself and
				// closes it again when done.
				objProductSelectSingleProduct.oleDbSelectSingleProduct.Connection = objOleDbConnection;
				objOleDbDataAdapter.SelectCommand = objProductSelectSingleProduct.oleDbSelectSingleProduct;

				// Open the connection and Fill the data identity DataSet.
				objOleDbDataAdapter.Fill(objProductSelectSingleProduct, objProductSelectSingleProduct.Product.TableName);
			}

			// An unknown ID throws before any values are copied or written.
			if (0 == oProduct.Rows.Count)
			{
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
			}

			ProductSchema.ProductRow oProductSingleRow = oProduct[0];
			// Writing into the filled row marks it Modified, so the later Update sends an UPDATE
			// for this single row.
			Helper.CopyValuesFromAisDocument2DataRow(tProductDocument, oProductSingleRow);

			// Update the identity.
			// Create a new Connection:
			using (OdbcConnection objUpdateDataOleDbConnection = new OdbcConnection(adapterConfig.ConnectionString)) 
			{
				// Create a new OdbcDataAdapter.
				OdbcDataAdapter objOleDbDataAdapter = new OdbcDataAdapter();
				objOleDbDataAdapter.UpdateCommand = objProductSelectSingleProduct.oleDbUpdateProduct;

				// Open the connection and write the changes back.
				objUpdateDataOleDbConnection.Open();
				objProductSelectSingleProduct.OdbcConnection = objUpdateDataOleDbConnection;
				objOleDbDataAdapter.Update(objProductSelectSingleProduct, objProductSelectSingleProduct.Product.TableName);
			}
		}

		/// <summary>
		/// Deletes an already existing data record.
		/// </summary>
		/// <param name="identity">
		/// The identity value of the record to delete.
		/// </param>
		public override void Delete(Identity identity)
		{
			//////////////////////////////////////////////////////////
			// Check arguments.
			//

			// Check if the identity/document is not a null reference.
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			// Check if data identity belongs to provider.
			if(identity.Provider.IdentityProviderName != IdentityProviderName) 
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString() );
			}

			//
			// Check arguments.
			//////////////////////////////////////////////////////////


			ProductDataSet objProductDeleteSingleProduct = new ProductDataSet();
			// Deletes directly by command without reading the row first.
			objProductDeleteSingleProduct.oleDbDeleteSingleProduct.Parameters["ProductID"].Value = Convert.ToInt32(identity.Value);

			// Create a new Connection:
			int NumberOfAffectedRecords;
			using (OdbcConnection objDeleteDataOleDbConnection = new OdbcConnection(adapterConfig.ConnectionString)) 
			{
				// Open the connection and execute the delete command.
				objDeleteDataOleDbConnection.Open();

				objProductDeleteSingleProduct.oleDbDeleteSingleProduct.Connection = objDeleteDataOleDbConnection;
				NumberOfAffectedRecords = objProductDeleteSingleProduct.oleDbDeleteSingleProduct.ExecuteNonQuery();
			}
			// Zero affected rows means the product did not exist, and this raises the same
			// exception as Update and GetDocument.
			if ( 0 == NumberOfAffectedRecords)
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));

		}

		/// <summary>
		/// Return a document object holding the values of the record with
		/// the given identity.
		/// </summary>
		/// <param name="identity">
		/// The identity value of the record to retrieve.
		/// </param>
		/// <returns>
		/// An AIS document holding all values of the given record.
		/// </returns>
		public override AisDocument GetDocument(Identity identity)
		{
			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			if(identity.Provider.IdentityProviderName != IdentityProviderName) 
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString() );
			}

			ProductDocument document = (ProductDocument)GetDocumentTemplate();

			ProductDataSet objProductSelectSingleProduct = new ProductDataSet();
			objProductSelectSingleProduct.oleDbSelectSingleProduct.Parameters["ProductID"].Value = Convert.ToInt32(identity.Value);

			// Create a new Connection:
			using (OdbcConnection objOleDbConnection = new OdbcConnection(adapterConfig.ConnectionString)) 
			{
				// Create a new OdbcDataAdapter and fill it
				OdbcDataAdapter objOleDbDataAdapter = new OdbcDataAdapter();
				objProductSelectSingleProduct.oleDbSelectSingleProduct.Connection = objOleDbConnection;
				objOleDbDataAdapter.SelectCommand = objProductSelectSingleProduct.oleDbSelectSingleProduct;
				objOleDbDataAdapter.Fill(objProductSelectSingleProduct, objProductSelectSingleProduct.Product.TableName);
			}

			if (0 == objProductSelectSingleProduct.Product.Rows.Count)
			{
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
			}
			ProductSchema.ProductRow meProduct = objProductSelectSingleProduct.Product[0];
			// ProductID is copied without a null check because it is the key the row was found by.
			// The other columns are copied only when not null, because their typed accessors throw
			// on DBNull; null columns keep the document's default values.
			document["ProductID"].Value					= meProduct.ProductID;

			// Please note: 'Attributes'.IsNull - methods are DataSet generated methods. Be sure 
			// to generate such a call for each attribute.
			if (!meProduct.IsNameNull())
							document.Name = meProduct.Name;
			if (!meProduct.IsStatusNull())
							document.Status = meProduct.Status;
			if (!meProduct.IsReferencePriceNull())
							document.ReferencePrice = meProduct.ReferencePrice;
			if (!meProduct.IsDescriptionNull())
							document.Description = meProduct.Description;
			if (!meProduct.IsUnitNull())
							document.Unit = meProduct.Unit;

			return document;
		}

		/// <summary>
		/// Dipose temporary repository resource owned by this instance. Container objects
		/// call Dispose when they have finished work with an adapter instance.
		/// </summary>
		public override void Dispose()
		{
			//never make calls here on things / methods that are needed at runtime
		}

		/// <summary>
		/// Returns a document template without any initialized values.
		/// Just the document class with it's attributes is needed here, no container
		/// entity is used - just a plain document class.
		/// </summary>
		/// <returns>Returns solely an instance of the document class object.</returns>
		public override AisDocument GetDocumentSample()
		{
			// Sample and template are the same object, including the provider tag on ProductID.
			return GetDocumentTemplate();
		}

		/// <summary>
		/// Returns a document template without any initialized values.
		/// </summary>
		/// <returns>Returns solely an instance of the document class object.</returns>
		public override AisDocument GetDocumentTemplate()
		{
			ProductDocument	document;
			document = new ProductDocument();

			// Route some other informations back
			AisDocumentType documentTypeTarget = document.GetDocumentType();
			// Each call tags the ProductID property type with this entity's provider name as a
			// string.
			AisPropertyType targetKeyAttribute = documentTypeTarget["ProductID"];
			targetKeyAttribute.IdentityProviderName = IdentityProviderName.ToString();

			// Returns a document template without any initialized values.
			// Just the document class with it's attributes is needed here, no container
			// entity is used - just a plain document class.
			return document;
		}

		/// <summary>
		/// Returns a thumbnail document sample.
		/// </summary>
		/// <returns>Returns solely a thumbnail document class object instance.</returns>
		public override AisDocument GetThumbnailSample()
		{
			// GetThumbnailTemplate returns null, so this always returns null as well.
			return GetThumbnailTemplate();
		}

		/// <summary>
		/// Returns a thumbnail-document template without any initialized values.
		/// </summary>
		/// <returns>Always null; no thumbnail document is provided.</returns>
		public override AisDocument GetThumbnailTemplate()
		{
			return null;
		}

		#region IIdentityProvider members

		/// <summary>
		/// Counts every row over a new connection on each read; the value is not cached.
		/// </summary>
		public int NumberOfIdentities 
		{
			get
			{
				int count;

				using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString)) 
				{
					oleDbConnection.Open();

					OdbcCommand oleDbCommand = oleDbConnection.CreateCommand();
					oleDbCommand.CommandText = "SELECT COUNT (*) FROM Product";
					oleDbCommand.CommandType = CommandType.Text;

					count = Convert.ToInt32( oleDbCommand.ExecuteScalar() );
				}

				return count;
			}

		}

		/// <summary>
		/// Returns the product's Name. Convert.ToString turns both a missing row and a null Name
		/// into String.Empty, so an unknown ID does not throw here, unlike GetDocument.
		/// </summary>
		public string GetIdentityDescription(Identity identity)
		{
			string identityDescription;

			if(null == identity) 
			{
				throw new ArgumentNullException("identity");
			}

			if(identity.Provider.IdentityProviderName != IdentityProviderName) 
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString() );
			}

			using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString)) 
			{
				oleDbConnection.Open();

				OdbcCommand oleDbCommand = oleDbConnection.CreateCommand();
				oleDbCommand.CommandText = "SELECT Name FROM Product WHERE ProductID = ?";
				oleDbCommand.Parameters.AddWithValue("ProductID", Convert.ToString(identity.Value));
				oleDbCommand.CommandType = CommandType.Text;

				identityDescription = Convert.ToString( oleDbCommand.ExecuteScalar() );
			}
			return identityDescription;
		}
		#endregion


        public IdentityProviderName IdentityProviderName
        {
            get
            {
                // A new instance built from the parent's name and this entity's Name on every
                // access, so the != checks above depend on how IdentityProviderName defines
                // equality.
                return new IdentityProviderName(Parent.Name, Helper.GetIdentityName(Name));
            }
        }

        IteratorBaseIdentity IIdentityProvider.GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
        {
            return null;
        }

        /// <summary>
        /// Walks all product IDs and is bound to this entity as provider.
        /// </summary>
        IteratorBaseIdentity IIdentityProvider.GetIdentityIterator()
        {
            ProductIterator productIterator = new ProductIterator( adapterConfig, this.IdentityProvider );
            productIterator.InitAllProductIDsIterator();
            return productIterator;
        }

        /// <summary>
        /// Matches the int conversions used for lookups and for the identity returned by Add.
        /// </summary>
        public Type IdentityValueType
        {
            get { return typeof(int); }
        }
	}
}
