using System;
using System.IO;
using System.Xml.Serialization;

namespace LANSANIA.Server.Helpers
{
    /// <summary>
    /// Provides XML serialization and deserialization of objects using <see cref="XmlSerializer"/>.
    /// </summary>
    public class ObjectXmlSerialization
    {
        /// <summary>
        /// Private constructor: the class offers only static members.
        /// </summary>
        private ObjectXmlSerialization()
        { }

        /// <summary>
        /// Serializes the specified object to a XML element.
        /// </summary>
        /// <param name="param">The object to serialize.</param>
        /// <returns>XML element containing the object.</returns>
        public static string SerializeObjectToXml(object param)
        {
            if (param == null)
            {
                return null;
            }

            // A new XmlSerializer is built on each call, for the runtime type and not the declared
            // type, so derived objects serialize with their own members.
            XmlSerializer serializer = new XmlSerializer(param.GetType());

            string retval;
            using (StringWriter sw = new StringWriter())
            {
                serializer.Serialize(sw, param);
                retval = sw.ToString();
            }

            return retval;
        }

        /// <summary>
        /// Deserializes a XmlElement to object type <see cref="Type"/>.
        /// </summary>
        /// <param name="param">The type of the object containing the xml.</param>
        /// <param name="xml">Xml representing an object.</param>
        /// <returns>Object deserialized from xml.</returns>
        public static Object DeserializeXmlToObject(object param, string xml)
        {
            // Null or empty XML gives null without touching param.
            if (xml == null || xml == String.Empty)
            {
                return null;
            }

            // param serves only to supply the target type and is replaced by the result; a null
            // param throws NullReferenceException here.
            XmlSerializer serializer = new XmlSerializer(param.GetType());

            using (StringReader sr = new StringReader(xml))
            {
                param = serializer.Deserialize(sr);
            }

            return param;
        }
    }
}
