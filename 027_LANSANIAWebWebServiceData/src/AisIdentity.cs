/*
 * Holds an identity as an application name, an identity name and a value, marked for XML
 * serialization, and parses one from a dotted text form. The constructor and both name setters
 * reject null, while the value may be anything, including null.
 */
using LANSANIA.Adapter.Data;
using System;

namespace LANSANIA.Web.WebService.Data
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vendor.example/products/AIS/v2.0")]
    [System.SerializableAttribute()]
    public class AisIdentity
    {
        private string applicationName;
        private string identityName;
        private object identityValue;

        /// <summary>
        /// Used by the XML serializer; leaves both names null until they are set.
        /// </summary>
        public AisIdentity()
        { }

        public AisIdentity(string applicationName, string identityName, object identityValue)
        {
            if (applicationName == null)
            {
                throw new ArgumentNullException("applicationName");
            }

            if (identityName == null)
            {
                throw new ArgumentNullException("identityName");
            }

            this.applicationName = applicationName;
            this.identityName = identityName;
            this.identityValue = identityValue;
        }

        public string ApplicationName
        {
            get { return applicationName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ApplicationName");
                }

                applicationName = value;
            }
        }

        public string Name
        {
            get { return identityName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Name");
                }

                identityName = value;
            }
        }

        public object Value
        {
            get { return identityValue; }
            set
            {
                identityValue = value;
            }
        }

        /// <summary>
        /// Splits on '.' and then on ':', each split requiring exactly two parts.
        /// "Sales.Customer:42" gives application Sales, identity Customer and the string value 42.
        /// "App.Rate:1.5" or "a.b:1:2" throws ArgumentException.
        /// </summary>
        public static AisIdentity Parse(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string[] strArray = value.Split('.');
            if (strArray.Length != 2)
            {
                throw new ArgumentException("Invalid format", "value");
            }

            string applicationName = strArray[0];

            strArray = strArray[1].Split(':');
            if (strArray.Length != 2)
            {
                throw new ArgumentException("Invalid format", "value");
            }

            string identityName = strArray[0];
            // The value stays a string; nothing here converts it to a number or any other type.
            string identityValue = strArray[1];

            return new AisIdentity(applicationName, identityName, identityValue);
        }
    }
}
