using System;
using LANSANIA.Adapter.Integration;

using FrontOffice.Adapter.Tools;
using System.Data.Odbc;
using System.Collections;
using System.Data;

namespace FrontOffice.Adapter.Entities.Account
{
	/// <summary>
	/// This class is the sequentiall access enumerator for the journallookup table.
	/// 
	/// The message broker, for example BizTalk Server will call the Adapter
	/// framework each time a new message shall be published by the adapter.
	/// 
	/// The adapter framework will call the PublishItem method of the adapter
	/// which will call the Read method to check, if further items are available
	/// to be transferred to the broker. As long as this methid will return with
	/// true, the adapter will call the Identity and the Token property to
	/// identify and sort he different records in the lookup table.
	/// 
	/// The Identity is needed by the adapter to get or create the message 
	/// document that maps to the modified or inserted database record.
	/// 
	/// For a further description about how to handle the Iterator Objects,
	/// please refer to the general documentation of the AIS V2 SDK.
	/// </summary>
	public class AccountJournalIterator:IteratorBaseJournal
	{

		IIdentityProvider identityProvider;
		IEnumerator iEnumerator;

		AdapterConfig	adapterConfig;


		/// <summary>
		/// This constructor initialises the iterator with the parameters
		/// it needs to handle the communication with the journallookup table
		/// and the creation of the Identity objects for the adapter.
		/// </summary>
		/// <param name="adapterConfig">Instance of the adapters configuration</param>
		/// <param name="identityProvider">Instance of the adapters identity provider</param>
		public AccountJournalIterator(AdapterConfig adapterConfig, IIdentityProvider identityProvider)
		{
			this.identityProvider			= identityProvider;
			this.adapterConfig		= adapterConfig;
		}

		/// <summary>
		/// This method initialises the iterator by creating the stored procedure to
		/// access the database and call the stored procedure.
		/// </summary>
		public void InitAlteredAccounts(LANSANIA.Adapter.Data.Types.AisDateTime sinceDateTime)
		{
			// Create DataSet instance for DataAdapter
			AccountDataSet dataSet = new AccountDataSet(this.adapterConfig.AisUser);
			
			// init data adapter
			OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
					
			// retrieve the current journal content
			using(OdbcConnection cnIC = new OdbcConnection(adapterConfig.ConnectionString))
			{
				cnIC.Open();

				// A null start time becomes DateTime.MinValue, so the first run with no earlier
				// token selects every altered account.
				if (sinceDateTime.IsNull)
					dataSet.oleDbSelectAlteredAccountIDs.Parameters["ModifyDate"].Value = DateTime.MinValue;
				else
					dataSet.oleDbSelectAlteredAccountIDs.Parameters["ModifyDate"].Value = sinceDateTime.Value;

				dataAdapter.SelectCommand = dataSet.oleDbSelectAlteredAccountIDs;
				dataAdapter.SelectCommand.Connection = cnIC;
				// Fill opens and closes a connection itself only when it finds one closed. Because
				// it is already open, the rows come over that single connection.
				dataAdapter.Fill(dataSet, "IdentitiesTable");
			}

			// The rows are filled into the data set before the connection closes, so enumeration
			// runs offline and Read needs no open connection. Calling an Init method again
			// replaces the enumerator, and any position in the earlier result is lost.
			this.iEnumerator = dataSet.Tables["IdentitiesTable"].Rows.GetEnumerator();
		}

		public void InitInsertedAccounts(LANSANIA.Adapter.Data.Types.AisDateTime sinceDateTime)
		{
			// Create DataSet instance for DataAdapter
			AccountDataSet dataSet = new AccountDataSet(this.adapterConfig.AisUser);
			
			// init data adapter
			OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
					
			// retrieve the current journal content
			using(OdbcConnection cnIC = new OdbcConnection(adapterConfig.ConnectionString))
			{
				cnIC.Open();

				if (sinceDateTime.IsNull)
					dataSet.oleDbSelectInsertedAccountIDs.Parameters["ModifyDate"].Value = DateTime.MinValue;
				else
					dataSet.oleDbSelectInsertedAccountIDs.Parameters["ModifyDate"].Value = sinceDateTime.Value;
				
				dataAdapter.SelectCommand = dataSet.oleDbSelectInsertedAccountIDs;
				dataAdapter.SelectCommand.Connection = cnIC;
				dataAdapter.Fill(dataSet, "IdentitiesTable");
			}

			// Same pattern as InitAlteredAccounts, but it uses the inserted-accounts query.
			this.iEnumerator = dataSet.Tables["IdentitiesTable"].Rows.GetEnumerator();
		}

		public void InitUpdatedAccounts(LANSANIA.Adapter.Data.Types.AisDateTime sinceDateTime)
		{
			// Create DataSet instance for DataAdapter
			AccountDataSet dataSet = new AccountDataSet(this.adapterConfig.AisUser);
			
			// init data adapter
			OdbcDataAdapter dataAdapter = new OdbcDataAdapter();
					
			// retrieve the current journal content
			using(OdbcConnection cnIC = new OdbcConnection(adapterConfig.ConnectionString))
			{
				cnIC.Open();
				
				if (sinceDateTime.IsNull)
					dataSet.oleDbSelectUpdatedAccountIDs.Parameters["ModifyDate"].Value = DateTime.MinValue;
				else
					dataSet.oleDbSelectUpdatedAccountIDs.Parameters["ModifyDate"].Value = sinceDateTime.Value;

				dataAdapter.SelectCommand = dataSet.oleDbSelectUpdatedAccountIDs;
				dataAdapter.SelectCommand.Connection = cnIC;
				dataAdapter.Fill(dataSet, "IdentitiesTable");				
			}

			// Same pattern as InitAlteredAccounts, but it uses the updated-accounts query.
			this.iEnumerator = dataSet.Tables["IdentitiesTable"].Rows.GetEnumerator();
		}

		/// <summary>
		/// Advances the enumerator to the next element of the lookup table
		/// and returns a value indicating wether the end has ben reached or not.
		/// 
		/// If this method returns <b>true</b>, the adapter will call the
		/// <see cref="FrontOffice.Adapter.Entities.Account.AccountJournalIterator.Identity">Identity</see>
		/// and
		/// <see cref="FrontOffice.Adapter.Entities.Account.AccountJournalIterator.Token">Token</see>
		/// properties to identify and sort the current record.
		/// </summary>
		/// <returns><see cref="bool"/> value indicating wether the end has already been reached.</returns>
		public override bool Read()
		{
			// Throws a null reference exception if none of the Init methods has been called first.
			return iEnumerator.MoveNext();
		}

		/// <summary>
		/// Returns an <see cref="LANSANIA.Adapter.Integration.Identity"/> that reflects the
		/// mapping of the current journallookup table record to the message document
		/// content.
		/// </summary>
		public override LANSANIA.Adapter.Integration.Identity Identity
		{
			get
			{
				object id;
				// Current is only valid after Read has returned true. Reading it before the first
				// Read or after the end throws.
				DataRow dataRow = (DataRow)iEnumerator.Current;
				
				// Handle if Account is null because an update has deleted the account. The two
				// AccountID columns come back as AccountID and AccountID1 (the second one renamed by Fill).
				id=	(dataRow["AccountID"] == DBNull.Value)?dataRow["AccountID1"]: dataRow["AccountID"];
				
				return new LANSANIA.Adapter.Integration.Identity(identityProvider, Convert.ToInt32(id));
			}
		}

		/// <summary>
		/// Returns the journal token for the current record to define the sorting
		/// created by the adapter framework.
		/// </summary>
		public override IJournalToken Token
		{
			get
			{
				DataRow dataRow = (DataRow)iEnumerator.Current;
				
				// Handle if ModifyDate is null because an update has deleted the account

				if (dataRow["ModifyDate"]!= DBNull.Value)
				{
					return new JournalToken((DateTime)dataRow["ModifyDate"]);
				}
				else
				{
					// A deleted account has no ModifyDate, so it gets DateTime.MinValue and sorts
					// before every dated record.
					return new JournalToken(DateTime.MinValue);
				}
			}
		}

		public override void Dispose()
		{
		}
	}
}
