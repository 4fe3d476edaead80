using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LANSANIA.Diagnostics.Base.Helpers
{
	/// <summary>
	///		Object Xml serialization.
	/// </summary>
	internal class ObjectXmlSerialization
	{
		/// <summary>
		///		Serialize an object to an XML string.
		/// </summary>
		/// <param name="param">
		///		Object to be serialized.
		/// </param><returns>
		///		XML representation of stringed object.
		/// </returns>
		public static string SerializeObjectToXml( object param )
		{
			// A null object serializes to an empty string, which DeserializeXmlToObject in turn
			// maps back to null.
			if( param != null )
			{
				XmlSerializer serializer = new XmlSerializer( param.GetType() );
			
				using( StringWriter writer = new StringWriter() )
				{
					serializer.Serialize( writer, param );

					return writer.ToString();
				}
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		///		Deserialize an XML string to an object.
		/// </summary>
		/// <param name="param">
		///		Type of object to deserialize into.
		/// </param>
		/// <param name="xml">
		///		XML string of serialized object.
		/// </param>
		/// <returns>
		///		Deserialized object.
		/// </returns>
		public static Object DeserializeXmlToObject( object param, string xml )
		{
			// A null or empty xml string returns null rather than the param instance, so callers
			// must treat null as "no settings".
			if( ( param != null ) && ( xml != null ) && ( String.Empty != xml ) )
			{
				// The target type comes from the runtime type of param; the instance passed in is
				// used only for that and is replaced by the deserialized result.
				XmlSerializer serializer = new XmlSerializer( param.GetType () );

				XmlReaderSettings settings = new XmlReaderSettings();
				// DTDs are rejected and no resolver is set, so the document cannot pull in
				// external entities or files during parsing.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;

				// Convert the XML to an object model
				using( StringReader reader = new StringReader( xml ) )
				using( XmlReader xmlReader = XmlReader.Create( reader, settings ) )
				{
					param = serializer.Deserialize( xmlReader );
				}

				return param;
			}		
			else
			{
				return null;
			}
		}
	}
}
