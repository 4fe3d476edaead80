/*
 * Fills the product table from one ODBC query, with sinceDateTime bound to its ModifyDate
 * parameter, then steps through the rows for a journal: Read advances an enumerator, Identity
 * turns the current row's ProductID into an Identity, and Token wraps its ModifyDate.
 * InitModifiedProductIDsIterator must run before Read, and Read must have returned true before
 * Identity or Token is read.
 */
using System;
using System.Collections;
using System.Data.Odbc;

using LANSANIA.Adapter.Integration;
using BackOffice.Adapter.Tools;

namespace BackOffice.Adapter.Entities.Product
{
	public class ProductJournalIterator : IteratorBaseJournal
	{
		private IIdentityProvider	identityProvider;
		private ProductDataSet		productDataSet;
		private AdapterConfig		adapterConfig;
		private IEnumerator			iEnumerator;
		
		public ProductJournalIterator( AdapterConfig adapterConfig, IIdentityProvider identityProvider )
		{
			this.identityProvider = identityProvider;
			this.adapterConfig = adapterConfig;

            productDataSet = new ProductDataSet();
		}
		
		public void InitModifiedProductIDsIterator( DateTime sinceDateTime )
		{
			this.productDataSet.oleDbSelectModifiedProductIDs.Parameters["ModifyDate"].Value = sinceDateTime;
            using ( OdbcConnection con = new OdbcConnection( this.adapterConfig.ConnectionString ) )
            {
                OdbcDataAdapter adapter = new OdbcDataAdapter();
                this.productDataSet.oleDbSelectModifiedProductIDs.Connection = con;
                adapter.SelectCommand = this.productDataSet.oleDbSelectModifiedProductIDs;
                adapter.Fill( this.productDataSet, this.productDataSet.Product.TableName );
            }
			// Fill opens and closes the connection itself and leaves the rows in the DataSet, so
			// enumerating them after the using block has disposed the connection needs no open
			// connection.
			this.iEnumerator = this.productDataSet.Product.GetEnumerator();
		}
	
		#region implementing 'IteratorBaseJournal'

		public override bool Read()
		{
			return this.iEnumerator.MoveNext();
		}


		public override Identity Identity
		{
			get 
			{
				ProductSchema.ProductRow dataTableRow = (ProductSchema.ProductRow)this.iEnumerator.Current;
				return new Identity( this.identityProvider, Convert.ToInt32( dataTableRow.ProductID ) );
			}
		}

		public override IJournalToken Token
		{
			get
			{
				ProductSchema.ProductRow dataTableRow = (ProductSchema.ProductRow)this.iEnumerator.Current;
				return new JournalToken( dataTableRow.ModifyDate );
			}
		}
		
		public override void Dispose()
		{}

        #endregion
    }
}
