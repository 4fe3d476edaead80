namespace LANSANIA.Diagnostics.Helpers
{
	#region references
	using System;
	using System.Xml.Serialization;
	using System.Xml;
	using System.IO;
	#endregion


	/// <summary>
	/// Helper for serializations of objects to XML and vice versa.
	/// </summary>
	/// <remarks>
	/// <para>For more information <seealso cref="System.Xml.Serialization"/> and its members.</para>
	/// </remarks>
	
	internal class ObjectXmlSerialization
	{
		/// <summary>
		/// Serializes the given object and returns the XML string representing this specific instance.
		/// </summary>
		/// <param name="param">The object that should be serialized (as XML).</param>
		/// <returns>The XML string representing the instance of the given object.</returns>
		
		public static string SerializeObjectToXml(object param)
		{
			// Null input gives an empty string rather than an exception.
			if (param == null)
				return string.Empty;

			// A StringWriter produces UTF-16, so the XML declaration states utf-16.
			StringWriter stringWriter = new StringWriter();

			XmlSerializer serializer = new XmlSerializer(param.GetType());
			serializer.Serialize(stringWriter, param);
			
			string xml = stringWriter.ToString();
			stringWriter.Close();

			return xml;
		}


		/// <summary>
		/// Deserializes from the given XML string the object shortly sketched in the <see cref="object"/> param and returns an object instance with initialized members.
		/// </summary>
		/// <param name="param">An instance of the object that should be serialized (a dummy instance may be sufficient).</param>
		/// <param name="xml">An XML string that properties should be retrieved from.</param>
		/// <returns>An object instance with initialized properties as declared in the given XML string, null if the given XML string was empty.</returns>
		
		public static object DeserializeXmlToObject(object param, string xml)
		{
			// check if param is null or xml is invalid
			if (param == null || xml == null || string.Empty.Equals(xml))
				return null;

			
			// The param instance only supplies the type; its contents are replaced by the result.
			StringReader stringReader = new StringReader(xml);

			// no DTDs and no external resources
			XmlReaderSettings settings = new XmlReaderSettings();
			// Documents that contain a DTD throw instead of being processed.
			settings.DtdProcessing = DtdProcessing.Prohibit;
			// No external entities or schemas are fetched while reading.
			settings.XmlResolver = null;
			XmlReader xmlReader = XmlReader.Create(stringReader, settings);

			XmlSerializer serializer = new XmlSerializer(param.GetType());
			// Invalid XML or a type mismatch throws InvalidOperationException, and the readers
			// below are then left unclosed.
			param = serializer.Deserialize(xmlReader);
			
			xmlReader.Close();
			stringReader.Close();

			return param;
		}
	}
}
