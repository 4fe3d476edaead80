/*
 * Converts objects to and from XML strings with XmlSerializer; Configuration uses it to save and
 * load its settings.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace LANSANIA.Command
{
	/// <summary>
	/// Description für Serialisierung.
	/// </summary>
	public class ObjectXmlSerialization
	{
		private ObjectXmlSerialization(){}
		/// <summary>
        /// serializes a document to XMl, with namespacename
		/// </summary>
		/// <param name="param">Model.ServerInfo</param>
		/// <returns>string</returns>
		public static string SerializeObjectToXml(object param)
		{
			XmlSerializer ser;
			StringWriter textWriter = new StringWriter();
            // The serializer is built for the runtime type, so an instance of a derived type is
            // written with its own members.
            ser = new XmlSerializer(param.GetType());

			ser.Serialize(textWriter, param);
			string name = textWriter.ToString();
			textWriter.Close();
			return name;
		}

        /// <summary>
        /// param only supplies the type to read. The result is a new object, and the caller's
        /// variable is not changed.
        /// </summary>
        public static object DeserializeXmlToObject(object param, string xml)
        {
            XmlSerializer ser; 
            StringReader textReader = new StringReader(xml);
            ser = new XmlSerializer(param.GetType());

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are rejected and no external resources are resolved, so a document that carries
            // a DTD fails with an XmlException instead of being processed.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlReader xmlReader = XmlReader.Create(textReader, settings);

            param = ser.Deserialize(xmlReader);
            xmlReader.Close();
            textReader.Close();
            return param;
        }
    }
}
