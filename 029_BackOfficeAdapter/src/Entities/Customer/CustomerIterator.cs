/*
 * Loads customer rows over ODBC into a CustomerDataSet, then walks them one at a time for the
 * integration runtime. One of the three Init methods must run first. Each one builds a fresh
 * dataset, fills its Customer table through a connection that is closed again before it returns,
 * and stores an enumerator over the rows. Read moves that enumerator forward. Identity and
 * Description read the row it points at, so they are valid only after Read has returned true.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Data.Types;

namespace BackOffice.Adapter.Entities.Customer
{
	/// <summary>
	/// Summary description for CustomerIterator.
	/// </summary>
	public class CustomerIterator : IteratorBaseIdentity
	{
		/// <summary>
		/// Supplied by the caller and attached to every Identity this iterator returns.
		/// </summary>
		IIdentityProvider		identityProvider;
		CustomerDataSet			customerDataSet;
		AdapterConfig			adapterConfig;
		/// <summary>
		/// Null until an Init method runs; Read, Identity and Description all depend on it.
		/// </summary>
		System.Collections.IEnumerator	iEnumerator;

		public CustomerIterator(AdapterConfig adapterConfig, IIdentityProvider identityProvider)
		{
			this.identityProvider = identityProvider;
			this.adapterConfig = adapterConfig;
		}

		public void InitCustomerIterator()
		{
			customerDataSet = new CustomerDataSet();

			System.Data.Odbc.OdbcDataAdapter adapter;

			// fill the dataset
			using(System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(adapterConfig.ConnectionString))
			{
				adapter	= new System.Data.Odbc.OdbcDataAdapter();
				customerDataSet.oleDbSelectCustomer.Connection = conn;
				adapter.SelectCommand = customerDataSet.oleDbSelectCustomer;
				// Fill opens and closes the connection itself, and the rows stay in the dataset
				// after the using block disposes the connection.
				adapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
			}
			iEnumerator = customerDataSet.Customer.GetEnumerator();
		}

		public void InitCustomerIteratorByCountry(AisString Country)
		{
			customerDataSet = new CustomerDataSet();

			System.Data.Odbc.OdbcDataAdapter adapter;

			// A null country is sent as an empty string, not as a database null.
			if(Country.IsNull)
				customerDataSet.oleDbSelectCustomerByCountry.Parameters["M_Country"].Value = "";
			else
				customerDataSet.oleDbSelectCustomerByCountry.Parameters["M_Country"].Value = Convert.ToString(Country);
			
			// fill the dataset
			using(System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(adapterConfig.ConnectionString))
			{
				adapter	= new System.Data.Odbc.OdbcDataAdapter();
				customerDataSet.oleDbSelectCustomerByCountry.Connection = conn;
				adapter.SelectCommand = customerDataSet.oleDbSelectCustomerByCountry;
				adapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
			}
			iEnumerator = customerDataSet.Customer.GetEnumerator();
		}

		public void InitCustomerIterator(Identity startIdentity, int maxNumberOfIdentities)
		{
			//Create Data Adapter
			System.Data.Odbc.OdbcDataAdapter adapter;
			// Stays 0 when startIdentity is null, so the CustomerID parameter is then 0.
			int StartId = 0;
			//Create DataSet for Customer
			customerDataSet = new CustomerDataSet();

			using(System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(adapterConfig.ConnectionString))
			{
				//Create DataAdapter corresponding to Customer select
				adapter	= new System.Data.Odbc.OdbcDataAdapter();
				customerDataSet.oleDbSelectCustomerStartingFrom.Connection = conn;
				adapter.SelectCommand = customerDataSet.oleDbSelectCustomerStartingFrom;

				if(startIdentity != null)
				{
					StartId = Convert.ToInt32(startIdentity.Value);
				}

				customerDataSet.oleDbSelectCustomerStartingFrom.Parameters["CustomerID"].Value = StartId;
				// string.Format puts the count into any {0} placeholder in the command text; with
				// maxNumberOfIdentities 50, a text containing {0} gets 50 in its place.
				adapter.SelectCommand.CommandText = string.Format(
					adapter.SelectCommand.CommandText, maxNumberOfIdentities.ToString() );

				//Fill Identities in DataSet
				adapter.Fill(customerDataSet, customerDataSet.Customer.TableName);
			}			
			iEnumerator = customerDataSet.Customer.GetEnumerator();

		}

		#region IteratorBase 
		/// <remarks>
		/// See <see cref="IteratorBase.Read()" />
		/// </remarks>
		public override bool Read()
		{					
			// Returns false once every row has been passed, and Current must not be read after
			// that.
			return iEnumerator.MoveNext();
		}

		/// <remarks>
		/// See <see cref="IteratorBase.Identity" />
		/// </remarks>
		public override Identity Identity
		{
			get 
			{	
				CustomerSchema.CustomerRow row = ( CustomerSchema.CustomerRow ) iEnumerator.Current;
				// The CustomerID column is converted to an int, so a row with CustomerID 42 yields
				// an Identity of value 42 tied to identityProvider.
				return new Identity(identityProvider, Convert.ToInt32(row.CustomerID));
			}
		}

		/// <remarks>
		/// See <see cref="IteratorBase.Description" />
		/// </remarks>
		public override string Description 
		{
			get
			{
				CustomerSchema.CustomerRow row = ( CustomerSchema.CustomerRow ) iEnumerator.Current;
				return row.Name.ToString();
			}
		}

		#endregion

		/// <summary>
		/// Nothing to release here, because each Init method has already closed its connection.
		/// </summary>
		public override void Dispose()
		{					
		}
	}
}
