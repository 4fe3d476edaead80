/*
 * Checks the web-service data types against the core adapter types. A nested order document
 * converts to a core document through its TypeDescriptor converter and back again. A document
 * collection wrapped in a parameter value survives an XmlSerializer round trip. The order's third
 * property holds a collection of line documents, so conversion has to recurse into nested
 * documents in both directions. A parameter definition written with one parameter type name must
 * read back equal to the other enum name.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Web.WebService.Data;
using Xunit;
using Core = LANSANIA.Adapter.Data;

namespace ServerDefinition.Tests
{
	public class WebServiceDataTests
	{
		[Fact]
		public void DocumentConvertsToCoreAndBack()
		{
			AisDocument order = new AisDocument();
			order.Name = "Order";
			order.Properties.Add(new AisProperty { Name = "Number", Type = AisPropertyValueType.AisInt, Value = 7 });
			order.Properties.Add(new AisProperty { Name = "Customer", Type = AisPropertyValueType.AisString, Value = "Smith" });
			AisDocument line = new AisDocument();
			line.Name = "Line";
			line.Properties.Add(new AisProperty { Name = "Amount", Type = AisPropertyValueType.AisDecimal, Value = 1.5m });
			AisDocumentCollection lines = new AisDocumentCollection();
			lines.Name = "Lines";
			lines.Documents = new AisDocument[] { line };
			order.Properties.Add(new AisProperty { Name = "Lines", Type = AisPropertyValueType.AisDocumentCollection, Value = lines });

			// The converter is looked up through TypeDescriptor, so this also checks that the
			// lookup yields one able to convert to the core type.
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(AisDocument));
			Core.AisDocument core = (Core.AisDocument)converter.ConvertTo(order, typeof(Core.AisDocument));
			Assert.Equal(7, ((AisInt)core["Number"]).Value);
			Assert.Equal("Smith", (string)(AisString)core["Customer"]);
			// The nested collection is reached through the property's Value, and its first
			// document is indexed by property name.
			Core.AisDocumentCollection coreLines = (Core.AisDocumentCollection)core["Lines"].Value;
			Assert.Equal(1.5m, (decimal)(AisDecimal)coreLines[0]["Amount"]);

			AisDocument back = (AisDocument)converter.ConvertFrom(core);
			Assert.Equal("Order", back.Name);
			// The three properties come back in their original order (Number, Customer, Lines),
			// which the reads at index 0 and 2 below rely on.
			Assert.Equal(3, back.Properties.Count);
			Assert.Equal(AisPropertyValueType.AisInt, back.Properties[0].Type);
			// The value must come back as a boxed int, so the CLR type survives the trip through
			// the core AisInt.
			Assert.Equal(7, Assert.IsType<int>(back.Properties[0].Value));
			AisDocumentCollection backLines = (AisDocumentCollection)back.Properties[2].Value;
			Assert.Equal("Line", backLines.Documents[0].Name);
			Assert.IsType<AisDocumentCollectionTypeConverter>(TypeDescriptor.GetConverter(typeof(AisDocumentCollection)));
		}

		[Fact]
		public void XmlSerializerRoundTrip()
		{
			AisDocument doc = new AisDocument();
			doc.Name = "Order";
			doc.Properties.Add(new AisProperty { Name = "Number", Type = AisPropertyValueType.AisInt, Value = 7 });
			AisDocumentCollection docs = new AisDocumentCollection();
			docs.Name = "Orders";
			docs.Documents = new AisDocument[] { doc };
			AisParameterValue parameter = new AisParameterValue();
			// The collection becomes the parameter's value; after deserializing, the type map
			// below classifies that value as TableList.
			parameter.SetParameterValue(docs);

			XmlSerializer serializer = new XmlSerializer(typeof(AisParameterValue));
			StringWriter writer = new StringWriter();
			serializer.Serialize(writer, parameter);
			AisParameterValue read = (AisParameterValue)serializer.Deserialize(new StringReader(writer.ToString()));

			AisDocument readDoc = ((AisDocumentCollection)read.Value).Documents[0];
			Assert.Equal("Order", readDoc.Name);
			Assert.Equal(7, readDoc.Properties[0].Value);
			Assert.Equal(AisParameterType.TableList, Type2AisParameterTypeMap.GetValueType(read.Value));

			// The server's names for the parameter kinds are the same values, also through XML.
			XmlSerializer definitionSerializer = new XmlSerializer(typeof(AisParameterDefinition));
			writer = new StringWriter();
			definitionSerializer.Serialize(writer, new AisParameterDefinition { Name = "Id", Type = AisParameterType.Identity });
			AisParameterDefinition definition = (AisParameterDefinition)definitionSerializer.Deserialize(new StringReader(writer.ToString()));
			Assert.Equal(AisParameterType.AisIdentity, definition.Type);
		}
	}
}
