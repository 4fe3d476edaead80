using System;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration.Runtime
{
	/// <summary>
	/// A correlation store is a storage mechanism that is used to hold true equivalences like a key
	/// column from 2 different data sources.
	/// </summary>
	/// <remarks>
	/// Correlations are always made of 2 different int32 values: the source identity and the target
	/// identity. When requesting a target you have pass in the source identity and vice versa. This
	/// is completely unrelated to the identities of any 'AisDocument' that has to be exchanged between
	/// the 2 'SendEndpoint' and 'ReceiveEndpoint' instances.
	/// </remarks>
	public abstract class CorrelationStoreBase : ComponentBase
	{
		/// <summary>
		/// Initializes the object instance.
		/// </summary>
		/// <param name="collaborationBase">
		/// The instance of the collaboration object, which owns this correlation store.
		/// </param>
		protected CorrelationStoreBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		#region Properties

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		/// <value>
		/// The correlation store component context.
		/// </value>
		public new ICorrelationStoreContext Context
		{
			get
			{
				// The null check is redundant with the "as" cast, which already returns null for a
				// null reference. The result is null whenever no context is set or the context is
				// not an ICorrelationStoreContext.
				if (base.Context == null)
				{
					return null;
				}

				// A context of another kind yields null here, not an exception.
				return base.Context as ICorrelationStoreContext;
			}
		}

		/// <summary>
		/// The collaboration instance inwhich scope this correlation store is used.
		/// </summary>
		/// <value>
		/// The parent collaboration.
		/// </value>
		public new CollaborationBase Parent
		{
			get
			{
				// This is null both for a missing parent and for a parent that is not a
				// CollaborationBase.
				if (base.Parent == null)
				{
					return null;
				}

				return base.Parent as CollaborationBase;
			}
		}
		#endregion

		#region AIS specific interfaces that have to be implemented

		/// <summary>
		/// Initializes a correlation in the correlation store to be used to hold true equivalences like
		/// a key column from 2 different data sources.
		/// </summary>
		/// <param name="correlationName">The name of an correlation to store equivalences.</param>
		/// <param name="sourceType">The complex type which is used to type identities from a source.</param>
		/// <param name="sourceIdentityProvider">The identity provider which handles the source identities.</param>
		/// <param name="targetType">The complex type which is used to type identities from a target.</param>
		/// <param name="targetIdentityProvider">The identity provider which handles the target identities.</param>
		/// <param name="bidirectional">
		/// If true the value pairs are indexed in both directs and identities are unique in both directions. 
		/// If false the value pairs are indexed only in source -&gt; target direction and therefore 
		/// identities don't have to be unique.</param>
		/// <returns>A connectio for a specific correlation in the correlation store.</returns>
		/// <exception cref="ArgumentException">A correlation with the specified correlation name does already exist.</exception>
		public abstract ICorrelationStoreConnection Initialize(string correlationName, Type sourceType, IIdentityProvider sourceIdentityProvider, Type targetType, IIdentityProvider targetIdentityProvider, bool bidirectional);

		/// <summary>
		/// Bootstraps the ICorrelationStoreConnection interface for passing it to the other methods.
		/// </summary>
		/// <param name="correlationName">The name of an correlation to store equivalences.</param>
		/// <returns>A connectio for a specific correlation in the correlation store.</returns>
		public abstract ICorrelationStoreConnection GetConnection(string correlationName);

		/// <summary>
		/// Renames a correlation in the correlation store.
		/// </summary>
		/// <param name="oldCorrelationName">The name of an existing correlation.</param>
		/// <param name="newCorrelationName">The name of a nonexisting correlation.</param>
		/// <exception cref="ArgumentException">
		/// No correlation with the name <i>newCorrelationName</i> does exist or a correlation with the name <i>oldCorrelationName</i> does already exist.
		/// </exception>
		public abstract void Rename(string oldCorrelationName, string newCorrelationName);

		/// <summary>
		/// Removes a correlation from the correlation store and deletes all correlations in that 
		/// scope. After calling this function the ICorrelationStoreConnection interface is not
		/// longer valid.
		/// </summary>
		/// <param name="correlationName">The name of an existing correlation.</param>
		public abstract void Remove(string correlationName);

		/// <summary>
		/// Creates a new value pair in the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="value1">The value from the data source corresponding to first element of the value pair.</param>
		/// <param name="value2">The value from the data source corresponding to second element of the value pair.</param>
		/// <param name="inverted">
		/// If true, <i>value1</i> must be of type "target identity" and <i>value2</i> of type "source identity".
		/// If false, <i>value1</i> must be of type "source identity" and <i>value2</i> of type "target identity".
		/// </param>
		/// <exception cref="ArgumentException">
		/// Value pair with the specified "value1" and/or "value2" does already exist in the correlation store.
		/// "value1" or "value2" does not match the complex type for this correlation, which has been passed to 
		/// the "Bootstrap"-method while the loading the correlation "connection".
		/// </exception>
		public abstract void Add(ICorrelationStoreConnection connection, object value1, object value2, bool inverted);

		/// <summary>
		/// Completely overrides a value pair in the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="value1">Key value to find the entry in the correlation store.</param>
		/// <param name="value2">The new value.</param>
		/// <param name="inverted">
		/// If true, <i>value1</i> must be of type "target identity" and <i>value2</i> of type "source identity".
		/// If false, <i>value1</i> must be of type "source identity" and <i>value2</i> of type "target identity".
		/// </param>
		/// <exception cref="ArgumentException">
		/// Value pair with specified "value1" does not exist in the correlation store.
		/// "value1" or "value2" does not match the complex type for this correlation, which has been passed to 
		/// the "Bootstrap"-method while the loading the correlation "connection".
		/// </exception>
		public abstract void Update(ICorrelationStoreConnection connection, object value1, object value2, bool inverted);

		/// <summary>
		/// Completely overrides a tripple in the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="originalSourceValue">The source value to search for.</param>
		/// <param name="originalTargetValue">The target value to search for.</param>
		/// <param name="updatedSourceValue">New source value.</param>
		/// <param name="updatedTargetValue">New target value.</param>
		public abstract void Update(ICorrelationStoreConnection connection, object originalSourceValue, object originalTargetValue, object updatedSourceValue, object updatedTargetValue);

		/// <summary>
		/// Deletes a value pair in the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="value">The value to find and delete.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		public abstract void Delete(ICorrelationStoreConnection connection, object value, bool inverted);

		/// <summary>
		/// Checks whether the correlation store contains a value pair.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="value">The value to find.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		/// <returns>True if the specified <i>value</i> is to be found; otherwise, false. </returns>
		public abstract bool Exist(ICorrelationStoreConnection connection, object value, bool inverted);

		/// <summary>
		/// Gets a value pair in the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="value">The value to find.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		/// <returns>The related "value" of the searched identity.</returns>
		public abstract object Get(ICorrelationStoreConnection connection, object value, bool inverted);

		/// <summary>
		/// Extracts correlations from the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		/// <returns>An iterator with correlations.</returns>
		public abstract IteratorBaseCorrelation CorrelationIterator(ICorrelationStoreConnection connection, bool inverted);

		/// <summary>
		/// Extracts correlations from the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="value">The "value" of the specific key along which the iterator should be sorted.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		/// <returns>An iterator with correlations.</returns>
		public abstract IteratorBaseCorrelation CorrelationIteratorEquals(ICorrelationStoreConnection connection, object value, bool inverted);

		/// <summary>
		/// Extracts correlations from the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="startValue">The "value" (selected in <i>inverted</i>) at which the iterator begins.</param>
		/// <param name="maxNumberOfCorrelations">The maximum number of requested correlations.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		/// <returns>An iterator with correlations.</returns>
		public abstract IteratorBaseCorrelation CorrelationIterator(ICorrelationStoreConnection connection, object startValue, int maxNumberOfCorrelations, bool inverted);

		/// <summary>
		/// Extracts correlations from the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="sourcePrefix">Prefix of complex attribute source value of the correlation.</param>
		/// <param name="targetPrefix">Prefix of complex attribute target value of the correlation.</param>
		/// <param name="logicalOperator">Logical operator AND, OR.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		/// <returns>An iterator with correlations.</returns>
		public abstract IteratorBaseCorrelation CorrelationIteratorFiltered(ICorrelationStoreConnection connection, string sourcePrefix, string targetPrefix, string logicalOperator, bool inverted);

		/// <summary>
		/// Extracts correlations from the correlation store.
		/// </summary>
		/// <param name="connection">A connectio for a specific correlation in the correlation store.</param>
		/// <param name="sourcePrefix">Prefix of complex attribute source value of the correlation.</param>
		/// <param name="targetPrefix">Prefix of complex attribute target value of the correlation.</param>
		/// <param name="logicalOperator">Logical operator AND, OR.</param>
		/// <param name="startValue">The "value" (selected in <i>inverted</i>) at which the iterator begins.</param>
		/// <param name="maxNumberOfCorrelations">The maximum number of requested correlations.</param>
		/// <param name="inverted">
		/// If true, <i>value</i> must be of type "target identity".
		/// If false, <i>value</i> must be of type "source identity".
		/// </param>
		/// <returns>An iterator with correlations.</returns>
		public abstract IteratorBaseCorrelation CorrelationIteratorFiltered(ICorrelationStoreConnection connection, string sourcePrefix, string targetPrefix, string logicalOperator, object startValue, int maxNumberOfCorrelations, bool inverted);

		// *******************
		// MANUAL VALUE TABLES

		/// <summary>
		/// Initializes a "manual value table" for the specified correlation.
		/// </summary>
		/// <param name="correlationName">The name of an correlation.</param>
		/// <param name="manualTableName">The name of a manual value table.</param>
		/// <param name="identityProvider">The identity provider which handles the table identities.</param>	
		/// <returns>A connection for a specific table identity in the correlation store.</returns>
		public abstract ICorrelationStoreConnection InitializeManualValueTable(string correlationName, string manualTableName, IIdentityProvider identityProvider);

		/// <summary>
		/// Bootstraps the "ICorrelationStoreConnection" interface for passing it to the other "manual value table" methods.
		/// </summary>
		/// <param name="correlationName">The name of an correlation.</param>
		/// <param name="manualTableName">The name of a manual value table.</param>
		/// <param name="identityProvider">The identity provider which handles the table identities.</param>	
		/// <returns>A connection for a specific table identity in the correlation store.</returns>
		public abstract ICorrelationStoreConnection GetConnectionManualValueTable(string correlationName, string manualTableName, IIdentityProvider identityProvider);

		/// <summary>
		/// Renames a existing manual value table in a specified correlation.
		/// </summary>
		/// <param name="oldCorrelationName">The name of an existing correlation.</param>
		/// <param name="oldManualValueTableName">The name of a existing "manual value table".</param>
		/// <param name="newCorrelationName">The name of an existing correlation.</param>
		/// <param name="newManualValueTableName">The new name of a existing "manual value table".</param>
		public abstract void RenameManualValueTable(string oldCorrelationName, string oldManualValueTableName, string newCorrelationName, string newManualValueTableName);

		/// <summary>
		/// Removes a manual value table from the specified correlation and deletes all containing correlations.
		/// </summary>
		/// <param name="correlationName">The name of an existing correlation.</param>
		/// <param name="manualTableName">The name of an existing "manual value table".</param>
		public abstract void RemoveManualValueTable(string correlationName, string manualTableName);


		/// <summary>
		/// Adds an entry to the manual value table.
		/// </summary>
		/// <param name="connection">A connection for a specific table identity in the correlation store.</param>
		/// <param name="key">An unique key for the new entry.</param>	
		/// <param name="description">An description which is stored with the "key".</param>	
		public abstract void AddManualValueTable(ICorrelationStoreConnection connection, object key, string description);
	
		/// <summary>
		/// Deletes a key-value pair from the manual value table.
		/// </summary>
		/// <param name="connection">A connection for a specific table identity in the correlation store.</param>
		/// <param name="key">The unique key of an existing entry.</param>	
		public abstract void DeleteManualValueTable(ICorrelationStoreConnection connection, object key);

		/// <summary>
		/// Checks whether the correlation store contains an entry in the manual value table. 
		/// </summary>
		/// <param name="connection">A connection for a specific table identity in the correlation store.</param>
		/// <param name="key">The unique key of an existing entry.</param>	
		/// <returns>True if the specified <i>key</i> is to be found; otherwise, false. </returns>
		public abstract bool ExistManualValueTable(ICorrelationStoreConnection connection, object key);

		/// <summary>
		/// Gets a key-value pair in the correlation store.
		/// </summary>
		/// <param name="connection">A connection for a specific table identity in the correlation store.</param>
		/// <param name="key">The unique key of an existing entry.</param>	
		/// <returns>The associated descriptions of the key.</returns>
		public abstract string GetManualValueTable(ICorrelationStoreConnection connection, object key);

		/// <summary>
		/// Gets the count of key-value pairs inside manual value table of the correlation store.
		/// </summary>
		/// <param name="connection">A connection for a specific table identity in the correlation store.</param>
		/// <returns>The count of a manual value table entries.</returns>
		public abstract Int32 ManualValueTableCount(ICorrelationStoreConnection connection);

		/// <summary>
		/// Extracts correlations from the correlation store.
		/// </summary>
		/// <param name="connection">A connection for a specific table identity in the correlation store.</param>
		/// <returns>An iterator with keys.</returns>
		public abstract IteratorBaseIdentity ManualValueTableIterator(ICorrelationStoreConnection connection);


		/// <summary>
		/// Extracts correlations from the correlation store.
		/// </summary>
		/// <param name="connection">A connection for a specific table identity in the correlation store.</param>
		/// <param name="startKey">The "key" at which the iterator begins.</param>
		/// <param name="maxNumberOfIdentities">The maximum number of requested keys.</param>
		/// <returns>An iterator with keys.</returns>
		public abstract IteratorBaseIdentity ManualValueTableIterator(ICorrelationStoreConnection connection, object startKey, Int32 maxNumberOfIdentities);

		#endregion
	}
}
