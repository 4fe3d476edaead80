using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Contexts;
using Xunit;

namespace ServerDefinition.Tests
{
	public class ComponentViewTests
	{
		class Provider : IIdentityProvider
		{
			public IdentityProviderName IdentityProviderName { get { throw new NotImplementedException(); } }
			public Type IdentityValueType { get { throw new NotImplementedException(); } }
			public bool Exists(Identity identity) { throw new NotImplementedException(); }
			public string GetIdentityDescription(Identity identity) { throw new NotImplementedException(); }
			public IteratorBaseIdentity GetIdentityIterator() { throw new NotImplementedException(); }
			public int NumberOfIdentities { get { throw new NotImplementedException(); } }
			public IteratorBaseIdentity GetIdentityIterator(Identity startIdentity, int maxNumberOfIdentities) { throw new NotImplementedException(); }
		}

		[Fact]
		public void FindsAnAssociationProviderUnderAnEntityThatIsNoProvider()
		{
			CollaborationInfo collaboration = new CollaborationInfo();
			ApplicationInfo application = new ApplicationInfo();
			application.Name = "Shop";
			EntityInfo entity = new EntityInfo();
			entity.Name = "Customer";
			AssociationInfo association = new AssociationInfo();
			association.Name = "Address";
			association.IsIdentityProvider = true;
			association.IdentityProviderName = "Shop.Address";
			association.Reference = new Provider();
			entity.AssociationInfos.Add(association);
			application.EntityInfos.Add(entity);
			collaboration.ApplicationInfos.Add(application);
			Assert.Same(association.Reference, new CollaborationContext(collaboration).GetIdentityProvider(new IdentityProviderName("Shop", "Address")));
		}
	}
}
