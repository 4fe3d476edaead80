/*
 * Presents a SyncLogStoreInfos collection as ISyncLogStoreContexts. The indexers forward to
 * ContextCollectionBase and narrow results with as-casts, so items that are not
 * ISyncLogStoreContext come back as null. Typed and plain IEnumerable enumeration both create a
 * SyncLogStoreContextEnumerator over the same collection.
 */
using System.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts;

public class SyncLogStoreContexts : ContextCollectionBase, ISyncLogStoreContexts, IContexts, IEnumerable
{
    public class SyncLogStoreContextEnumerator : ContextCollectionBaseEnumerator, ISyncLogStoreContextEnumerator, IEnumerator
    {
        /// <summary>
        /// The constructor is internal, so outside this assembly the enumerator can be reached only
        /// through GetEnumerator.
        /// </summary>
        internal SyncLogStoreContextEnumerator(SyncLogStoreInfos syncLogStoreInfos)
            : base(syncLogStoreInfos)
        {
        }

        ISyncLogStoreContext ISyncLogStoreContextEnumerator.Current => Current as ISyncLogStoreContext;

        void IEnumerator.Reset() => Reset();

        /// <summary>
        /// Chains through the typed Current, which reads the base enumerator's Current.
        /// </summary>
        object IEnumerator.Current => ((ISyncLogStoreContextEnumerator)this).Current;

        bool IEnumerator.MoveNext() => MoveNext();
    }

    private SyncLogStoreInfos syncLogStoreInfos;

    public SyncLogStoreContexts(SyncLogStoreInfos syncLogStoreInfos)
        : base(syncLogStoreInfos)
    {
        this.syncLogStoreInfos = syncLogStoreInfos;
    }

    ISyncLogStoreContext ISyncLogStoreContexts.this[int index] => this[index] as ISyncLogStoreContext;

    ISyncLogStoreContext ISyncLogStoreContexts.this[string name] => this[name] as ISyncLogStoreContext;

    ISyncLogStoreContextEnumerator ISyncLogStoreContexts.GetEnumerator() => new SyncLogStoreContextEnumerator(syncLogStoreInfos);

    IEnumerator IEnumerable.GetEnumerator() => ((ISyncLogStoreContexts)this).GetEnumerator();
}
