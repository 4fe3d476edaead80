/*
 * Serves payment terms as identities taken from the PaymentTerms column of the Customer table over
 * ODBC rather than from a table of their own. Exists checks one value, NumberOfIdentities counts
 * the distinct values and GetIdentityIterator loads them all through PaymentTermsIdentityIterator.
 * Each of these opens its own connection from the configured connection string. Identity values
 * are strings, and the provider name combines the parent's name with this component's name plus
 * "ID".
 */
using System;
using System.Data.Odbc;

using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using BackOffice.Adapter.Tools;

namespace BackOffice.Adapter.Identities.PaymentTerm
{
	[Component("PaymentTerms")]
	public class PaymentTerms : IdentityBase, IIdentityProvider
	{
		private AdapterConfig adapterConfig;
		public PaymentTerms(AdapterBase adapterBase) : base(adapterBase) 
		{
			adapterConfig = (AdapterConfig)((LANSANIA.Adapter.Integration.IConfiguration)adapterBase).GetConfiguration();
		}

		public override void Dispose() { }

		public override bool Exists(Identity identity)
		{
			if (null == identity)  throw new System.ArgumentNullException("identity");
			// An identity from any other provider raises an exception instead of being reported as
			// missing.
			if (identity.Provider.IdentityProviderName != IdentityProviderName) throw new System.ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName);

			bool found = false;
			// A null or empty value returns false without querying the database.
			if (identity != null && identity.Value != null && identity.Value.ToString().Length > 0)
			{
				string s = identity.Value.ToString();

				// GROUP BY yields no row when no customer has this value, so ExecuteScalar returns
				// null and Convert.ToInt32 turns that into 0. Otherwise the single row holds the
				// number of matching customers.
				string sqlQuery = "SELECT count(*) "
					+ " FROM Customer "
					+ " WHERE PaymentTerms = ? "
					+ " GROUP BY PaymentTerms "
					+ "";
				using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
				{
					conn.Open();

					OdbcCommand mycommand = conn.CreateCommand ();
					mycommand.CommandText = sqlQuery;
					mycommand.CommandType = System.Data.CommandType.Text;
					mycommand.Parameters.Add(new OdbcParameter("@PaymentTerms", s));
					int count = Convert.ToInt32(mycommand.ExecuteScalar());
					if (count > 0) found = true;
				}
			}

			return found;
		}

		public override int NumberOfIdentities
		{
			get 
			{
				// The inner query uses the same filter and grouping as GetIdentityIterator, so
				// this count equals the number of identities the iterator yields. For example,
				// customers with terms A, A, B and one empty give 2.
				string sqlQuery = "SELECT count(*) "
					+ "FROM "
					+ " (SELECT PaymentTerms "
					+ " FROM Customer "
					+ " WHERE (((PaymentTerms) Is Not Null) AND ((length(PaymentTerms))>0)) "
					+ " GROUP BY PaymentTerms) "
					+ "";

				using (OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
				{
					conn.Open();

					OdbcCommand mycommand = conn.CreateCommand ();
					mycommand.CommandText = sqlQuery;
					mycommand.CommandType = System.Data.CommandType.Text;
					int count = Convert.ToInt32(mycommand.ExecuteScalar());
					return count;
				}
			}
		}


		public override string GetIdentityDescription(Identity identity)
		{
			return null;
		}

		public override Type IdentityValueType
		{
			get { return typeof(string);}
		}

		public override IdentityProviderName IdentityProviderName
		{
			get 
			{
				return new IdentityProviderName(base.Parent.Name, base.Name + "ID");
			}
		}

		public override IteratorBaseIdentity GetIdentityIterator()
		{
			string sqlQuery = "SELECT PaymentTerms "
				+ " FROM Customer "
				+ " WHERE (((PaymentTerms) Is Not Null) AND ((length(PaymentTerms))>0)) "
				+ " GROUP BY PaymentTerms "
				+ "";

			PaymentTermsIdentityIterator iterator = new PaymentTermsIdentityIterator(this);
			iterator.InitIdentityIterator(sqlQuery, null, adapterConfig.ConnectionString);
			return iterator;

		}
		public override IteratorBaseIdentity GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
		{
			return null;
		}
	}
}
