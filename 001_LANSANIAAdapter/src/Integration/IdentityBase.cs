using System;

using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
    /// <summary>
    /// This is the Identity Base. All IIdentity implementations are derived from the
    /// Identity Base.
    /// </summary>
    /// <seealso cref="IIdentityProvider"/>
    /// <seealso cref="LANSANIA.Adapter.Integration.Runtime.ComponentBase"/>
    public abstract class IdentityBase : Runtime.ComponentBase, IIdentityProvider
    {
        //define abstract methods
        /// <summary>
        /// Abstract interface method to be implemented by the identity component.
        /// </summary>
        /// <returns>the identity provider name.</returns>
        public abstract IdentityProviderName IdentityProviderName {
            // The provider name must come from the derived component.
            get;
        }

        /// <summary>
        /// Abstract interface method to be implemented by the identity component.
        /// </summary>
        /// <returns>the data type of the identity value.</returns>
        public abstract Type IdentityValueType {
            get;
        }

        /// <summary>
        /// Abstract interface method to be implemented by the identity component.
        /// </summary>
        /// <param name="identity">the identity</param>
        /// <returns>True or False</returns>
        public abstract bool Exists (Identity identity);

        /// <summary>
        /// Abstract interface method to be implemented by the identity component.
        /// </summary>
        /// <param name="identity">the identity</param>
        /// <returns>the description</returns>
        public abstract string GetIdentityDescription (Identity identity);

        /// <summary>
        /// Abstract interface method to be implemented by the identity component.
        /// </summary>
        /// <returns>an identity iterator</returns>
        public abstract IteratorBaseIdentity GetIdentityIterator ();

        /// <summary>
        /// Abstract interface method to be implemented by the identity component.
        /// </summary>
        /// <returns>the number of identities</returns>
        public abstract int NumberOfIdentities {
            get;
        }

        /// <summary>
        /// Abstract interface method to be implemented by the identity component.
        /// </summary>
        /// <param name="startIdentity">the identity to start from</param>
        /// <param name="maxNumberOfIdentities">the maximium number of identities</param>
        /// <returns>an identity iterator</returns>
        public abstract IteratorBaseIdentity GetIdentityIterator (Identity startIdentity, int maxNumberOfIdentities);

		/// <summary>
		/// Constructs the <see cref="IdentityBase"/>
		/// </summary>
		/// <param name="parent">the adapter container</param>
		protected IdentityBase (AdapterBase parent) : base (parent) {
		}

		/// <summary>
		/// Gets the IIdentity context object
		/// </summary>
		public IIdentityContext Context {
			get {
				// The context is cast with "as", so this is null when the base context is not an
				// IIdentityContext.
				return base.Context as IIdentityContext;
			}
		}

		/// <summary>
		/// Gets the Parent component
		/// </summary>
		public AdapterBase Parent {
			get {
				// The parent is cast with "as", so this is null when the base parent is not an
				// AdapterBase.
				return base.Parent as AdapterBase;
			}
		}
    }
}
