using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using BackOffice.Adapter.Tools;
using BackOffice.Adapter.Entities.Product;
using System.Data;
using System.Data.Odbc;
using System.Collections;


namespace BackOffice.Adapter.Entities.Customer
{
	/// <summary>
	/// Adapter management class. Acts as entry point for all calls from AIS Server.
	/// The following methods must be implemented:
	///		Exists				(checks wether an identity exists in this Entity)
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
	[LANSANIA.Adapter.Integration.Component("Customers", "BackOfficeAdapter")]
	public class Customers : EntityBase, IIdentityProvider
	{
        private AdapterConfig adapterConfig;

		/// <summary>
		/// The constructor
		/// </summary>
		public Customers(LANSANIA.Adapter.Integration.AdapterBase adapterBase) : base(adapterBase)
		{
			// The adapter passed in must implement IConfiguration and return an AdapterConfig,
			// otherwise construction fails with InvalidCastException.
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
			if (null == identity)
			{
				throw new ArgumentNullException(nameof(identity));
			} 
			else if (identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);
			}

			CustomerDataSet customerDataSet = new CustomerDataSet();
			// A non-numeric identity value throws FormatException here, before any connection is
			// opened.
			customerDataSet.oleDbSelectSingleCustomer.Parameters["CustomerID"].Value = Convert.ToInt32(identity.Value);

            OdbcDataAdapter customerAdapter;
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                customerAdapter = new OdbcDataAdapter();
                customerDataSet.oleDbSelectSingleCustomer.Connection = oleDbConnection;
                customerAdapter.SelectCommand = customerDataSet.oleDbSelectSingleCustomer;
                customerAdapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
            }

			// Soft-deleted customers still count as existing if the single-customer select returns
			// them; only an empty result gives false.
			if (customerDataSet.Customer.Rows.Count == 0)
				return (false);
			else
				return (true);
		} //Exists

		#endregion

		#region add

		/// <summary>
		/// <p>
		/// Creates a new Entity and returns its identity to Business Cockpit.
		/// </p>
		/// <example>
		/// Map the document to the object in the application and create the object.
		/// Return the identity of the created object.
		/// <code>
		///	CustomerSchema.CustomerDataTable customerTable = (CustomerSchema.CustomerDataTable)customerDataSet.Customer;
		///	CustomerSchema.CustomerRow customerRow = customerTable.NewCustomerRow();
		///	Helper.CopyValuesFromAisDocument2DataRow(document, customerRow);
		///
		///	customerRow["CreateDate"] = DateTime.Now;
		///	customerTable.AddCustomerRow(customerRow);
		///
		///	using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
		///	{
		///		OdbcDataAdapter adapter = new OdbcDataAdapter();
		///	
		///		adapter.InsertCommand = customerDataSet.oleDbInsertCustomer;
		///		oleDbConnection.Open();
		///		customerDataSet.OdbcConnection = oleDbConnection;
		///		customerDataSet.DataAdapterUpdate(adapter, customerTable.TableName);
		///	}
	    /// </code>
	    /// </example>
		/// </summary>
		/// <exception cref="System.ArgumentNullException">If document is null</exception>
		/// <param name="document">An AisDocument that contains the new Entity information</param>
		/// <returns> The identity of the newly created Entity</returns>
		public override Identity Add(AisDocument document)
		{
			// The document is the only input; the new customer's ID comes from the database, not
			// from the document.
			if(null == document)
				throw new ArgumentNullException(nameof(document));
			
			CustomerDataSet customerDataSet = new CustomerDataSet();

			CustomerSchema.CustomerDataTable customerTable = customerDataSet.Customer;
			CustomerSchema.CustomerRow customerRow = customerTable.NewCustomerRow();
			// The document values are copied into a detached row first, so a failing copy leaves
			// the table unchanged.
			Helper.CopyValuesFromAisDocument2DataRow(document, customerRow);

			// CreateDate is stamped here with local server time; the inserted-customers journal
			// filters on this column, so a row without it would not be reported as added.
			customerRow["CreateDate"] = DateTime.Now;
			// Adding the row marks it Added, which is what makes DataAdapterUpdate send it through
			// the insert command.
			customerTable.AddCustomerRow(customerRow);
			
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
			{
                OdbcDataAdapter customerAdapter = new OdbcDataAdapter();
	
                customerAdapter.InsertCommand = customerDataSet.oleDbInsertCustomer;
				// The connection is opened and handed to the data set before the update so the
				// insert runs on it.
				oleDbConnection.Open();
                customerDataSet.OdbcConnection = oleDbConnection;
                customerDataSet.DataAdapterUpdate(customerAdapter, customerTable.TableName);
			}

			// This reads CustomerID back from the row after the insert, so the generated key must
			// already be present in the row at this point; otherwise the conversion fails or
			// returns a wrong ID.
			return new Identity(this.IdentityProvider, Convert.ToInt32(customerRow.CustomerID));
		}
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
		///	CustomerSchema.CustomerDataTable customerTable = (CustomerSchema.CustomerDataTable)customerDataSet.Customer;
		///	CustomerSchema.CustomerRow customerRow = customerTable[0];
		///	Helper.CopyValuesFromAisDocument2DataRow(document, customerRow);
		///
		///	using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
		///	{
        ///		OdbcDataAdapter adapter = new OdbcDataAdapter();
		///	
		///		adapter.UpdateCommand = customerDataSet.oleDbUpdateCustomer;
		///		oleDbConnection.Open();
		///		customerDataSet.OdbcConnection = oleDbConnection;
		///		adapter.Update(customerDataSet, customerDataSet.Customer.TableName);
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
			CustomerDataSet customerDataSet = new CustomerDataSet();
			CustomerSchema.CustomerDataTable customerTable = customerDataSet.Customer;

            OdbcDataAdapter customerAdapter;
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                customerAdapter = new OdbcDataAdapter();
                // The parameter is set inside the using block here, unlike the other methods, but
                // still before Fill, which is all the order requires.
                customerDataSet.oleDbSelectSingleCustomer.Parameters["CustomerID"].Value = Convert.ToInt32(identity.Value);
                customerDataSet.oleDbSelectSingleCustomer.Connection = oleDbConnection;
                customerAdapter.SelectCommand = customerDataSet.oleDbSelectSingleCustomer;
                customerAdapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
            }

			// A missing row raises an exception, so Update never creates a customer.
			if (customerTable.Rows.Count == 0)
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));

			CustomerSchema.CustomerRow customerRow = customerTable[0];
			// Overwriting the loaded row marks it Modified, which makes adapter.Update below use
			// the update command.
			Helper.CopyValuesFromAisDocument2DataRow(document, customerRow);

            // A new connection is needed because the read connection was disposed after Fill.
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                OdbcDataAdapter adapter = new OdbcDataAdapter();

                adapter.UpdateCommand = customerDataSet.oleDbUpdateCustomer;
                oleDbConnection.Open();
                customerDataSet.OdbcConnection = oleDbConnection;
                adapter.Update(customerDataSet, customerDataSet.Customer.TableName);
            }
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
		///	customerDataSet.oleDbSelectSingleCustomer.Parameters["CustomerID"].Value = Convert.ToInt32(identity.Value);
		///	
		///	using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
		///	{
        ///		OdbcDataAdapter customerAdapter = new OdbcDataAdapter();
		///		customerDataSet.oleDbSelectSingleCustomer.Connection = oleDbConnection;
		///		customerAdapter.SelectCommand = customerDataSet.oleDbSelectSingleCustomer;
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
			
			// get customer by identity
			CustomerSchema.CustomerRow customerRow;

            // Starting from the template means CustomerID already carries this provider's name, so
            // the returned link resolves back to this component.
            CustomerDocument customerDocument = (CustomerDocument)GetDocumentTemplate();
            CustomerDataSet customerDataSet = new CustomerDataSet();

			customerDataSet.oleDbSelectSingleCustomer.Parameters["CustomerID"].Value = Convert.ToInt32(identity.Value);
	
            using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
            {
                OdbcDataAdapter customerAdapter = new OdbcDataAdapter();
                customerDataSet.oleDbSelectSingleCustomer.Connection = oleDbConnection;
                customerAdapter.SelectCommand = customerDataSet.oleDbSelectSingleCustomer;
                customerAdapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
            }
			
			if (customerDataSet.Customer.Rows.Count == 0)
				throw new ApplicationException("Identity does not exist. Identity Value: " + Convert.ToString(identity.Value));

			customerRow = customerDataSet.Customer[0];
				
			// CustomerID is copied unconditionally as the key; every other column is copied only
			// when not DBNull and otherwise keeps the template default.
			customerDocument["CustomerID"].Value = customerRow.CustomerID;


			if (!customerRow.IsAvailableCreditNull())
				customerDocument.AvailableCredit = (AisDecimal)customerRow.AvailableCredit;
		
			// CreateDate is set through the indexer rather than a typed property, unlike the other
			// fields.
			if (!customerRow.IsCreateDateNull())
				customerDocument["CreateDate"].Value  = customerRow.CreateDate;

			if (!customerRow.IsCreditLimitNull())
				customerDocument.CreditLimit = (AisDecimal)customerRow.CreditLimit;

			if (!customerRow.IsM_CityNull())
				customerDocument.M_City = customerRow.M_City;

			if (!customerRow.IsM_CountryNull())
				customerDocument.M_Country = customerRow.M_Country;

			if (!customerRow.IsM_NumberNull())
				customerDocument.M_Number = customerRow.M_Number;

			if (!customerRow.IsM_PostalCodeNull())
				customerDocument.M_PostalCode = customerRow.M_PostalCode;

			if (!customerRow.IsM_StreetNull())
				customerDocument.M_Street = customerRow.M_Street;

			if (!customerRow.IsNameNull())
				customerDocument.Name = customerRow.Name;

			if (!customerRow.IsPaymentTermsNull())
				customerDocument.PaymentTerms = customerRow.PaymentTerms;

			if (!customerRow.IsS_CityNull())
				customerDocument.S_City = customerRow.S_City;

			if (!customerRow.IsS_CountryNull())
				customerDocument.S_Country = customerRow.S_Country;

			if (!customerRow.IsS_NumberNull())
				customerDocument.S_Number = customerRow.S_Number;

			if (!customerRow.IsS_PostalCodeNull())
				customerDocument.S_PostalCode = customerRow.S_PostalCode;

			if (!customerRow.IsS_StreetNull())
				customerDocument.S_Street = customerRow.S_Street;

			if (!customerRow.IsTaxCodeNull())
				customerDocument.TaxCode = customerRow.TaxCode;

			return (customerDocument);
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
			CustomerDocument document = new CustomerDocument();
			
			// add Entity identity
			// set identity provider name
			AisDocumentType documentType = document.GetDocumentType();
			AisPropertyType property = documentType["CustomerID"];
			property.IdentityProviderName = IdentityProviderName.ToString();
			
			return document;
		}

		/// <summary>
		/// Returns a small AisDocument that contains elementary properties (String, ...)
		/// </summary>
		public override AisDocument GetThumbnailSample()
		{
			return this.GetThumbnailTemplate();
		}

		/// <summary>
		/// Returns a small AisDocument that contains links to other entities
		/// </summary>
		public override AisDocument GetThumbnailTemplate()
		{
			//if location doesn't implement a thumbnail concept return null
			
			return (null);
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
                    // Only rows with no DeleteDate are counted, so soft-deleted customers are left
                    // out of the total.
                    oleDbCommand.CommandText = "SELECT COUNT (*) FROM Customer WHERE DeleteDate is Null";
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
                // OLE DB binds the "?" placeholder by position; the parameter name given below is
                // not used for matching.
                oleDbCommand.CommandText = "SELECT Name FROM Customer WHERE CustomerID = ?";
                oleDbCommand.CommandType = System.Data.CommandType.Text;
                oleDbCommand.Parameters.AddWithValue("CustomerID", Convert.ToString(identity.Value));

                // An unknown ID gives a null scalar, which becomes an empty string rather than an
                // exception.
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
				// The name joins the parent adapter name with a name derived from this component;
				// Exists, Update and the rest reject identities whose provider name differs.
				return new IdentityProviderName(Parent.Name, Helper.GetIdentityName(this.Name));
			}
		}

		/// <summary>
		/// Get the IdentityIterator for identities implemented by IIdentityProvider starting from a start identity
		/// </summary>
		/// <param name="startIdentity">The identity to start from</param>
		/// <param name="maxNumberOfIdentities">The maximal number of identities the iterator provides</param>
		/// <returns>An iterator for identities</returns>
		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
		{
			// The iterator gets this component as provider so every identity it yields passes this
			// component's provider check.
			CustomerIterator customerIterator = new CustomerIterator(adapterConfig, this);
			customerIterator.InitCustomerIterator(startIdentity, maxNumberOfIdentities);

			return customerIterator;
		}

		/// <summary>
		/// Get the IdentityIterator for all identities implemented by IIdentityProvider
		/// </summary>
		/// <returns>An iterator for identities</returns>
		IteratorBaseIdentity IIdentityProvider.GetIdentityIterator()
		{
			CustomerIterator ci = new CustomerIterator(adapterConfig, this);
			ci.InitCustomerIterator();

			return ci;
		}
		
		/// <summary>
		/// Returns the type of the identity value (a valid .net type). The Management Console
		/// uses this method to validate the input of an integration designer.
		/// </summary>
		public Type IdentityValueType
		{
			get
			{
				return (typeof(Int32));
			}
		}
		#endregion

	}

	/// <summary>
	/// An iterator for getting Customers from the database
	/// </summary>
public class CustomerJournalIterator : IteratorBaseJournal
	{
        /// <summary>
        /// Identities produced by this iterator are bound to this provider.
        /// </summary>
        private LANSANIA.Adapter.Integration.IIdentityProvider identityProvider;
        private CustomerDataSet customerDataSet;
        private AdapterConfig adapterConfig;
        private IEnumerator iEnumerator;
        private DataColumn tokenColumn;

		/// <summary>
		/// Nothing is loaded here; one of the Init methods must run before Read, or the enumerator
		/// is still null.
		/// </summary>
		public CustomerJournalIterator(AdapterConfig adapterConfig, IIdentityProvider identityProvider) : base()
		{
		    this.adapterConfig = adapterConfig;
			this.identityProvider = identityProvider;
		}

		/// <summary>
		/// Loads every customer created after the given time into memory in one query, then
		/// iterates over the rows without holding a connection.
		/// </summary>
		public void InitInsertedCustomers(AisDateTime sinceDateTime) 
		{
                customerDataSet = new CustomerDataSet();
                // A null start time falls back to DateTime.MinValue, so every customer with a
                // CreateDate is returned.
                if (sinceDateTime.IsNull) 
                    customerDataSet.oleDbSelectInsertedCustomer.Parameters["CreateDate"].Value = DateTime.MinValue;
                else 
                    customerDataSet.oleDbSelectInsertedCustomer.Parameters["CreateDate"].Value = sinceDateTime.Value;

                OdbcDataAdapter customerAdapter;
                using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
                {
                    customerAdapter = new OdbcDataAdapter();
                    customerDataSet.oleDbSelectInsertedCustomer.Connection = oleDbConnection;
                    customerAdapter.SelectCommand = customerDataSet.oleDbSelectInsertedCustomer;
                    customerAdapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
                }

                iEnumerator = customerDataSet.Customer.GetEnumerator();
                // The journal token for inserted rows is CreateDate, so tokens compare by creation
                // time.
                tokenColumn = customerDataSet.Customer.Columns["CreateDate"];
		}

		/// <summary>
		/// Like InitInsertedCustomers, but also filtered by M_Country; a null country is sent as an
		/// empty string.
		/// </summary>
		public void InitInsertedCustomersByCountry(AisDateTime sinceDateTime, AisString Country) 
		{
                customerDataSet = new CustomerDataSet();
                if (sinceDateTime.IsNull) 
                    customerDataSet.oleDbSelectInsertedCustomerByCountry.Parameters["CreateDate"].Value = DateTime.MinValue;
                else 
                    customerDataSet.oleDbSelectInsertedCustomerByCountry.Parameters["CreateDate"].Value = sinceDateTime.Value;
                if (Country.IsNull) 
                    customerDataSet.oleDbSelectInsertedCustomerByCountry.Parameters["M_Country"].Value = "";
                else 
                    customerDataSet.oleDbSelectInsertedCustomerByCountry.Parameters["M_Country"].Value = Convert.ToString(Country);

                OdbcDataAdapter customerAdapter;
                using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
                {
                    customerAdapter = new OdbcDataAdapter();
                    customerDataSet.oleDbSelectInsertedCustomerByCountry.Connection = oleDbConnection;
                    customerAdapter.SelectCommand = customerDataSet.oleDbSelectInsertedCustomerByCountry;
                    customerAdapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
                }

                iEnumerator = customerDataSet.Customer.GetEnumerator();
                tokenColumn = customerDataSet.Customer.Columns["CreateDate"];
		}

		/// <summary>
		/// Loads customers deleted after the given time; DeleteDate is used both as the filter and
		/// as the token.
		/// </summary>
		public void InitDeletedCustomers(AisDateTime sinceDateTime) 
		{
                customerDataSet = new CustomerDataSet();
                if (sinceDateTime.IsNull) 
                    customerDataSet.oleDbSelectDeletedCustomer.Parameters["DeleteDate"].Value = DateTime.MinValue;
                else 
                    customerDataSet.oleDbSelectDeletedCustomer.Parameters["DeleteDate"].Value = sinceDateTime.Value;

                OdbcDataAdapter customerAdapter;
                using (OdbcConnection oleDbConnection = new OdbcConnection(adapterConfig.ConnectionString))
                {
                    customerAdapter = new OdbcDataAdapter();
                    customerDataSet.oleDbSelectDeletedCustomer.Connection = oleDbConnection;
                    customerAdapter.SelectCommand = customerDataSet.oleDbSelectDeletedCustomer;
                    customerAdapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
                }

                iEnumerator = customerDataSet.Customer.GetEnumerator();
                tokenColumn = customerDataSet.Customer.Columns["DeleteDate"];
		}


		#region IteratorBase Member

		/// <summary>
		/// Reads the next item into the IteratorBase object
		/// </summary>
		/// <returns>True if there are any items remaining from the read</returns>
		public override bool Read()
		{
		    // Read must be called once before the first Identity or Token access, since the
		    // enumerator starts before the first row.
		    return iEnumerator.MoveNext();
		}


		/// <summary>
		/// Returns the Identity of the current item
		/// </summary>
		public override LANSANIA.Adapter.Integration.Identity Identity
		{
			get
			{
                CustomerSchema.CustomerRow customerRow = (CustomerSchema.CustomerRow)iEnumerator.Current;
                // CustomerID is converted to Int32 to match the identity value type declared by
                // Customers.
                return new Identity(identityProvider, Convert.ToInt32(customerRow.CustomerID));
			}
		}


		/// <summary>
		/// A token that reflects the relative "age" of the item
		/// </summary>
		public override LANSANIA.Adapter.Integration.IJournalToken Token
		{
			get
			{
                CustomerSchema.CustomerRow customerRow = (CustomerSchema.CustomerRow)iEnumerator.Current;
                // The token wraps the value of whichever date column the Init method chose; a
                // DBNull value is still IComparable, so a row with no date gives a token holding
                // DBNull rather than null.
                return new JournalToken(customerRow[tokenColumn] as IComparable);
			}
		}

		/// <summary>
		/// Releases the iterator
		/// </summary>
		public override void Dispose()
		{
      
		}
		#endregion
	}
}
