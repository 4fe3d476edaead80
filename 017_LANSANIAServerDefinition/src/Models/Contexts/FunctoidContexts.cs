/*
 * Presents a FunctoidInfos collection as IFunctoidContexts. The indexers forward to
 * ContextCollectionBase and narrow results to IFunctoidContext with as-casts, which give null for
 * items of another type. Enumerating through either interface produces a FunctoidContextEnumerator
 * over the same FunctoidInfos.
 */
using System.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts;

public class FunctoidContexts : ContextCollectionBase, IFunctoidContexts, IContexts, IEnumerable
{
    public class FunctoidContextEnumerator : ContextCollectionBaseEnumerator, IFunctoidContextEnumerator, IEnumerator
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly can get the enumerator only
        /// through GetEnumerator.
        /// </summary>
        internal FunctoidContextEnumerator(FunctoidInfos functoidInfos)
            : base(functoidInfos)
        {
        }

        IFunctoidContext IFunctoidContextEnumerator.Current => Current as IFunctoidContext;

        void IEnumerator.Reset() => Reset();

        object IEnumerator.Current => ((IFunctoidContextEnumerator)this).Current;

        bool IEnumerator.MoveNext() => MoveNext();
    }

    private FunctoidInfos functoidInfos;

    public FunctoidContexts(FunctoidInfos functoidInfos)
        : base(functoidInfos)
    {
        this.functoidInfos = functoidInfos;
    }

    IFunctoidContext IFunctoidContexts.this[int index] => this[index] as IFunctoidContext;

    IFunctoidContext IFunctoidContexts.this[string name] => this[name] as IFunctoidContext;

    IFunctoidContextEnumerator IFunctoidContexts.GetEnumerator() => new FunctoidContextEnumerator(functoidInfos);

    /// <summary>
    /// Plain IEnumerable enumeration reuses the typed enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => ((IFunctoidContexts)this).GetEnumerator();
}
