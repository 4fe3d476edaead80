/*
 * Adapts the runtime contexts of a CorrelationStoreInfos collection to the
 * ICorrelationStoreContexts interface. The indexers and the enumerator reuse ContextCollectionBase
 * and narrow each result with "as". Items of another type therefore come back as null rather than
 * throwing. Both GetEnumerator paths end in a new CorrelationStoreContextEnumerator over the
 * stored infos.
 */
using System.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class CorrelationStoreContexts : ContextCollectionBase, ICorrelationStoreContexts
  {
    private CorrelationStoreInfos correlationStoreInfos;
    public CorrelationStoreContexts(CorrelationStoreInfos correlationStoreInfos) : base(correlationStoreInfos)
    {
      this.correlationStoreInfos = correlationStoreInfos;
    }
    ICorrelationStoreContext ICorrelationStoreContexts.this[int index]
    {
      // Uses the base indexer and gives null when the context found does not implement
      // ICorrelationStoreContext.
      get { return this[index] as ICorrelationStoreContext; }
    }
    ICorrelationStoreContext ICorrelationStoreContexts.this[string name]
    {
      get { return this[name] as ICorrelationStoreContext; }
    }
    ICorrelationStoreContextEnumerator ICorrelationStoreContexts.GetEnumerator()
    {
      return new CorrelationStoreContextEnumerator(correlationStoreInfos);
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      // Non-generic enumeration routes through the interface method, so both paths yield the same
      // typed enumerator.
      return ((ICorrelationStoreContexts) this).GetEnumerator();
    }
    public class CorrelationStoreContextEnumerator : ContextCollectionBaseEnumerator, ICorrelationStoreContextEnumerator
    {
      /// <summary>
      /// The constructor is internal, so only this assembly creates these enumerators.
      /// </summary>
      internal CorrelationStoreContextEnumerator(CorrelationStoreInfos correlationStoreInfos) : base(correlationStoreInfos)
      {
      }
      ICorrelationStoreContext ICorrelationStoreContextEnumerator.Current
      {
        get { return Current as ICorrelationStoreContext; }
      }
      void IEnumerator.Reset()
      {
        base.Reset();
      }
      object IEnumerator.Current
      {
        // The object-typed Current returns the interface-typed value, so a non-matching item
        // appears as null here too.
        get { return ((ICorrelationStoreContextEnumerator) this).Current;}
      }
      bool IEnumerator.MoveNext()
      {
        return base.MoveNext();
      }
    }
  }
}
