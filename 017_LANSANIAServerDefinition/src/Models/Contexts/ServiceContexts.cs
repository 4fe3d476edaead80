/*
 * Wraps a ServiceInfos collection as IServiceContexts. Explicit interface indexers reuse the base
 * class lookups and cast each result to IServiceContext. Typed and untyped enumeration both create
 * a ServiceContextEnumerator over the stored ServiceInfos, and its IEnumerator members simply
 * forward to the base enumerator's Reset, MoveNext and Current.
 */
using System.Collections;
using System.Collections.Generic;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class ServiceContexts : ContextCollectionBase, IServiceContexts
  {
    private ServiceInfos serviceInfos;

    public ServiceContexts(ServiceInfos serviceInfos) : base(serviceInfos)
    {
      this.serviceInfos = serviceInfos;
    }

    #region IServiceContexts Members

    /// <summary>
    /// An element that does not implement IServiceContext is returned as null, since the cast uses
    /// as.
    /// </summary>
    IServiceContext IServiceContexts.this[int index]
    {
      get { return this[index] as IServiceContext; }
    }
    IServiceContext IServiceContexts.this[string name]
    {
      get { return this[name] as IServiceContext; }
    }
    IServiceContextEnumerator IServiceContexts.GetEnumerator()
    {
      return new ServiceContextEnumerator(serviceInfos);
    }

    #endregion
    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return ((IServiceContexts)this).GetEnumerator();
    }

    #endregion

    public class ServiceContextEnumerator : ContextCollectionBaseEnumerator, IServiceContextEnumerator
    {
      internal ServiceContextEnumerator(ServiceInfos serviceInfos) : base(serviceInfos)
      {
      }

      #region IServiceContextEnumerator Members

      IServiceContext IServiceContextEnumerator.Current
      {
        get { return Current as IServiceContext; }
      }

      #endregion
      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        Reset();
      }

      object IEnumerator.Current
      {
        // Reuses the typed Current so untyped callers see the same IServiceContext cast.
        get { return ((IServiceContextEnumerator)this).Current; }
      }

      bool IEnumerator.MoveNext()
      {
        return MoveNext();
      }
      #endregion
    }
  }
}
