using System;
using System.IO;
using System.Xml;

namespace LANSANIA.Adapter.Data.Helpers
{
	/// <summary>
	/// Writes an <see cref="AisDocument" /> as XML, in the same way as
	/// <see cref="AisDocumentCollectionHelper" /> writes a collection.
	/// </summary>
	public sealed class AisDocumentHelper
	{
		//we want a pure utility class, so no instantiation allowed
		private AisDocumentHelper() {}

		/// <summary>
		/// Serializes the AIS document into a XML string and returns it.
		/// </summary>
		public static string WriteXml(AisDocument aisDocument)
		{
			return WriteXml(aisDocument, AisWriteAttributeFlags.None);
		}

		/// <summary>
		/// Serializes the AIS document into a XML string with the attributes the flags select.
		/// The string is written and decoded with Encoding.Default, as for collections, without
		/// a byte order mark.
		/// </summary>
		public static string WriteXml(AisDocument aisDocument, AisWriteAttributeFlags aisWriteAttributeFlags)
		{
			MemoryStream memoryStream = new MemoryStream();
			XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.Default);
			xmlWriter.Formatting = System.Xml.Formatting.Indented;

			WriteXml(aisDocument, xmlWriter, aisWriteAttributeFlags);

			string returnString = System.Text.Encoding.Default.GetString(memoryStream.GetBuffer(), 0, Convert.ToInt32(memoryStream.Length)).TrimStart('\uFEFF');
			memoryStream.Close();
			return returnString;
		}

		/// <summary>
		/// Serializes the AIS document with the given XmlWriter, which must not have written
		/// content yet.
		/// </summary>
		public static void WriteXml(AisDocument aisDocument, XmlWriter xmlWriter, AisWriteAttributeFlags aisWriteAttributeFlags)
		{
			xmlWriter.WriteStartDocument();
			AisCommonHelper.WriteDocumentToXml(aisDocument, xmlWriter, aisWriteAttributeFlags, true);
		}
	}
}
