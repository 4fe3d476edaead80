using System;
using System.Collections;
using LANSANIA.Adapter.Integration;

namespace FrontOffice.Adapter.Entities.Account
{
	/// <summary>
	/// Adapter class that retrieves the unique Account id numbers from the adapter's data source. 
	/// </summary>
	public class AccountIterator : IteratorBaseIdentity
	{
		#region Private members

		private IIdentityProvider identityProvider;
		private AccountDataSet accountDataSet;
		private IEnumerator iEnumerator;
		private AdapterConfig adapterConfig;

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="adapterConfig">Database configuration connection string.</param>
		/// <param name="identityProvider">IIdentityProvider instance.</param>
		public AccountIterator(AdapterConfig adapterConfig, IIdentityProvider identityProvider):base()
		{
			this.adapterConfig = adapterConfig;
			this.identityProvider = identityProvider;
			accountDataSet = new AccountDataSet(adapterConfig.UserName);
		}

		#endregion

		/// <summary>Initializes an iterator for all unique ids in the database.</summary>
		public void InitAllAccounts()
		{
			using(System.Data.Odbc.OdbcConnection cn = new System.Data.Odbc.OdbcConnection(adapterConfig.ConnectionString))
			{
				System.Data.Odbc.OdbcDataAdapter oleDbDataAdapter = new System.Data.Odbc.OdbcDataAdapter();

				// Fill leaves an already open connection open, so the using block closes it.
				cn.Open();
				oleDbDataAdapter.SelectCommand = accountDataSet.oleDbSelectAllAccountIDs;
				oleDbDataAdapter.SelectCommand.Connection = cn;
				if(accountDataSet.Tables.Contains("AllAccounts"))
					accountDataSet.Tables["AllAccounts"].Clear();
				oleDbDataAdapter.Fill(accountDataSet, "AllAccounts"); 
			}

			// The rows stay in memory after the connection closes, so Read and the properties need
			// no open connection.
			iEnumerator = accountDataSet.Tables["AllAccounts"].Rows.GetEnumerator();
		}

		/// <summary>Initializes an iterator for all deleted unique ids in the database.</summary>
		public void InitDeletedAccounts()
		{
			using(System.Data.Odbc.OdbcConnection cn = new System.Data.Odbc.OdbcConnection(adapterConfig.ConnectionString))
			{
				System.Data.Odbc.OdbcDataAdapter oleDbDataAdapter = new System.Data.Odbc.OdbcDataAdapter();

				cn.Open();
				oleDbDataAdapter.SelectCommand = accountDataSet.oleDbSelectDeletedAccountIDs;
				oleDbDataAdapter.SelectCommand.Connection = cn;
				if(accountDataSet.Tables.Contains("DeletedAccounts"))
					accountDataSet.Tables["DeletedAccounts"].Clear();
				oleDbDataAdapter.Fill(accountDataSet, "DeletedAccounts"); 
			}

			iEnumerator = accountDataSet.Tables["DeletedAccounts"].Rows.GetEnumerator();
		}

		/// <summary>
		/// Initializes an iterator for all unique ids in the database starting from a certain Identity.
		/// </summary>
		/// <param name="startIdentity">The identity from which to start the maximum number of idenities.</param>
		/// <param name="maxNumberOfIdentities">The maximum number of idenities retrieved.</param>
		public void InitAllAccountsFromStart(Identity startIdentity, int maxNumberOfIdentities)
		{
			//By default we start from 0.
			int accountId = 0;

			using(System.Data.Odbc.OdbcConnection cn = new System.Data.Odbc.OdbcConnection(adapterConfig.ConnectionString))
			{
				System.Data.Odbc.OdbcDataAdapter oleDbDataAdapter = new System.Data.Odbc.OdbcDataAdapter();

				if(startIdentity != null)
				{
					// Convert.ToInt32 throws if the identity value is not numeric or does not fit
					// in an int.
					accountId = Convert.ToInt32(startIdentity.Value);
				}

				cn.Open();
				oleDbDataAdapter.SelectCommand = accountDataSet.oleDbSelectAccountStartingFrom;
				// OLE DB binds parameters by position, so the name only finds the parameter in the
				// collection.
				oleDbDataAdapter.SelectCommand.Parameters["AccountID"].Value = accountId;
				// The command text is expected to hold a {0} placeholder for the row limit, and
				// the formatted text is written back onto the dataset's shared command.
				oleDbDataAdapter.SelectCommand.CommandText = string.Format(oleDbDataAdapter.SelectCommand.CommandText, maxNumberOfIdentities.ToString());
				oleDbDataAdapter.SelectCommand.Connection = cn;
				if(accountDataSet.Tables.Contains("AllAccounts"))
					accountDataSet.Tables["AllAccounts"].Clear();
				oleDbDataAdapter.Fill(accountDataSet, "AllAccounts"); 
			}

			iEnumerator = accountDataSet.Tables["AllAccounts"].Rows.GetEnumerator();
		}

		#region Override methods

		/// <summary>Moves to the next element in the table.</summary>
		/// <returns>False if there are no more rows to enumerate.</returns>
		public override bool Read()
		{
			// One of the Init methods must run first, and Read must return true before Identity or
			// Description reads the current row.
			return iEnumerator.MoveNext();
		}

		/// <summary>Gets the unique Id.</summary>
		public override Identity Identity 
		{
			get
			{
				object obj;

				System.Data.DataRow row = (System.Data.DataRow)iEnumerator.Current;

				obj = row["AccountID"];

				// A null AccountID makes Convert.ToInt32 throw.
				return new Identity(identityProvider, Convert.ToInt32(obj));
			}
		}

		/// <summary>Gets the Name for logging.</summary>
		public override string Description 
		{
			get
			{
				System.Data.DataRow row = (System.Data.DataRow)iEnumerator.Current;

				return row["Name"].ToString();
			}
		}

		/// <summary>Disposes the iterator.</summary>
		public override void Dispose()
		{
		}
		
		#endregion
	}
}
