/*
 * Holds the web-service namespace constant and two serializable identifier classes: one pairs an
 * identity name with a value, the other wraps a single hash string. Both override Equals and
 * GetHashCode so that equal instances hash alike, and both require the exact same runtime type for
 * equality.
 */
using System;

namespace LANSANIA.Web.WebService.Data
{
    public class Constants
    {
        public const string WEBSERVICE_NAMESPACE = "http://vendor.example/products/AIS/v2.0";

        /// <summary>
        /// The private constructor keeps the class from being instantiated; it only carries the
        /// constant.
        /// </summary>
        private Constants()
        { }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = Constants.WEBSERVICE_NAMESPACE)]
    [System.SerializableAttribute()]
    public class GlobalEntityIdentifier
    {
        private GlobalIdentityName identityName;
        private string idValue;

        public GlobalEntityIdentifier()
        { }

        /// <summary>
        /// Only the identity name is required; the value may be null.
        /// </summary>
        public GlobalEntityIdentifier(GlobalIdentityName identityName, string idValue)
        {
            if (identityName == null)
            {
                throw new ArgumentNullException("identityName");
            }

            this.identityName = identityName;
            this.idValue = idValue;
        }

        public GlobalIdentityName IdentityName
        {
            get { return identityName; }
            set { identityName = value; }
        }

        public string Value
        {
            get { return idValue; }
            set { idValue = value; }
        }

        public override bool Equals(object obj)
        {
            GlobalEntityIdentifier globalEntityIdentifier = obj as GlobalEntityIdentifier;
            if (globalEntityIdentifier == null)
            {
                return false;
            }

            // Exact type match: an instance of a subclass never equals a plain
            // GlobalEntityIdentifier, even when the fields match.
            if (!GetType().Equals(globalEntityIdentifier.GetType()))
            {
                return false;
            }

            if (!identityName.Equals(globalEntityIdentifier.identityName))
            {
                return false;
            }

            // The static object.Equals treats two null values as equal, and a null against a
            // non-null as unequal.
            return Equals(this.idValue, globalEntityIdentifier.idValue);
        }

        public override int GetHashCode()
        {
            // A null value contributes 0, matching Equals, which treats two nulls as equal.
            return identityName.GetHashCode() ^ (idValue == null ? 0 : idValue.GetHashCode());
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = Constants.WEBSERVICE_NAMESPACE)]
    [System.SerializableAttribute()]
    public class GlobalProcessRunId
    {
        private string processRunIdHash;

        public GlobalProcessRunId()
        { }

        public GlobalProcessRunId(string processRunIdHash)
        {
            if (processRunIdHash == null)
            {
                throw new ArgumentNullException("processRunIdHash");
            }

            this.processRunIdHash = processRunIdHash;
        }

        public string IdHash
        {
            get { return processRunIdHash; }
            set { processRunIdHash = value; }
        }

        public override bool Equals(object obj)
        {
            GlobalProcessRunId globalProcessRunId = obj as GlobalProcessRunId;
            if (globalProcessRunId == null)
            {
                return false;
            }

            if (!GetType().Equals(globalProcessRunId.GetType()))
            {
                return false;
            }

            // This is the static string.Equals, so two null hashes are equal without a separate
            // null check.
            return string.Equals(this.processRunIdHash, globalProcessRunId.processRunIdHash);
        }

        public override int GetHashCode()
        {
            // Zero for null keeps hashing in line with Equals, where two null hashes are equal.
            if (processRunIdHash == null)
            {
                return 0;
            }

            return processRunIdHash.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the hash itself, which is null for an instance made with the parameterless
            // constructor and never assigned.
            return processRunIdHash;
        }

    }
}
