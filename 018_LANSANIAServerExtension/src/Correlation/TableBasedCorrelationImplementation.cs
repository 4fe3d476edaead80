/*
 * Carries out a correlation's table operations by passing each one to a correlation store. The
 * store is looked up by name from the collaboration context, using the store name in the
 * correlation's configuration. The store and a store connection are resolved on first use and
 * cached in fields. Each operation resolves the store first and then the connection, which the
 * connection step depends on. Every non-inverted operation passes false as the final direction
 * flag. The inverted ones call the same store methods with the target value first and pass true.
 */
using System;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;

using LANSANIA.Server.Extension.Correlation;

namespace LANSANIA.Server.Extension.Correlation
{
    /// <summary>
    /// Implementation of CorrelationImplementationBase for the use of the table paradigm
    /// </summary>
    internal class TableBasedCorrelationImplementation : CorrelationImplementationBase
    {
        /// <summary>
        /// Supplies the name, source and target types, identity providers and bidirectional flag
        /// handed to the store when the connection is set up.
        /// </summary>
        Correlation correlation;
        /// <summary>
        /// Taken from correlation.Parent; its Context provides the CorrelationStores lookup used by
        /// GetDataStore.
        /// </summary>
        CollaborationBase collaboration;
        /// <summary>
        /// May be null; GetDataStore then throws an ApplicationException naming the correlation.
        /// </summary>
        CorrelationConfig correlationConfig;
        /// <summary>
        /// Null until the first GetDataStore call resolves it.
        /// </summary>
        CorrelationStoreBase correlationStore;
        /// <summary>
        /// Null until the first GetDataConnection call initializes it through the cached store.
        /// </summary>
        ICorrelationStoreConnection correlationConnection;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="correlation">The Correlation instance.</param>
        internal TableBasedCorrelationImplementation(Correlation correlation)
        {
            this.correlation = correlation;
            collaboration = correlation.Parent;
            // A direct cast: a non-null configuration of another type throws InvalidCastException
            // here, while null is let through and reported later by GetDataStore.
            correlationConfig = (CorrelationConfig)correlation.GetConfiguration();
            correlationStore = null;
            correlationConnection = null;

        }

        #region DECORATORS

        /// <summary>
        /// Called when the correlation is created.        
        /// Initializes the correlation store and connection.
        /// </summary>
        internal override void OnCreate()
        {
            //Initialize the correlation store and connection.
            this.GetDataStore();
            // Must follow GetDataStore, because GetDataConnection reads the correlationStore field
            // directly rather than resolving the store itself.
            this.GetDataConnection();
        }
        /// <summary>
        /// Called when the correlation is removed.
        /// </summary>
        internal override void OnRemove()
        {
            //Final cleanup.
            this.GetDataStore().Remove(correlation.Name);
        }
        /// <summary>
        /// Renames through the store only, using the old and new names; no connection is opened.
        /// </summary>
        internal override void OnRename(string oldName, string newName)
        {
            this.GetDataStore().Rename(oldName, newName);
        }

        /// <summary>
        /// The final false selects the source-to-target direction; AddInverted passes true with the
        /// target value first.
        /// </summary>
        internal override void Add(object sourceValue, object targetValue)
        {
            // C# evaluates the receiver before the arguments, so GetDataStore fills
            // correlationStore before GetDataConnection needs it; the same order holds in every
            // operation below.
            this.GetDataStore().Add(this.GetDataConnection(), sourceValue, targetValue, false);
        }
        internal override void Update(object sourceValue, object targetValue)
        {
            this.GetDataStore().Update(this.GetDataConnection(), sourceValue, targetValue, false);
        }
        /// <summary>
        /// This four-value overload passes the original and updated pairs with no direction flag,
        /// unlike the two-value Update.
        /// </summary>
        internal override void Update(object originalSourceValue, object originalTargetValue, object updatedSourceValue, object updatedTargetValue)
        {
            this.GetDataStore().Update(this.GetDataConnection(), originalSourceValue, originalTargetValue, updatedSourceValue, updatedTargetValue);
        }
        internal override void Delete(object sourceValue)
        {
            this.GetDataStore().Delete(this.GetDataConnection(), sourceValue, false);
        }
        /// <summary>
        /// Check if correlated value exists.
        /// </summary>
        /// <param name="sourceValue">Source correlated value.</param>
        internal override bool Exist(object sourceValue)
        {
            // Looks up by source value in the source-to-target direction.
            return this.GetDataStore().Exist(this.GetDataConnection(), sourceValue, false);
        }
        internal override Object Get(object sourceValue)
        {
            return this.GetDataStore().Get(this.GetDataConnection(), sourceValue, false);
        }

        internal override IteratorBaseCorrelation GetCorrelationIterator()
        {
            return this.GetDataStore().CorrelationIterator(this.GetDataConnection(), false);
        }
        /// <summary>
        /// Passes startValue and maxNumberOfCorrelations to the store unchanged, so paging depends
        /// entirely on the store.
        /// </summary>
        internal override IteratorBaseCorrelation GetCorrelationIterator(object startValue, int maxNumberOfCorrelations)
        {
            return this.GetDataStore().CorrelationIterator(this.GetDataConnection(), startValue, maxNumberOfCorrelations, false);
        }
        internal override IteratorBaseCorrelation GetCorrelationIteratorFiltered(string sourcePrefix, string targetPrefix, string logicalOperator)
        {
            return this.GetDataStore().CorrelationIteratorFiltered(this.GetDataConnection(), sourcePrefix, targetPrefix, logicalOperator, false);
        }
        internal override IteratorBaseCorrelation GetCorrelationIteratorEquals(object sourceValue)
        {
            return this.GetDataStore().CorrelationIteratorEquals(this.GetDataConnection(), sourceValue, false);
        }

        /// <summary>
        /// Same store Add as the forward version, but with the target value as key and the
        /// direction flag set to true.
        /// </summary>
        internal override void AddInverted(object targetValue, object sourceValue)
        {
            this.GetDataStore().Add(this.GetDataConnection(), targetValue, sourceValue, true);
        }
        internal override void UpdateInverted(object targetValue, object sourceValue)
        {
            this.GetDataStore().Update(this.GetDataConnection(), targetValue, sourceValue, true);
        }
        internal override void DeleteInverted(object targetValue)
        {
            this.GetDataStore().Delete(this.GetDataConnection(), targetValue, true);
        }
        internal override bool ExistInverted(object targetValue)
        {
            return this.GetDataStore().Exist(this.GetDataConnection(), targetValue, true);
        }
        internal override Object GetInverted(object targetValue)
        {
            return this.GetDataStore().Get(this.GetDataConnection(), targetValue, true);
        }

        internal override IteratorBaseCorrelation GetCorrelationIteratorInverted()
        {
            return this.GetDataStore().CorrelationIterator(this.GetDataConnection(), true);
        }
        internal override IteratorBaseCorrelation GetCorrelationIteratorInverted(object startValue, int maxNumberOfCorrelations)
        {
            return this.GetDataStore().CorrelationIterator(this.GetDataConnection(), startValue, maxNumberOfCorrelations, true);
        }
        /// <summary>
        /// The prefixes are handed over target first, matching the swapped roles of the inverted
        /// direction.
        /// </summary>
        internal override IteratorBaseCorrelation GetCorrelationIteratorFilteredInverted(string targetPrefix, string sourcePrefix, string logicalOperator)
        {
            return this.GetDataStore().CorrelationIteratorFiltered(this.GetDataConnection(), targetPrefix, sourcePrefix, logicalOperator, true);
        }
        internal override IteratorBaseCorrelation GetCorrelationIteratorEqualsInverted(object targetValue)
        {
            return this.GetDataStore().CorrelationIteratorEquals(this.GetDataConnection(), targetValue, true);
        }
        #endregion

        /// <summary>
        /// When the configuration is null, nothing is cached, so every later call throws again.
        /// Once a store has been found, it is reused for the life of this object.
        /// </summary>
        private CorrelationStoreBase GetDataStore()
        {
            if (this.correlationStore == null)
            {
                if (correlationConfig == null)
                {
                    throw new ApplicationException(String.Format("Correlation table {0} is missing configuration!", correlation.Name));
                }

                this.correlationStore = GetDataStore(correlationConfig.CorrelationStoreName);
            }

            return this.correlationStore;
        }

        /// <summary>
        /// Any exception from the CorrelationStores lookup is wrapped in an ApplicationException
        /// naming both the store and the correlation, with the original kept as the inner
        /// exception.
        /// </summary>
        private CorrelationStoreBase GetDataStore(string storeName)
        {
            CorrelationStoreBase correlationStore;
            try
            {
                correlationStore = this.collaboration.Context.CorrelationStores[storeName];
            }
            catch (Exception exception)
            {
                correlationStore = null;
                throw new ApplicationException(String.Format("Error getting data store '{0}' for correlation table '{1}'!", storeName, correlation.Name), exception);
            }

            return correlationStore;
        }

        /// <summary>
        /// The first call initializes the connection from the already cached store. Later calls
        /// reuse it, but a Jet connection gets the correlation's current source and target identity
        /// providers copied onto it each time. Other connection types keep the providers they were
        /// initialized with.
        /// </summary>
        private ICorrelationStoreConnection GetDataConnection()
        {
            if (this.correlationConnection == null)
            {
                // Uses the correlationStore field rather than GetDataStore(), so the store must
                // already have been resolved by the caller.
                correlationConnection = GetDataConnection(correlationStore, correlation.Name, correlation.SourceType, correlation.SourceIdentityProvider, correlation.TargetType, correlation.TargetIdentityProvider, correlation.Bidirectional);
            }
            else
            {
                if (correlationConnection is LANSANIA.Server.Extension.CorrelationStore.Jet.CorrelationConnection)
                {
                    ((LANSANIA.Server.Extension.CorrelationStore.Jet.CorrelationConnection)this.correlationConnection).SourceIdentityProvider = this.correlation.SourceIdentityProvider;
                    ((LANSANIA.Server.Extension.CorrelationStore.Jet.CorrelationConnection)this.correlationConnection).TargetIdentityProvider = this.correlation.TargetIdentityProvider;
                }
            }

            return this.correlationConnection;
        }

        /// <summary>
        /// Any failure in the store's Initialize becomes an ApplicationException naming the store
        /// and the correlation table, with the original kept as the inner exception.
        /// </summary>
        private ICorrelationStoreConnection GetDataConnection(CorrelationStoreBase correlationStoreBase, string name, System.Type sourceType, IIdentityProvider sourceIdentityProvider, System.Type targetType, IIdentityProvider targetIdentityProvider, bool bidirectional)
        {
            ICorrelationStoreConnection storeConnection;
            try
            {
                storeConnection = correlationStoreBase.Initialize(name, sourceType, sourceIdentityProvider, targetType, targetIdentityProvider, bidirectional);
            }
            catch (Exception exception)
            {
                storeConnection = null;
                throw new ApplicationException(String.Format("Error initialising data store {0} for correlation table '{1}'!", correlationStoreBase.Name, name), exception);
            }

            return storeConnection;
        }
    }
}
