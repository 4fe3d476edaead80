/*
 * Exposes integration queries over account associations. Each returns a fresh
 * AccountAssociationQueryIterator built from the adapter configuration and the parent's identity
 * provider. The methods differ only in the Init call that chooses the rows: all associations,
 * those referencing a given identity, those from one account, or those from one account for a
 * named back office.
 */
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration;
using System.Data.Odbc;

namespace FrontOffice.Adapter.Entities.Account.Association
{
	[Component("AccountAssociationQueries", "FrontOfficeAdapter.Accounts.AccountAssociations")]
	public class AccountAssociationQueries : QueryBase
	{
		private AdapterConfig adapterConfig;
		AssociationBase associationBase;


		public AccountAssociationQueries(AssociationBase associationBase): 
			base(associationBase)
		{
			// Configuration comes from the association's grandparent; the cast throws if it is not
			// an AdapterConfig.
			adapterConfig = (AdapterConfig) associationBase.Parent.Parent.GetConfiguration();
			this.associationBase = associationBase;
		}

		public override void Dispose()
		{
		}

		[IntegrationMethod]
		public IteratorBase List()
		{
			AccountAssociationQueryIterator iterator =
				new AccountAssociationQueryIterator(adapterConfig, Parent.IdentityProvider);
			// Each call creates a new iterator, so separate queries never share cursor state.
			iterator.InitAll();
			return iterator;
		}

		[IntegrationMethod]
		public IteratorBase ListReferenced(Identity referenceIdentity)
		{
			AccountAssociationQueryIterator iterator =
				new AccountAssociationQueryIterator(adapterConfig, Parent.IdentityProvider);
			iterator.InitReferenced(referenceIdentity);
			return iterator;
		}

		[IntegrationMethod]
		public IteratorBase ListReferencedFromAccount(Identity accountIdentity)
		{
			AccountAssociationQueryIterator iterator =
				new AccountAssociationQueryIterator(adapterConfig, Parent.IdentityProvider);
			iterator.InitReferencedFromAccount(accountIdentity);
			return iterator;
		}

		[IntegrationMethod]
		public IteratorBase ListReferencedFromAccountForBackOffice(Identity accountIdentity, string backOfficeName)
		{
			AccountAssociationQueryIterator iterator =
				new AccountAssociationQueryIterator(adapterConfig, Parent.IdentityProvider);
			iterator.InitReferencedFromAccountForBackOffice(accountIdentity, backOfficeName);
			return iterator;
		}
	}
}
