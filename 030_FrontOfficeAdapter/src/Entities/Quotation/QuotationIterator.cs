/*
 * Enumerates every quotation as an int identity. Unlike the account iterators, it runs its query
 * in the constructor, so creating it reads all quotation IDs into memory and closes the connection
 * again. Read then advances over the rows, and Identity wraps the current row's QuotationID.
 */
namespace FrontOffice.Adapter.Entities.Quotation
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.Odbc;

	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Integration;

	public class QuotationIterator : IteratorBaseIdentity
	{
		private IIdentityProvider identityProvider;
		private QuotationDataSet quotationDataSet;
		private IEnumerator iEnumerator;

		public QuotationIterator(AdapterConfig adapterConfig, IIdentityProvider identityProvider) 
		{
			this.identityProvider = identityProvider;

			// The dataset is created without a connection; the command used below receives its own
			// connection.
			quotationDataSet = new QuotationDataSet();

			using (OdbcConnection con = new OdbcConnection(adapterConfig.ConnectionString)) 
			{
				OdbcDataAdapter da = new OdbcDataAdapter();
				con.Open();
				da.SelectCommand = quotationDataSet.oleDbAllQuotations;
				da.SelectCommand.Connection = con;
				da.Fill(quotationDataSet, "AllQuotations");
			}

			// After this point the connection is closed and iteration uses only the in-memory
			// rows.
			iEnumerator = quotationDataSet.Tables["AllQuotations"].Rows.GetEnumerator();
		}

		public override bool Read()  {
			return iEnumerator.MoveNext();
		}

		public override Identity Identity {
			get { 
				// Valid only after Read has returned true.
				DataRow dataRow = (DataRow) iEnumerator.Current;
				object quotationID = dataRow["QuotationID"];
				return new Identity(identityProvider, Convert.ToInt32(quotationID));
			}
		}

		public override string Description {
			get { 
				DataRow dataRow = (DataRow) iEnumerator.Current;
				return dataRow["Name"].ToString();
			}
		}

		public override void Dispose()
		{

		}

	}
}
