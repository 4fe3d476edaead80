/*
 * Named source of identities of one .NET value type. It checks whether an identity exists,
 * describes it, counts all identities, and iterates either all of them or a bounded run from a
 * start identity.
 */
namespace LANSANIA.Adapter.Integration
{
	using System;

	public interface IIdentityProvider
	{
		IdentityProviderName IdentityProviderName { get; }
		Type IdentityValueType { get; }

		bool Exists(Identity identity);
		string GetIdentityDescription(Identity identity);
		IteratorBaseIdentity GetIdentityIterator();
		int NumberOfIdentities { get; }
		IteratorBaseIdentity GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities);
	}
}
