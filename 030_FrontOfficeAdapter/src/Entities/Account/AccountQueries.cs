/*
 * Exposes account listing queries to the integration layer: each method builds a fresh
 * AccountIterator from the adapter configuration and the parent entity's identity provider, sets
 * it to one listing mode, and returns it for the caller to walk. The configuration is read once in
 * the constructor and shared by all three methods.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data;

namespace FrontOffice.Adapter.Entities.Account
{
	/// <summary>
	/// Interactions operating on account container level which goes beyond
	/// a Document level's operations.
	/// </summary>
	[Component("AccountQueries", "FrontOfficeAdapter.Accounts")]
	public class AccountQueries : QueryBase
	{
		// member required to access adapter attributes
		private AdapterConfig adapterConfig;

		public AccountQueries(EntityBase entityBase) : base(entityBase)
		{
			// The parent entity must implement IConfiguration and return an AdapterConfig, or one
			// of these casts throws and the query object cannot be built.
			adapterConfig = (AdapterConfig)((IConfiguration)entityBase.Parent).GetConfiguration();
		}

		public override void Dispose()
		{
		}

		[IntegrationMethod]
		public IteratorBaseIdentity List()
		{
			AccountIterator accountIterator = new AccountIterator( adapterConfig, base.Parent.IdentityProvider );
			accountIterator.InitAllAccounts();

			return accountIterator;
		}

		[IntegrationMethod]
		[OperationSemantics(OperationSemanticsFlag.PlainRead)]
		public IteratorBaseIdentity ListDeleted()
		{
			AccountIterator accountIterator = new AccountIterator( adapterConfig, base.Parent.IdentityProvider );
			accountIterator.InitDeletedAccounts();

			return accountIterator;
		}

		[IntegrationMethod]
		public IteratorBaseIdentity ListFromStartIdentity(Identity startIdentity, int maxNumberOfIdentities)
		{
			AccountIterator accountIterator = new AccountIterator( adapterConfig, base.Parent.IdentityProvider );
			accountIterator.InitAllAccountsFromStart(startIdentity, maxNumberOfIdentities);

			return accountIterator;
		}
	}
}
