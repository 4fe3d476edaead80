/*
 * Acts as the identity provider for account relation links, where an identity is an integer
 * AccountReferenceID whose row has a null or empty IdentityValue. The constructor reads the
 * connection string from the adapter configuration once. Each query opens its own ODBC connection
 * and disposes it when done. Enumeration is handed to a separate iterator built with the same
 * connection string.
 */
using System;
using System.Data;
using System.Data.Odbc;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;

namespace FrontOffice.Adapter.Entities.Account.Relation
{
	[ComponentAttribute("AccountRelationLinkIdentity","FrontOfficeAdapter")]
	public class AccountRelationLinkIdentity : IdentityBase
	{
		AdapterConfig adapterConfig;
		public AccountRelationLinkIdentity(AdapterBase adapterBase) : base(adapterBase)
		{
			
			adapterConfig = (AdapterConfig)((IConfiguration)adapterBase).GetConfiguration();
		}

		
		public override void Dispose()
		{
		}
		
		public override bool Exists(Identity identity)
		{
			int result;
			using(OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
			{

				
				conn.Open();            
				OdbcCommand comm2 = conn.CreateCommand();
				// A row counts only if its IdentityValue is null or empty, so an
				// AccountReferenceID whose IdentityValue is filled is reported as not existing.
				comm2.CommandText = "SELECT COUNT (*) FROM AccountReference WHERE AccountReferenceID = ? AND (IdentityValue is NULL OR IdentityValue = '' )";
				comm2.CommandType = CommandType.Text;
				comm2.Parameters.Add("AccountReferenceID", OdbcType.Int, 0,"AccountReferenceID");
				// Convert.ToInt32 throws for a value that cannot be converted, such as a
				// non-numeric string. ODBC binds the ? placeholder by position, not by parameter
				// name.
				comm2.Parameters["AccountReferenceID"].Value = Convert.ToInt32(identity.Value);
				result = Convert.ToInt32(comm2.ExecuteScalar());
			}
			// Any count of one or more gives true, so duplicate matching rows still report the
			// identity as existing.
			if(result >= 1) return true;
			return false;
		}
		
		public override int NumberOfIdentities {
			get {
				int retVal;
				using(OdbcConnection conn = new OdbcConnection(adapterConfig.ConnectionString))
				{
				
					conn.Open();            
					OdbcCommand comm3 = conn.CreateCommand();
					// Uses the same null-or-empty IdentityValue filter as Exists, so the count and
					// the existence check agree on which rows are identities.
					comm3.CommandText = "SELECT COUNT (*) FROM AccountReference WHERE IdentityValue is NULL OR IdentityValue = '' ";
					comm3.CommandType = CommandType.Text;
					retVal = Convert.ToInt32(comm3.ExecuteScalar());
				}
				return retVal;
			}
		}
		
		public override string GetIdentityDescription(Identity identity)
		{
			if(null == identity)
			{
				throw new ArgumentNullException("identity");
			}
			
			if(identity.Provider.IdentityProviderName != IdentityProviderName)
			{
				throw new ApplicationException("IdentityProvider not supported: " + identity.Provider.IdentityProviderName.ToString());
			}
				
			return identity.Value.ToString();
		}
		
		public override IdentityProviderName IdentityProviderName {
			get {
				// Pairs the parent's name with a fixed identity name. GetIdentityDescription
				// compares each incoming identity's provider name against this value.
				return new IdentityProviderName(this.Parent.Name, "AccountRelationLinkIdentityID");
			}
		}
		
		public override IteratorBaseIdentity GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities)
		{
			return null;
		}
		
		public override IteratorBaseIdentity GetIdentityIterator()
		{
			AccountRelationLinkIterator iterator = new AccountRelationLinkIterator(this,adapterConfig.ConnectionString);
			// The iterator is prepared with InitIteratorGetAll here, so callers receive it already
			// initialized for all identities.
			iterator.InitIteratorGetAll();
			return iterator;
		}
		public override Type IdentityValueType{ get{ return typeof(int); } }
		

		
	}
}
