using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data;

using LANSANIA.Adapter.Data.Definition;
using BackOffice.Adapter.Tools;
using BackOffice.Adapter.Entities.Customer;
using System.Data.SqlClient;
using System.Data;
using System.Data.Odbc;

namespace BackOffice.Adapter.Entities.Product
{
	/// <summary>
	/// Adapter management class. Acts as entry point for all calls from AIS Server.
	/// The following methods must be implemented:
	///		Exists				(checks wether an identity exists in this Component)
	///		Update				(updates a document)
	///		Delete				(deletes a document)
	///		GetDocument			(get a document for a certain identity)
	///		IdentityProvider	(Returns the identity provider)
	///		Dispose				(disposes all allocated resources)
	///		
	///		GetDocumentSample	(returns an AisDocument that contains elementary
	///							 properties (e.g. strings, ...))
	///		
	///		GetDocumentTemplate	(Returns an AisDocument that contains all properties
	///							 including links to other entities)
	///		
	///		GetThumbnailSample	(Returns a small AisDocument that contains elementary 
	///							properties (String, ...))
	///		
	///		GetThumbnailTemplate (Returns a small AisDocument that contains 
	///							  links to other entities)
	/// </summary>
	[Component("Products", "BackOfficeAdapter")]
	public class Products : EntityBase, IIdentityProvider
	{
        private AdapterConfig adapterConfig;
	
        /// <summary>
		/// The constructor
		/// </summary>
		public Products(LANSANIA.Adapter.Integration.AdapterBase adapterBase) : base(adapterBase)
		{
			 // The adapter passed in must implement IConfiguration and return an AdapterConfig,
			 // otherwise the casts throw InvalidCastException when the component is built.
			 adapterConfig = (AdapterConfig)((IConfiguration)adapterBase).GetConfiguration();
		}

		#region IComponent Member

		/// <summary>
		/// Gets the IIdentityProvider from the component. If a component does not implement
		/// its own identity system it should return itself.
		/// </summary>
		public override IIdentityProvider IdentityProvider
		{
			get
			{
				// This component is its own identity system, so identities it hands out carry this
				// object as their provider.
				return this;
			}
		}

		/// <summary>
		/// Checks whether the Identity exists in this component
		/// </summary>
		/// <exception cref="System.ArgumentNullException">if identity is null</exception>
		/// <exception cref="System.ApplicationException">
		/// if Identity's provider isn't supported
		/// </exception>
		/// <param name="identity">Sting value of identity</param>
		/// <returns>true if exists; false if it doesn't</returns>
		public override bool Exists(Identity identity)
		{
			// Identities from any other provider are rejected before the database is touched,
			// because their values need not be product IDs.
			if (null == identity)
			{
				throw new ArgumentNullException(nameof(identity));
			} 
			else if (identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);
			}

			ProductDataSet productDataSet = new ProductDataSet();
			// The identity value must convert to Int32; a non-numeric value throws FormatException
			// here, before any connection is opened.
			productDataSet.oleDbSelectSingleProduct.Parameters["ProductID"].Value = Convert.ToInt32(identity.Value);

            OdbcDataAdapter productAdapter;
            // Fill opens and closes the connection itself, so no explicit Open is needed; the
            // using block disposes it even if the query fails.
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                productAdapter = new OdbcDataAdapter();
                productDataSet.oleDbSelectSingleProduct.Connection = oleDbConnection;
                productAdapter.SelectCommand = productDataSet.oleDbSelectSingleProduct;
                productAdapter.Fill(productDataSet, productDataSet.Product.TableName);
            }

			// Only an empty result means absence; more than one matching row still counts as
			// existing.
			if (productDataSet.Product.Rows.Count == 0)
				return (false);
			else
				return (true);
		} //Exists

		#endregion

		
		#region update

		/// <summary>
		/// <p>
		/// Updates an existing Entity with the AisDocument keeping the same identity and returns it to BackOffice.
		/// </p>
		/// <example>
		/// Check whether the identity exists and update it with the information contained in 
		/// the document. Return the identity.
		/// <code>
		///	ProductSchema.ProductDataTable productTable = (ProductSchema.ProductDataTable)productDataSet.Product;
		///	ProductSchema.ProductRow productRow = productTable[0];
		///	Helper.CopyValuesFromAisDocument2DataRow(document, productRow);
		///
		///	using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
		///	{
        ///		OdbcDataAdapter adapter = new OdbcDataAdapter();
		///	
		///		adapter.UpdateCommand = productDataSet.oleDbUpdateProduct;
		///		oleDbConnection.Open();
		///		productDataSet.OdbcConnection = oleDbConnection;
		///		adapter.Update(productDataSet, productDataSet.Product.TableName);
        ///	}
	    /// </code>
	    /// </example>
		/// </summary>
		/// <exception cref="System.ArgumentNullException">if identity or document is null</exception>
		/// <exception cref="System.ApplicationException">if Entity does not exist</exception>
		/// <param name="identity">Identity of the Entity to be updated</param>
		/// <param name="document">AisDocument with the Entity information</param>
		public override void Update(Identity identity, AisDocument document)
		{
			if (null == identity)	
				throw new ArgumentNullException(nameof(identity));

			if (null == document)	
				throw new ArgumentNullException(nameof(document));

			if (identity.Provider.IdentityProviderName != IdentityProviderName)
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);

			// get entity
			ProductDataSet productDataSet = new ProductDataSet();
			ProductSchema.ProductDataTable productTable = productDataSet.Product;
			
			// Unlike Exists and GetDocument, the raw identity value is given to the parameter
			// without Convert.ToInt32, so the provider has to coerce it.
			productDataSet.oleDbSelectSingleProduct.Parameters["ProductID"].Value = identity.Value;

            OdbcDataAdapter productAdapter;
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                productAdapter = new OdbcDataAdapter();
                productDataSet.oleDbSelectSingleProduct.Connection = oleDbConnection;
                productAdapter.SelectCommand = productDataSet.oleDbSelectSingleProduct;
                productAdapter.Fill(productDataSet, productDataSet.Product.TableName);
            }

			// A missing row is reported as an exception rather than ignored, so Update never
			// creates a product.
			if (productTable.Rows.Count == 0)
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));

			// Only the first row is updated; the single-product select is expected to return at
			// most one row.
			ProductSchema.ProductRow productRow = productTable[0];
			// The document values overwrite the loaded row, which marks it Modified so that
			// adapter.Update below sends it through the update command.
			Helper.CopyValuesFromAisDocument2DataRow(document, productRow);

            // A second connection is opened because the one used for reading was already disposed
            // after Fill.
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                OdbcDataAdapter adapter = new OdbcDataAdapter();

                adapter.UpdateCommand = productDataSet.oleDbUpdateProduct;
                // The connection is opened and handed to the data set before Update, so the update
                // command runs on this connection.
                oleDbConnection.Open();
                productDataSet.OdbcConnection = oleDbConnection;
                adapter.Update(productDataSet, productDataSet.Product.TableName);
            }
		}
		#endregion


		#region delete

		/// <summary>
		/// Deletes an Entity
		/// </summary>
		/// <exception cref="System.ArgumentNullException">if identity is null</exception>
		/// <exception cref="System.ApplicationException">if Entity does not exist</exception>
		/// <param name="identity">Identity of the Entity to be deleted</param>
		public override void Delete(Identity identity)
		{
			if (null == identity)
				throw new ArgumentNullException(nameof(identity));

			if (identity.Provider.IdentityProviderName != IdentityProviderName)
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);

			ProductDataSet productDataSet = new ProductDataSet();

			// Deletion goes straight to the database without loading the row first; the affected
			// row count is the only existence check.
			productDataSet.oleDbDeleteSingleProduct.Parameters["ProductID"].Value = Convert.ToInt32(identity.Value);
	
			int rowsAffected;
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                oleDbConnection.Open();
                productDataSet.oleDbDeleteSingleProduct.Connection = oleDbConnection;
                rowsAffected = productDataSet.oleDbDeleteSingleProduct.ExecuteNonQuery();
            }

			// Zero affected rows means no product had this ID, which is reported the same way as
			// in Update and GetDocument.
			if (rowsAffected == 0)
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
		}

		#endregion

		
		#region GetDocument
		/// <summary>
		/// Gets an Entity and returns it as an AisDocument
		/// <example>
		/// Read data from application based on the identity. Transform it in AisDocument
		/// and return the document.
		/// <code>
		///	// get customer by identity
		///	CustomerDataSet customerDataSet = new CustomerDataSet();
		///	customerDataSet.oleDbSelectSingleProduct.Parameters["CustomerID"].Value = Convert.ToInt32(identity.Value);
		///	
		///	using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
		///	{
        ///		OdbcDataAdapter customerAdapter = new OdbcDataAdapter();
		///		customerDataSet.oleDbSelectSingleProduct.Connection = oleDbConnection;
		///		customerAdapter.SelectCommand = customerDataSet.oleDbSelectSingleProduct;
		///		customerAdapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
        ///	}
		///	
		///	if (customerDataSet.Customer.Rows.Count == 0)
		///		throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));
		///	
		///	CustomerSchema.CustomerRow customerRow = customerDataSet.Customer[0];
		///	
		///	// fill document with information of customer
		///	AisDocument customerDocument = (AisDocument)GetDocumentTemplate();
		///	customerDocument["CustomerID"].Value = customerRow.CustomerID;
		///	customerDocument["CustomerNo"].Value = customerRow.CustomerNo;
		///	customerDocument["Abstract"].Value   = customerRow.Abstract;
		///	
		///	return customerDocument;
	    /// </code>
	    /// </example>
		/// </summary>
		/// <exception cref="System.ArgumentNullException">if identity is null</exception>
		/// <exception cref="System.ApplicationException">if identity does not exist</exception>
		/// <param name="identity">Identity of the Entity to be read</param>
		/// <returns>AisDocument that contains all Entities</returns>
		public override AisDocument GetDocument(Identity identity)
		{
			if (null == identity)
				throw new ArgumentNullException(nameof(identity));

			if (identity.Provider.IdentityProviderName != IdentityProviderName)
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);

			// get product by identity
			ProductSchema.ProductRow productRow;

            // This document is built through GetDocumentTemplate, so the identity provider name
            // is set on its ProductID property type.
            ProductDocument productDocument = (ProductDocument)GetDocumentTemplate();
			ProductDataSet productDataSet = new ProductDataSet();

			productDataSet.oleDbSelectSingleProduct.Parameters["ProductID"].Value = Convert.ToInt32(identity.Value);
	
            OdbcDataAdapter productAdapter;
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                productAdapter = new OdbcDataAdapter();
                productDataSet.oleDbSelectSingleProduct.Connection = oleDbConnection;
                productAdapter.SelectCommand = productDataSet.oleDbSelectSingleProduct;
                productAdapter.Fill(productDataSet, productDataSet.Product.TableName);
            }

			if (productDataSet.Product.Rows.Count == 0)
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));

			productRow = productDataSet.Product[0];
				
			// ProductID is copied without a null check, as the key column; the other columns are
			// copied only when not DBNull, and otherwise keep the document defaults.
			productDocument["ProductID"].Value = productRow.ProductID;

			if (!productRow.IsModifyDateNull())
				productDocument.ModifyDate = productRow.ModifyDate;

			if (!productRow.IsNameNull())
				productDocument.Name = productRow.Name;

			if (!productRow.IsStatusNull())
				productDocument.Status = (AisBoolean)productRow.Status;

			if (!productRow.IsUnitPriceNull())
				productDocument.UnitPrice = (AisDecimal)productRow.UnitPrice;

			if (!productRow.IsUnitNull())
				productDocument.Unit = productRow.Unit;

			if (!productRow.IsDescriptionNull())
				productDocument.Description = productRow.Description;

			return (productDocument);
		}
		#endregion
	

		#region Dispose


		/// <summary>
		/// Invoked just before this server object is deleted
		/// </summary>
		public override void Dispose()
		{
		}

		#endregion


		#region IEntity Member

		/// <summary>
		/// Returns an AisDocument that contains elementary properties (e.g. strings, ...)
		/// </summary>
		public override AisDocument GetDocumentSample()
		{
			return this.GetDocumentTemplate();
		}

		/// <summary>
		/// Returns an AisDocument that contains all properties including links to other entities
		/// </summary>
		public override AisDocument GetDocumentTemplate()
		{
			ProductDocument document = new ProductDocument();
			
			// add Entity identity
			// set identity provider name
			AisDocumentType documentType = document.GetDocumentType();
			AisPropertyType property = documentType["ProductID"];
			// The ProductID property is tagged with this provider's name so the server can resolve
			// product links to this component.
			property.IdentityProviderName = IdentityProviderName.ToString();
			
			return document;
		}

		/// <summary>
		/// Returns a small AisDocument that contains elementary properties (String, ...)
		/// </summary>
		public override AisDocument GetThumbnailSample()
		{
			// There is no separate sample, so this returns whatever the thumbnail template
			// returns, which is null.
			return this.GetThumbnailTemplate();
		}

		/// <summary>
		/// Returns a small AisDocument that contains links to other entities
		/// </summary>
		public override AisDocument GetThumbnailTemplate()
		{
			//if location doesn't implement a thumbnail concept return null
			
			return null;
		}

		#endregion


		/// <summary>
		/// Determines the number of identities (or number of rows) in this database.
		/// </summary>
		public int NumberOfIdentities
		{
			get
			{
                OdbcCommand oleDbCommand;
                int numberOfIdentities;

                using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
                {
                    oleDbConnection.Open();

                    oleDbCommand = oleDbConnection.CreateCommand();
                    // Counts every row in Product; unlike the customer count there is no
                    // DeleteDate filter.
                    oleDbCommand.CommandText = "SELECT COUNT (*) FROM Product";
                    oleDbCommand.CommandType = CommandType.Text;

                    numberOfIdentities = Convert.ToInt32(oleDbCommand.ExecuteScalar());
                } 

				return numberOfIdentities;
			}
		}

		/// <summary>
		/// This method provides a possibility to return a custom description. You can use
		/// placeholders. Identities are managed globally in the BackOffice network. Therefore
		/// they usually have meaningless strings as Value and the user is not able to identify
		/// the entity just by the Identity. The Management Console uses this method to get a
		/// better description. The default description is the Value. The output of this method
		/// is HTML-formatted and may not be modified anymore after leaving this method.
		/// </summary>
		/// <example>
		/// Entity['MyEntity'], Author['John Doe'], Date['09/11/2003']
		/// </example>
		/// <param name="identity">The Identity of the Entity</param>
		public string GetIdentityDescription(Identity identity)
		{
			if (null == identity)
				throw new ArgumentNullException(nameof(identity));

			if (identity.Provider.IdentityProviderName != IdentityProviderName)
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);
				
			string name;

            OdbcCommand oleDbCommand;

            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                oleDbConnection.Open();

                oleDbCommand = oleDbConnection.CreateCommand();
                // A positional "?" placeholder is used because OLE DB binds parameters by order,
                // not by name.
                oleDbCommand.CommandText = "SELECT Name FROM Product WHERE ProductID = ?";
                oleDbCommand.CommandType = System.Data.CommandType.Text;
                oleDbCommand.Parameters.AddWithValue("ProductID", Convert.ToString(identity.Value));

                // ExecuteScalar returns null when no row matches, and Convert.ToString turns that
                // into an empty string rather than throwing.
                name = Convert.ToString(oleDbCommand.ExecuteScalar());
            }

			return name;
		}



		#region IIdentityProvider Member

		/// <summary>
		/// Returns the name of the identity provider
		/// </summary>
		public IdentityProviderName IdentityProviderName
		{
			get
			{
				// The provider name joins the parent adapter name with a name derived from this
				// component, so it matches only identities made by this same component.
				return new IdentityProviderName(Parent.Name, Helper.GetIdentityName(this.Name));
			}
		}

		/// <summary>
		/// Get the IdentityIterator for identities starting from a start identity; not supported for products
		/// </summary>
		/// <returns>Always null</returns>
		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
		{
			// Paged iteration from a start identity is not offered for products; only the full
			// iterator below is supported.
			return null;
		}

		/// <summary>
		/// Get the IdentityIterator for all identities implemented by IIdentityProvider
		/// </summary>
		/// <returns>An iterator for identities</returns>
		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator()
		{
			ProductIterator productIterator = new ProductIterator(adapterConfig, IdentityProvider);
			productIterator.InitAllProductIDsIterator();

			return productIterator;
		}
		
		/// <summary>
		/// Returns the type of the identity value (a valid .net type). The Management Console
		/// uses this method to validate the input of an integration designer.
		/// </summary>
		public Type IdentityValueType
		{
			get
			{
				// Identity values are 32-bit integers, matching the Convert.ToInt32 calls on
				// identity values throughout.
				return (typeof(Int32));
			}
		}
		#endregion

	}
}
