/*
 * Holds payment-term identities read in one pass. InitIdentityIterator runs the query, wraps
 * column 0 of each row in an Identity for the given provider and stores these in a list, and it
 * closes the connection before any item is read. Read then steps an enumerator over that list, and
 * Identity and Description return the current item. Init must therefore come first, and Read must
 * have returned true before either property is used.
 */
using System;
using System.Collections;
using System.Data.Odbc;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;

namespace BackOffice.Adapter.Identities.PaymentTerm
{
	/// <summary>
	///PaymentTermsIdentityIterator.cs implements Identity iterator for PaymentTerms
	/// </summary>
	public class PaymentTermsIdentityIterator:IteratorBaseIdentity
	{
		private IIdentityProvider iIdentityProvider;
		private IEnumerator iEnumerator;
		private ArrayList identities;

		public PaymentTermsIdentityIterator(IIdentityProvider iIdentityProvider)
		{
			this.iIdentityProvider = iIdentityProvider;
		}

		public void InitIdentityIterator(string sqlQuery, ArrayList oledbParams , string connection)
		{
			Identity id1;
			identities = new ArrayList();
			
			using (OdbcConnection conn = new OdbcConnection(connection))
			{
				conn.Open();
			            
				using (OdbcCommand mycommand = conn.CreateCommand ())
				{
					mycommand.CommandText = sqlQuery;
					mycommand.CommandType=System.Data.CommandType.Text;
					// Parameters are added in list order because ODBC matches them to ? markers by
					// position. A null list runs the query with no parameters.
					mycommand.Parameters.Clear();
					if (oledbParams != null) {
						foreach (OdbcParameter oledbParam in oledbParams)
						{
							mycommand.Parameters.Add(oledbParam);
						}
					}

					using(OdbcDataReader myreader = mycommand.ExecuteReader(System.Data.CommandBehavior.Default))
					{
						while(myreader.Read())
						{
							id1 = new Identity(iIdentityProvider,myreader[0].ToString());
							identities.Add(id1);
						} // Of while(myreader.Read())
						myreader.Close();
					} // Of using(OdbcDataReader myreader = mycommand.ExecuteReader(System.Data.CommandBehavior.Default))
				} // Of using (OdbcCommand mycommand = conn.CreateCommand ())
			} // using (OdbcConnection conn = new OdbcConnection(connection))
			// The enumerator is taken only after the list is complete, so later reads never touch
			// the database.
			iEnumerator = identities.GetEnumerator();
		} //InitIdentityIterator

		public override bool Read()
		{
			return iEnumerator.MoveNext();
		}

		public override Identity Identity
		{
			get
			{
				return (Identity)(iEnumerator.Current);
			}
		}

		public override string Description
		{
			get
			{
				// The text is the identity's value itself, the payment-term code read from column
				// 0.
				return Convert.ToString(((Identity)(iEnumerator.Current)).Value);
			}
		}

		public override void  Dispose()
		{
		}
	}
}
