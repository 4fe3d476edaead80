/*
 * Exercises the document data layer: documents built from a type with typed properties, their XML
 * and schema round trips, the rules that reject bad values and definitions, types derived by
 * reflection from attributed subclasses, and the null handling and conversions of the value types.
 * CustomerType builds a new three-property type on each call. Changes one test makes to its type,
 * such as adding City or making Id non-nullable, therefore never reach another test. Order and
 * Invoice exist only for the reflection tests.
 */
using System;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Helpers;
using LANSANIA.Adapter.Data.Types;
using Xunit;

namespace Adapter.Tests
{
	/// <summary>
	/// Each property reads and writes through the document's indexer under the property's name, so
	/// the derived type and the accessors must agree on "Number" and "Customer".
	/// </summary>
	public class Order : AisDocument
	{
		/// <summary>
		/// The true argument is what ReflectedDocumentType reads back as the property's
		/// PrimaryIdentity flag.
		/// </summary>
		[AisIdentity(true)]
		public AisInt Number { get { return (AisInt)this["Number"]; } set { this["Number"].Value = value; } }

		/// <summary>
		/// Caption only sets the display text; the property keeps the name "Customer", which the
		/// indexer uses.
		/// </summary>
		[AisNaming(Caption = "Customer name")]
		public AisString Customer { get { return (AisString)this["Customer"]; } set { this["Customer"].Value = value; } }
	}

	public class Invoice : AisDocument
	{
		/// <summary>
		/// Name renames the property in the derived type, so both accessors index by "Buyer" rather
		/// than by the C# name.
		/// </summary>
		[AisNaming(Name = "Buyer")]
		public AisString Customer { get { return (AisString)this["Buyer"]; } set { this["Buyer"].Value = value; } }
	}

	public class DataTests
	{
		/// <summary>
		/// Id is the primary identity; Amount is left unset in the tests to show how a null value
		/// is written and read.
		/// </summary>
		static AisDocumentType CustomerType()
		{
			AisDocumentType type = new AisDocumentType("Customer");
			// Add returns the new property type, so the identity flag is set in the same
			// statement.
			type.PropertyTypes.Add("Id", AisValueType.AisInt).PrimaryIdentity = true;
			type.PropertyTypes.Add("Name", AisValueType.AisString);
			type.PropertyTypes.Add("Amount", AisValueType.AisDecimal);
			return type;
		}

		[Fact]
		public void DocumentAndCollectionXmlRoundTrip()
		{
			AisDocumentType type = CustomerType();
			AisDocument doc = new AisDocument(type);
			doc["Id"].Value = new AisInt(7);
			doc["Name"].Value = "Smith";
			Assert.Equal("Id", doc.GetIDocument().PrimaryIdentity.Name);
			// Every property becomes an element named after it; the unset Amount is still written,
			// marked with xsi:nil instead of being left out.
			string xml = AisDocumentHelper.WriteXml(doc);
			Assert.Contains("<Name>Smith</Name>", xml);
			Assert.Contains("<Amount xsi:nil=\"true\"", xml);

			AisDocumentCollectionType listType = new AisDocumentCollectionType("Customers", type);
			AisDocumentCollection list = new AisDocumentCollection(listType);
			// The first document sets only Name, so after the round trip its Id must read as null,
			// not as zero.
			list.AddNewDocument()["Name"].Value = "A";
			AisDocument second = list.AddNewDocument();
			// A plain int and a decimal are accepted here through implicit conversion to the
			// property's value type.
			second["Id"].Value = 2;
			second["Amount"].Value = 1.5m;

			// Reading goes into a fresh collection of the same type, and the documents come back
			// in their written order, so read[0] is the "A" document.
			AisDocumentCollection read = new AisDocumentCollection(listType);
			AisDocumentCollectionHelper.ReadXml(read, AisDocumentCollectionHelper.WriteXml(list));
			Assert.Equal(2, read.Count);
			Assert.Equal("A", (string)(AisString)read[0]["Name"]);
			Assert.True(((AisInt)read[0]["Id"]).IsNull);
			Assert.Equal(2, ((AisInt)read[1]["Id"]).Value);
			Assert.Equal(1.5m, (decimal)(AisDecimal)read[1]["Amount"]);
		}

		[Fact]
		public void XmlWithPropertyAttributesReadsBack()
		{
			AisDocumentCollectionType listType = new AisDocumentCollectionType("Customers", CustomerType());
			AisDocumentCollection list = new AisDocumentCollection(listType);
			list.AddNewDocument()["Name"].Value = "A";
			// With the Updated flag, attributes are added to the property elements; both ReadXml
			// and ImportXml must still read the value back.
			string xml = AisDocumentCollectionHelper.WriteXml(list, AisWriteAttributeFlags.Updated);

			AisDocumentCollection read = new AisDocumentCollection(listType);
			AisDocumentCollectionHelper.ReadXml(read, xml);
			Assert.Equal("A", (string)(AisString)read[0]["Name"]);
			AisDocumentCollection imported = new AisDocumentCollection(listType);
			AisDocumentCollectionHelper.ImportXml(imported, xml);
			Assert.Equal("A", (string)(AisString)imported[0]["Name"]);
		}

		[Fact]
		public void DocumentRulesReject()
		{
			AisDocumentType type = CustomerType();
			AisDocument doc = new AisDocument(type);
			// A string that is not a number is refused by an AisInt property with
			// AisDataException.
			Assert.Throws<AisDataException>(() => doc["Id"].Value = "seven");
			// Name already exists, so a second definition under that name is refused even with
			// another value type.
			Assert.Throws<AisDataDefinitionException>(() => type.PropertyTypes.Add("Name", AisValueType.AisInt));
			AisDocumentCollection list = new AisDocumentCollection(new AisDocumentCollectionType("Customers", type));
			// A collection accepts only documents of its own document type, and "Other" is a
			// different type.
			Assert.Throws<AisDataException>(() => list.Add(new AisDocument(new AisDocumentType("Other"))));
			AisDocument inList = list.AddNewDocument();
			// A document already in one collection cannot join a second one, even of the same
			// collection type.
			Assert.Throws<AisDataException>(() => new AisDocumentCollection(list.GetDocumentCollectionType()).Add(inList));
			// a property type added to a document's own type gives it the property
			doc.GetDocumentType().PropertyTypes.Add("City", AisValueType.AisString);
			Assert.NotNull(doc["City"]);
		}

		[Fact]
		public void SchemaRoundTrip()
		{
			AisDocument doc = new AisDocument(CustomerType());
			// DeriveSchema turns the document's type into a schema string; CreateAisDocument
			// builds a new document whose type keeps the name, value types and primary identity.
			string schema = AisXmlSchemaHelper.DeriveSchema(doc);
			AisDocumentType type = AisXmlSchemaHelper.CreateAisDocument(schema).GetDocumentType();
			Assert.Equal("Customer", type.Name);
			Assert.Equal(AisType.AisDecimal, type["Amount"].ValueType);
			Assert.Equal("Id", type.PrimaryIdentity.Name);
			Assert.Equal("AisString", AisType.String.ToString());
		}

		[Fact]
		public void SchemaRoundTripKeepsNullability()
		{
			AisDocumentType customer = CustomerType();
			// Only this test's own copy of the type is made non-nullable; the schema must carry
			// that flag across while Name stays nullable.
			customer["Id"].Nullable = false;
			AisDocumentType type = AisXmlSchemaHelper.CreateAisDocument(AisXmlSchemaHelper.DeriveSchema(new AisDocument(customer))).GetDocumentType();
			Assert.False(type["Id"].Nullable);
			Assert.True(type["Name"].Nullable);
		}

		[Fact]
		public void ReflectedDocumentType()
		{
			// The reflected result is cast to AisDocumentType, since DeriveAisComplexType returns
			// a more general complex type.
			AisDocumentType type = (AisDocumentType)AisReflectionHelper.DeriveAisComplexType(typeof(Order));
			Assert.Equal(AisType.AisInt, type["Number"].ValueType);
			Assert.True(type["Number"].PrimaryIdentity);
			Assert.Equal("Customer name", type["Customer"].Caption);
			Order order = new Order();
			order.Number = 5;
			Assert.Equal(new AisInt(5), order.Number);
			// Customer was never set, so it reads as a null AisString rather than an empty one.
			Assert.True(order.Customer.IsNull);
		}

		[Fact]
		public void ReflectedRenamedPropertyWithSetter()
		{
			AisDocumentType type = (AisDocumentType)AisReflectionHelper.DeriveAisComplexType(typeof(Invoice));
			Assert.Equal(AisType.AisString, type["Buyer"].ValueType);
		}

		[Fact]
		public void ValueTypeNullAndCompare()
		{
			Assert.True(AisInt.Null.IsNull);
			Assert.True(((AisString)(string)null).IsNull);
			// Reading Value of a null throws instead of giving a default.
			Assert.Throws<InvalidOperationException>(() => AisDecimal.Null.Value);
			// Null sorts below every value, even int.MinValue.
			Assert.True(AisInt.Null.CompareTo(new AisInt(int.MinValue)) < 0);
			Assert.True(AisDateTime.Null == AisDateTime.Null);
			Assert.True(new AisString("a") != AisString.Null);
			Assert.True(new AisString("a").CompareTo(new AisString("b")) < 0);
			// Concatenating with a null gives null.
			Assert.True((new AisString("a") + AisString.Null).IsNull);
		}

		[Fact]
		public void ValueTypeConversions()
		{
			AisString text = new AisInt(12).ToAisString();
			Assert.Equal("12", (string)text);
			// 3000000000 is above int.MaxValue (2147483647), so the text must convert straight to
			// a long.
			AisLong big = new AisString("3000000000");
			Assert.Equal(3000000000L, big.Value);
			// A nonzero int converts to true; 2 shows that more than 1 counts.
			AisBoolean flag = new AisInt(2);
			Assert.True(flag.IsTrue);
			Assert.True(((AisDouble)AisInt.Null).IsNull);
			AisGuid guid = new AisGuid(Guid.NewGuid());
			// A guid converts to binary and back to an equal guid.
			AisBinary bytes = guid;
			Assert.Equal(guid, (AisGuid)bytes);
			Assert.Throws<FormatException>(() => new AisString("abc").ToAisInt());
			// 300 is above a byte's maximum of 255, so the implicit conversion throws instead of
			// wrapping.
			Assert.Throws<OverflowException>(() => { AisByte b = new AisInt(300); });
		}
	}
}
