/*
 * Keeps a named table of hand-entered identity values for one correlation, with each value and its
 * description held in a correlation store and reached through a connection opened when the table
 * is built. Every add, delete, lookup, count and iteration goes to the store through that
 * connection. Each method taking an object sends Identity instances to the overload for Identity,
 * and raw values are checked by CheckValue first. Identities must come from this table and carry a
 * value of exactly the table's value type before their inner value reaches the store.
 */
namespace LANSANIA.Server.Extension.Correlation
{
	using System;

	using Runtime=LANSANIA.Adapter.Integration.Runtime;
	using Integration=LANSANIA.Adapter.Integration;

	/// <summary>
	/// Identity provider whose values are entered manually rather than
	/// extracted from resources.
	/// </summary>
	public class CorrelationManualValueTable : MarshalByRefObject,Integration.IIdentityProvider
	{
		/// <summary>
		/// Correlation name, i.e. "Employee-AD-Account"
		/// </summary>
		private	string correlationName;

		/// <summary>
		/// Manual Value Table, i.e. "owner", "guardian"
		/// </summary>
		private string name;
		
		/// <summary>
		/// Type of the values held in the table
		/// </summary>
		private System.Type valueType;

		/// <summary>
		/// The correlation store that holds the table's values
		/// </summary>
		private Runtime.CorrelationStoreBase correlationStore;

		/// <summary>
		/// Connection to the table inside the correlation store
		/// </summary>
		private Runtime.ICorrelationStoreConnection connection;

		/// <summary>
		/// Fields are assigned before the store receives this, so the table's name, type and store
		/// are already set when it is registered and the connection comes back.
		/// </summary>
		internal CorrelationManualValueTable(string correlationName, string name, System.Type valueType,Runtime.CorrelationStoreBase correlationStore)
		{
			//initialize correlation value table ( manual input )
			this.name = name;
			this.correlationName = correlationName;
			this.valueType = valueType;
			this.correlationStore = correlationStore;
			this.connection = correlationStore.InitializeManualValueTable(correlationName, name, this);
		}

		//
		// Public Methods
		//
        public void Add(Integration.Identity identity, string description)
		{
			// CheckIdentity throws CorrelationException for a null identity, a foreign provider or
			// a wrongly typed value, so nothing reaches the store then.
			CheckIdentity(identity);
			correlationStore.AddManualValueTable(connection, identity.Value.Value, description);
		}

		public void Add(object value, string description)
		{
			// A null value fails this type test and falls through to CheckValue, which throws; the
			// as-cast below cannot yield null because the test passed.
			if (value is Integration.Identity)
			{
				Add(value as Integration.Identity, description);
				return;
			}
    
			CheckValue(value);
			correlationStore.AddManualValueTable(connection, value, description);
		}
    
    
		public void Delete(Integration.Identity identity)
		{
			CheckIdentity(identity);
			correlationStore.DeleteManualValueTable(connection, identity.Value.Value);
		}

		public void Delete(object value)
		{
			if (value is Integration.Identity)
			{
				Delete(value as Integration.Identity);
				return;
			}
    
			CheckValue(value);
			correlationStore.DeleteManualValueTable(connection, value);
		}

		/// <summary>
		/// Shares the same dispatch as Add and Delete, so an Identity argument is checked against
		/// this table's provider, not just its value type.
		/// </summary>
		public bool Exists(object value)
		{
			if (value is Integration.Identity)
			{
				return Exists(value as Integration.Identity);
			}

			CheckValue(value);
			return correlationStore.ExistManualValueTable(connection, value);
		}

        public string GetIdentityDescription(object value)
		{
			if (value is Integration.Identity)
			{
				return GetIdentityDescription(value as Integration.Identity);
			}
    
			CheckValue(value);
			return correlationStore.GetManualValueTable(connection, value);
		}

		//
		// Public Properties
		//
		public int NumberOfIdentities
		{
			get
			{
				return correlationStore.ManualValueTableCount(connection);
			}
		}

		public System.Type IdentityValueType
		{
			get
			{
				return valueType;
			}
		}

        public Integration.IdentityProviderName IdentityProviderName
		{
			get
			{
				return new Integration.IdentityProviderName(correlationName, name);
			}
		}

		// other misc identity methods
        public Integration.IteratorBaseIdentity GetIdentityIterator(Integration.Identity startIdentity, int maxNumberOfIdentities)
		{
			// A null start identity is passed on as a null start value, and a non-null one is not
			// checked by CheckIdentity before its inner value is used.
			return correlationStore.ManualValueTableIterator(connection, (null == startIdentity) ? null : startIdentity.Value.Value, maxNumberOfIdentities);
		}

        public Integration.IteratorBaseIdentity GetIdentityIterator()
		{
			return correlationStore.ManualValueTableIterator(connection);
		}
    
        public bool Exists(Integration.Identity identity)
		{
			CheckIdentity(identity);
			return correlationStore.ExistManualValueTable(connection, identity.Value.Value);
		}
    
        public string GetIdentityDescription(Integration.Identity identity)
		{
			CheckIdentity(identity);
			return correlationStore.GetManualValueTable(connection, identity.Value.Value);
		}

		//
		// Private Methods
		//
		private void CheckValue(object value)
		{
			if (null == value)
			{
				throw new Runtime.CorrelationException(correlationName, "Invalid null value.");
			}
    
			// Exact type match, not assignability: with valueType string, passing the int 5
			// throws, and a subclass of valueType is rejected too.
			if (!value.GetType().Equals(valueType))
			{
                string message = "An invalid value was provided. Expected a value of type {0}, but got {1}.";
				string exceptionMessage = string.Format(message, valueType, value.GetType());

				throw new Runtime.CorrelationException(correlationName, exceptionMessage);
			}
		}

		private void CheckIdentity(Integration.Identity identity)
		{
			if (null == identity)
			{
				throw new Runtime.CorrelationException(correlationName, "Invalid null value.");
			}

			// Ownership is tested through the identity's provider, so an identity with an equal
			// value but from another table is still refused.
			if (!identity.Provider.Equals(this))
			{
				string message = "An invalid identity was provided. " +
					"Expected an identity from provider {0}, but got {1}.";
				// The message shows both provider names, each built from a correlation name and a
				// table name.
				string exceptionMessage = string.Format(message, IdentityProviderName, identity.Provider.IdentityProviderName);

				throw new Runtime.CorrelationException(correlationName, exceptionMessage);
			}

			// Runs after the provider test, so a foreign identity is reported as foreign rather
			// than as holding a wrong type.
			CheckValue(identity.Value.Value);
		}

		/// <summary>
		/// In .NET remoting a null lease means the remote object is not released when a lease runs
		/// out, so the table stays reachable for as long as its host runs.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
