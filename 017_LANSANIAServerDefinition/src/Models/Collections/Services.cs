/*
 * Wraps a CollectionBase built over ServiceInfos so callers see it as IServices, with each element
 * cast to ServiceBase. Enumeration, typed or through IEnumerable, goes to a nested
 * ServiceEnumerator that receives both this wrapper and the stored ServiceInfos and casts its
 * inherited Current the same way.
 */
using System.Collections;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Definition.Models.Collections
{
  public class Services : CollectionBase, IServices
  {
    /// <summary>
    /// Kept beside the base collection because the enumerator needs the infos collection as its
    /// second argument.
    /// </summary>
    private ServiceInfos serviceInfos;

    public Services(ServiceInfos serviceInfos)
      : base(serviceInfos)
    {
      this.serviceInfos = serviceInfos;
    }

    #region IServices Members

    bool IServices.Contains(string name)
    {
      return Contains(name);
    }

    int IServices.Count
    {
      get { return Count; }
    }

    ServiceBase IServices.this[int index]
    {
      get { return base[index] as ServiceBase; }
    }

    ServiceBase IServices.this[string name]
    {
      get { return base[name] as ServiceBase; }
    }

    IServiceEnumerator IServices.GetEnumerator()
    {
      return new ServiceEnumerator(this, serviceInfos);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return (this as IServices).GetEnumerator();
    }

    #endregion

    public class ServiceEnumerator : CollectionBaseEnumerator, IServiceEnumerator
    {
      public ServiceEnumerator(Services services, DocumentCollectionBase documentCollectionBase)
      : base(services, documentCollectionBase)
      {
      }

      #region IServiceEnumerator Members

      ServiceBase IServiceEnumerator.Current
      {
        get { return base.Current as ServiceBase; }
      }

      #endregion

      #region IEnumerator Members

      void IEnumerator.Reset()
      {
        base.Reset();
      }

      object IEnumerator.Current
      {
        // The untyped Current reuses the typed one, so an element that is not a ServiceBase is
        // seen as null through both.
        get { return (this as IServiceEnumerator).Current; }
      }

      bool IEnumerator.MoveNext()
      {
        return base.MoveNext();
      }

      #endregion
    }
  }
}
