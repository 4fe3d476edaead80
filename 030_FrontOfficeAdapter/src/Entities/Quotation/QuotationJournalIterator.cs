using LANSANIA.Adapter.Integration;
using System;
using System.Collections;
using System.Data.Odbc;
using FrontOffice.Adapter.Tools;

namespace FrontOffice.Adapter.Entities.Quotation
{
	/// <summary>
	/// Class that represents the Iterator.
	/// </summary>
	public class QuotationJournalIterator : IteratorBaseJournal
	{
		private IIdentityProvider identityProvider;
		private IEnumerator iEnumerator;

		/// <summary>
		/// All rows returned by the added-quotation query are loaded here, and the connection is
		/// closed before the first Read. From then on, iteration only walks rows held in memory.
		/// </summary>
		public QuotationJournalIterator(int lastSubmittedQuotationID, AdapterConfig adapterConfig, IIdentityProvider identityProvider)
		{
			this.identityProvider = identityProvider;
			QuotationDataSet dataset = new QuotationDataSet();
			dataset.oleDbSelectAddedQuotation.Parameters["QuotationID"].Value = lastSubmittedQuotationID;
			
			using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString))
			{
				OdbcDataAdapter adapter = new OdbcDataAdapter();
				dataset.oleDbSelectAddedQuotation.Connection = con;
				adapter.SelectCommand = dataset.oleDbSelectAddedQuotation;
				adapter.Fill(dataset, dataset.Quotation.TableName);
			}
			iEnumerator = dataset.Quotation.Rows.GetEnumerator();
		}

		/// <summary>
		/// Advance the cursor to the next item
		/// </summary>
		/// <returns>True if there are more items, otherwise false.</returns>
		public override bool Read()
		{
			return iEnumerator.MoveNext();
		}

		/// <summary>
		/// The identity of the current object.
		/// </summary>
		public override Identity Identity
		{
			// Valid only after Read has returned true.
			get
			{
				QuotationSchema.QuotationRow dataRow = (QuotationSchema.QuotationRow) iEnumerator.Current;
				return new Identity(identityProvider, Convert.ToInt32(dataRow.QuotationID));
			}
		}

		/// <summary>
		/// The token of the current object.
		/// </summary>
		public override IJournalToken Token
		{
			get
			{
				QuotationSchema.QuotationRow dataRow = (QuotationSchema.QuotationRow) iEnumerator.Current;
				// The token wraps the raw QuotationID. ListAddedQuotations converts it back with
				// Convert.ToInt32, so the value must stay convertible to int.
				return new JournalToken(dataRow.QuotationID);
			}
		}
		#region IDisposable Members

		public override void Dispose()
		{
		}
		#endregion
	}
}
