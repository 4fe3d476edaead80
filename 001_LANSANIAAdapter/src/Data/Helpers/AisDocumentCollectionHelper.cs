using System;
using System.IO;
using System.Xml;
using System.Text;
using LANSANIA.Adapter.Data.Resources;

namespace LANSANIA.Adapter.Data.Helpers
{
	/// <summary>
	/// This provides a central class for derived classes of <see cref="AisDocumentCollection" />
	/// to use methods like the ImportXML from outside the object itself, because 
	/// the object that imports is not instantiated yet.
	/// </summary>
	public sealed class AisDocumentCollectionHelper
	{
		#region Private Constructor
		
		//we want a pure utility class, so no instantiation allowed
		private AisDocumentCollectionHelper() {}
		
		#endregion

		#region Public Methods

		/// <summary>
		/// Imports the XML string of an AIS node into an AIS document collection object.
		/// </summary>
		/// <param name="aisDocumentCollection">Document collection object.</param>
		/// <param name="xml">XML string to import.</param>
		public static void ImportXml(AisDocumentCollection aisDocumentCollection, string xml)
		{
			// XmlResolver is set to null so external entities and DTDs are not fetched while
			// reading.
			StringReader stringReader = new StringReader(xml);
			XmlReader xmlReader = new XmlTextReader(stringReader);
			((XmlTextReader)xmlReader).XmlResolver = null;
			
			ImportXml(aisDocumentCollection, xmlReader);

			// Only the StringReader is closed. Readers given by a caller are left open.
			stringReader.Close();
		}

		/// <summary>
		/// Imports the XML data of an AIS node into an AIS document collection object.
		/// </summary>
		/// <param name="aisDocumentCollection">Document collection object.</param>
		/// <param name="stream">Stream containing XML data.</param>
		public static void ImportXml(AisDocumentCollection aisDocumentCollection, Stream stream)
		{
			XmlReader xmlReader = new XmlTextReader(stream);
			((XmlTextReader)xmlReader).XmlResolver = null;

			ImportXml(aisDocumentCollection, xmlReader);
		}
		
		/// <summary>
		/// This method uses an <see cref="XmlReader" /> and imports the XML data 
		/// of an AIS node into an AIS document collection object.
		/// </summary>
		/// <param name="aisDocumentCollection">Document collection object.</param>
		/// <param name="xmlReader">Undeclared XML reader.</param>
		public static void ImportXml(AisDocumentCollection aisDocumentCollection, XmlReader xmlReader)
		{
			// Skips declarations, comments and whitespace so the check runs against the root
			// element.
			if (xmlReader.NodeType != XmlNodeType.Element)
				xmlReader.MoveToContent();

			if (xmlReader.NodeType == XmlNodeType.Element)
			{
				// The element's local name must equal the collection's node name. Namespaces are
				// ignored in this comparison.
				if (!xmlReader.LocalName.Equals(((IAisNode)aisDocumentCollection).Name))
					throw new AisDataException(string.Format(AisRes.GetString("AisDocumentCollectionHelper.UnsupportedDocumentCollectionName"), xmlReader.LocalName));
			}
			else
			{
				throw new AisDataException(AisRes.GetString("AisDocumentCollectionHelper.NoValidDocumentCollectionNode"));
			}

			AisCommonHelper.ImportXmlToDocumentCollection(aisDocumentCollection, xmlReader);
		}
		
		
		/// <summary>
		/// Fills an AIS document with XML data.
		/// Informations in schema files and which are not retrieved from
		/// the XML document are set to the defaults defined in the schema files.
		///  Incoming data will not be validated against the schema definition or vice versa. 
		/// </summary>
		/// <param name="xml">XML string to be read.</param>
		public static void ReadXml(AisDocumentCollection aisDocumentCollection, string xml)
		{
			StringReader stringReader = new StringReader(xml);
			XmlReader xmlReader = new XmlTextReader(stringReader);
			((XmlTextReader)xmlReader).XmlResolver = null;
			
			ReadXml(aisDocumentCollection, xmlReader);

			stringReader.Close();
		}

		/// <summary>
		/// Fills an AIS document with XML data. The stream object has to contain the XML serialized data.
		/// The information that is not set by the XML document will be setted with the default values that are defined
		/// in the schema. 
		/// The incoming data will not be validated against the schema definition or vice versa. 
		/// </summary>
		/// <param name="stream">Stream object containing the XML serialized data.</param>
		public static void ReadXml(AisDocumentCollection aisDocumentCollection, Stream stream)
		{
			XmlReader xmlReader = new XmlTextReader(stream);
			((XmlTextReader)xmlReader).XmlResolver = null;

			ReadXml(aisDocumentCollection, xmlReader);
		}

		/// <summary>
		/// Fills an AIS document with XML data. The stream object has to contain the XML serialized data.
		/// The information that is not set by the XML document will be setted with the default values that are defined
		/// in the schema. 
		/// The incoming data will not be validated against the schema definition or vice versa. 
		/// </summary>
		/// <param name="xmlReader">XmlReader object containing the XML serialized data.</param>
		public static void ReadXml(AisDocumentCollection aisDocumentCollection, XmlReader xmlReader)
		{
			// Same root positioning and name check as ImportXml. Only the helper called after it
			// differs.
			if (xmlReader.NodeType != XmlNodeType.Element)
				xmlReader.MoveToContent();

			if (xmlReader.NodeType == XmlNodeType.Element)
			{
				if (!xmlReader.LocalName.Equals(((IAisNode)aisDocumentCollection).Name))
					throw new AisDataException(string.Format(AisRes.GetString("AisDocumentCollectionHelper.UnsupportedDocumentCollectionName"), xmlReader.LocalName));
			}
			else
			{
				throw new AisDataException(AisRes.GetString("AisDocumentCollectionHelper.NoValidDocumentCollectionNode"));
			}

			AisCommonHelper.ReadXmlToDocumentCollection(aisDocumentCollection, xmlReader);
		}

		/// <summary>
		/// Serializes the AIS DocumentCollection object into a XML string and returns it. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		/// <returns>XML serialized AIS DocumentCollection object.</returns>
		public static string WriteXml(AisDocumentCollection aisDocumentCollection)
		{
			return WriteXml(aisDocumentCollection, AisWriteAttributeFlags.None);
		}
		
		/// <summary>
		/// Serializes the AIS DocumentCollection object into a stream with UTF-8 encoding. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		public static void WriteXml(AisDocumentCollection aisDocumentCollection, Stream stream)
		{
			WriteXml(aisDocumentCollection, stream, System.Text.Encoding.UTF8, AisWriteAttributeFlags.None);
		}

		/// <summary>
		/// Writes the AIS DocumentCollection with the igen encoding to a stream. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		public static void WriteXml(AisDocumentCollection aisDocumentCollection, Stream stream, Encoding encoding)
		{
			WriteXml(aisDocumentCollection, stream, encoding, AisWriteAttributeFlags.None);
		}
		
		/// <summary>
		/// Serialized the AIS DocumentCollection object with the XmlWriter given in the parameters. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		public static void WriteXml(AisDocumentCollection aisDocumentCollection, XmlWriter xmlWriter)
		{
			WriteXml(aisDocumentCollection, xmlWriter, AisWriteAttributeFlags.None);
		}

		/// <summary>
		/// Serializes the AIS DocumentCollection object into a XML string and returns it. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		/// <returns>XML serialized AIS DocumentCollection object.</returns>
		public static string WriteXml(AisDocumentCollection aisDocumentCollection, AisWriteAttributeFlags aisWriteAttributeFlags)
		{
			// The result is written with Encoding.Default and decoded with the same encoding, so
			// the returned string matches what was written. The XML declaration names that
			// encoding too.
			MemoryStream memoryStream = new MemoryStream();
			
			WriteXml(aisDocumentCollection, memoryStream, System.Text.Encoding.Default, aisWriteAttributeFlags);

			memoryStream.Seek(0, SeekOrigin.Begin);

			// GetBuffer returns the whole internal buffer, which can be larger than the data, so
			// only Length bytes are decoded. Where Encoding.Default is UTF-8 (Mono) the writer puts
			// a byte order mark first, which is dropped so the string reads back as XML.
			string returnString = System.Text.Encoding.Default.GetString(memoryStream.GetBuffer(), 0, Convert.ToInt32(memoryStream.Length)).TrimStart('\uFEFF');

			memoryStream.Close();

			return returnString;
		}
		
		/// <summary>
		/// Serializes the AIS DocumentCollection object into a stream with UTF-8 encoding. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		public static void WriteXml(AisDocumentCollection aisDocumentCollection, Stream stream, AisWriteAttributeFlags aisWriteAttributeFlags)
		{
			WriteXml(aisDocumentCollection, stream, System.Text.Encoding.UTF8, aisWriteAttributeFlags);
		}

		/// <summary>
		/// Writes the AIS DocumentCollection with the igen encoding to a stream. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		public static void WriteXml(AisDocumentCollection aisDocumentCollection, Stream stream, Encoding encoding, AisWriteAttributeFlags aisWriteAttributeFlags)
		{
			// The writer is neither flushed nor closed here. Buffered output may not reach the
			// stream until the caller or the writer side flushes it.
			XmlWriter xmlWriter = new XmlTextWriter(stream, encoding);
			((XmlTextWriter)xmlWriter).Formatting = System.Xml.Formatting.Indented;

			WriteXml(aisDocumentCollection, xmlWriter, aisWriteAttributeFlags);
		}

		/// <summary>
		/// Serialized the AIS DocumentCollection object with the XmlWriter given in the parameters. 
		/// Be aware that this method does not need to be virtual in a derived class.
		/// </summary>
		public static void WriteXml(AisDocumentCollection aisDocumentCollection, XmlWriter xmlWriter, AisWriteAttributeFlags aisWriteAttributeFlags)
		{
			// A start-document declaration is always written first, so the given writer must not
			// have written content yet.
			xmlWriter.WriteStartDocument(); 

			AisCommonHelper.WriteDocumentCollectionToXml(aisDocumentCollection, xmlWriter, aisWriteAttributeFlags, true);
		}

		#endregion
	}
}
