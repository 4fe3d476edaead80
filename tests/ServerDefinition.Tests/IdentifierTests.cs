/*
 * Checks how identifiers are built from names: unusable characters are removed, the collection's
 * default name is used when nothing is left, names are numbered past taken ones, and length is
 * capped at 64. Also checks display-name lookup.
 */
using System;
using LANSANIA.Library.Naming;
using LANSANIA.Server.Definition.Models;
using Xunit;

namespace ServerDefinition.Tests
{
	public class IdentifierTests
	{
		[Fact]
		public void CreatesValidUniqueIdentifiers()
		{
			EntityInfos entities = new EntityInfos();
			EntityInfo entity = new EntityInfo();
			entity.Name = "Entity";
			entity.DisplayName = "Customer";
			entities.Add(entity);

			Assert.Equal("Orders", Identifier.CreateIdentifier(entities, "Orders"));
			// "1a b" loses its leading digit and its space, giving "ab".
			Assert.Equal("ab", Identifier.CreateIdentifier(entities, "1a b"));
			// Nothing usable is left of the name: the default name, numbered past the taken one.
			Assert.Equal("Entity1", Identifier.CreateIdentifier(entities, "%&"));
			// In an empty collection the default name needs no number.
			Assert.Equal("Application", Identifier.CreateIdentifier(new ApplicationInfos(), "?"));
			Assert.Equal(64, Identifier.CreateIdentifier(entities, new string('x', 70)).Length);

			Assert.True(Identifier.DisplayNameExists(entities, "Customer"));
			Assert.False(Identifier.DisplayNameExists(entities, "Entity"));
			// A null collection is treated as having no display names.
			Assert.False(Identifier.DisplayNameExists(null, "Customer"));
		}

		[Fact]
		public void RefusesCollectionsWithoutDefaultName()
		{
			// Functoid collections have no default name, so creating an identifier is refused.
			ArgumentException e = Assert.Throws<ArgumentException>(() => Identifier.CreateIdentifier(new FunctoidInfos(), "Trim"));
			Assert.Equal("The component type 'Functoid' is not supported.", e.Message);
		}
	}
}
