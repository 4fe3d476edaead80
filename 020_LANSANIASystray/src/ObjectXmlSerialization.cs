using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LANSANIA.Systray
{
	/// <summary>
	/// Reads and writes the tray settings (SystrayConfig) as XML. The other parts hold the same
	/// helper internally, so the tray keeps its own copy.
	/// </summary>
	public class ObjectXmlSerialization
	{
		private ObjectXmlSerialization(){}

		public static string SerializeObjectToXml(object param)
		{
			XmlSerializer ser = new XmlSerializer(param.GetType());
			StringWriter textWriter = new StringWriter();
			ser.Serialize(textWriter, param);
			textWriter.Close();
			return textWriter.ToString();
		}

		/// <summary>
		/// param gives only the target type; a new object is returned.
		/// </summary>
		public static object DeserializeXmlToObject(object param, string xml)
		{
			XmlSerializer ser = new XmlSerializer(param.GetType());
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			using (XmlReader xmlReader = XmlReader.Create(new StringReader(xml), settings))
			{
				return ser.Deserialize(xmlReader);
			}
		}
	}
}
