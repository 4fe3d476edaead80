/*
 * Iterates over account reference identities read over ODBC. One of the four Init methods must run
 * before Read. Each one builds a new dataset, opens a connection only for the fill, sets
 * parameters on a prepared command and fills a named table. It then keeps an enumerator over that
 * table's rows. Read moves to the next row, and Identity wraps that row's AccountReferenceID as an
 * int identity of the provider given to the constructor. All rows are in memory once Init returns,
 * so iteration needs no open connection.
 */
namespace FrontOffice.Adapter.Entities.Account.Association
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.Odbc;
    using LANSANIA.Adapter.Integration;


	public class AccountAssociationQueryIterator : IteratorBaseIdentity
	{
		/// <summary>
		/// Replaced by every Init call, so calling a second Init discards the rows from the first.
		/// </summary>
		private AccountAssociationDataSet accountAssociationDataSet;
		private IIdentityProvider identityProvider;
		/// <summary>
		/// Stays null until an Init method has run, so Read requires a prior Init.
		/// </summary>
		private IEnumerator iEnumerator;
        private AdapterConfig adapterConfig;
	
		internal AccountAssociationQueryIterator(AdapterConfig adapterConfig, IIdentityProvider identityProvider)  
		{
			this.identityProvider = identityProvider;
            this.adapterConfig = adapterConfig;
		}
		
		internal void InitAll() 
		{
			accountAssociationDataSet = new AccountAssociationDataSet();
            // The using block closes the connection right after the fill; the DataSet keeps the
            // rows afterwards.
            using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();
				// The prepared command gets this call's connection on the next line before the
				// fill runs.
				da.SelectCommand = accountAssociationDataSet.oleDbSelectAllAccountReferenceIDs;
				da.SelectCommand.Connection = con;
				// The table name must match the one looked up below when the enumerator is taken.
				da.Fill(accountAssociationDataSet, "AllAccountReferenceIDs");
			}
			
			iEnumerator = accountAssociationDataSet.Tables["AllAccountReferenceIDs"].Rows.GetEnumerator();
		}

		internal void InitReferenced(Identity referenceIdentity) 
		{
			accountAssociationDataSet = new AccountAssociationDataSet();
            using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();

				// The match uses the provider's application name, identity name and the value as
				// text, so an int identity 42 is compared as "42".
				accountAssociationDataSet.oleDbSelectAccountAssociationsForReference.Parameters["IdentityApplicationName"].Value = referenceIdentity.Provider.IdentityProviderName.ApplicationName;
				accountAssociationDataSet.oleDbSelectAccountAssociationsForReference.Parameters["IdentityName"].Value = referenceIdentity.Provider.IdentityProviderName.IdentityName;
				accountAssociationDataSet.oleDbSelectAccountAssociationsForReference.Parameters["IdentityValue"].Value = Convert.ToString(referenceIdentity.Value);

				da.SelectCommand = accountAssociationDataSet.oleDbSelectAccountAssociationsForReference;
				da.SelectCommand.Connection = con;
				da.Fill(accountAssociationDataSet, "AlteredIdentities");
			}
			
			iEnumerator = accountAssociationDataSet.Tables["AlteredIdentities"].Rows.GetEnumerator();
		}

		internal void InitReferencedFromAccount(Identity accountIdentity) 
		{
			accountAssociationDataSet = new AccountAssociationDataSet();

			using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();
				
				// Convert.ToInt32 throws if the account identity's value is not numeric.
				accountAssociationDataSet.oleDbSelectSingleAccountReferenceByAccountID.Parameters["AccountID"].Value = Convert.ToInt32(accountIdentity.Value);
	
				da.SelectCommand = accountAssociationDataSet.oleDbSelectSingleAccountReferenceByAccountID;
				da.SelectCommand.Connection = con;
				// This method and the back-office variant fill the same table name.
				da.Fill(accountAssociationDataSet, "ReferenceIdentities");
			}

			iEnumerator = accountAssociationDataSet.Tables["ReferenceIdentities"].Rows.GetEnumerator();
		}
		
		internal void InitReferencedFromAccountForBackOffice(Identity accountIdentity, string backOfficeName) 
		{
			accountAssociationDataSet = new AccountAssociationDataSet();

			using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString)) {
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();
				
				accountAssociationDataSet.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice.Parameters["AccountID"].Value = Convert.ToInt32(accountIdentity.Value);
				// Narrows the result to references belonging to the given back office's
				// application name.
				accountAssociationDataSet.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice.Parameters["IdentityApplicationName"].Value = backOfficeName;
	
				da.SelectCommand = accountAssociationDataSet.oleDbSelectSingleAccountReferenceByAccountIDForBackOffice;
				da.SelectCommand.Connection = con;
				da.Fill(accountAssociationDataSet, "ReferenceIdentities");
			}

			iEnumerator = accountAssociationDataSet.Tables["ReferenceIdentities"].Rows.GetEnumerator();
		}
				
		/// <summary>
		/// Returns false after the last row. Rows come in the order the query returns them.
		/// </summary>
		public override bool Read() 
		{
			return iEnumerator.MoveNext();
		}

		public override Identity Identity 
		{
			get 
			{
				// Current is valid only after Read has returned true.
				DataRow dataRow = (DataRow) iEnumerator.Current;
                // Every query used by the Init methods must return an AccountReferenceID column.
                object accReferenceID = dataRow["AccountReferenceID"];
				return new Identity(identityProvider, Convert.ToInt32(accReferenceID));
			}
		}

		public override string Description 
		{
			get 
			{
				// Builds a new Identity on each access and returns its value as text; for example,
				// reference 17 gives "17".
				return Convert.ToString(Identity.Value);
			}
		}
		public override void Dispose()
		{

		}
		
	}
}
