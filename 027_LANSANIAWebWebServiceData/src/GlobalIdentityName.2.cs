/*
 * Names an identity within an application's entity by adding an identity name to GlobalEntityName,
 * marked for XML serialization. Constructors that take the identity name as text funnel into the
 * four-argument one. That constructor passes the display name to the base and rejects a null
 * identity name. Equality and hashing combine the identity name with the base class's own checks.
 */
using System;

namespace LANSANIA.Web.WebService.Data
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = Constants.WEBSERVICE_NAMESPACE)]
    [System.SerializableAttribute()]
    public class GlobalIdentityName : GlobalEntityName
    {
        private string identityName;

        public GlobalIdentityName()
            : base()
        { }

        /// <summary>
        /// Copies the identity name field directly, so whatever the source holds, null included, is
        /// carried over.
        /// </summary>
        public GlobalIdentityName(GlobalIdentityName globalIdentityName)
            : base(globalIdentityName)
        {
            if (globalIdentityName == null)
            {
                throw new ArgumentNullException("globalIdentityName");
            }

            this.identityName = globalIdentityName.identityName;
        }

        // The entity-only constructors of the older GlobalIdentityName.cs; they leave the identity
        // name unset.
        public GlobalIdentityName(GlobalEntityName entityName)
            : base(entityName)
        { }

        public GlobalIdentityName(GlobalApplicationName applicationName, string entityName)
            : base(applicationName, entityName)
        { }

        public GlobalIdentityName(string applicationName, string entityName)
            : base(applicationName, entityName)
        { }

        /// <summary>
        /// The identity name doubles as the display name: ("App", "Customer", "Id") gets the
        /// display name Id.
        /// </summary>
        public GlobalIdentityName(string applicationName, string entityName, string identityName)
            : this(applicationName, entityName, identityName, identityName)
        { }

        public GlobalIdentityName(GlobalEntityName entityName, string identityName)
            : this(entityName.ApplicationName, entityName.EntityName, identityName)
        { }

        public GlobalIdentityName(GlobalEntityName entityName, string identityName, string displayName)
            : this(entityName.ApplicationName, entityName.EntityName, identityName, displayName)
        { }

        public GlobalIdentityName(string applicationName, string entityName, string identityName, string displayName)
            : base(applicationName, entityName, displayName)
        {
            if (identityName == null)
            {
                throw new ArgumentNullException("identityName");
            }

            this.identityName = identityName;
        }

        public string IdentityName
        {
            get { return identityName; }
            set { identityName = value; }
        }

        /// <summary>
        /// The identity names are compared first, and the rest of the comparison is left to
        /// GlobalEntityName.Equals, so two names match only when both parts agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            GlobalIdentityName globalIdentityName = obj as GlobalIdentityName;
            if (globalIdentityName == null)
            {
                return false;
            }

            if (!identityName.Equals(globalIdentityName.identityName))
            {
                return false;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XOR of the base hash and the identity name's hash, in line with Equals comparing
            // both.
            return base.GetHashCode() ^ identityName.GetHashCode();
        }

        public override string ToString()
        {
            // For application App, entity Customer, identity Id and display name Customer Id, this
            // gives "App.Customer.Id,Customer Id".
            return this.ApplicationName + '.' + this.EntityName + '.' + this.IdentityName + ',' + this.DisplayName;
        }
    }
}
