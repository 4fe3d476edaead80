/*
 * Exposes the proxies of an AssemblyComponentMethodInfos collection. Indexing and enumeration go
 * through ElementsProxyBase and then convert each method info into its
 * AssemblyComponentMethodProxy. The typed GetEnumerator lets foreach receive proxies directly, and
 * the non-generic one routes to it.
 */
using System.Collections;
using System.Collections.Generic;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
  public class AssemblyComponentMethodProxies : ElementsProxyBase, IEnumerable
  {
    private AssemblyComponentMethodInfos assemblyComponentMethodInfos;
    public AssemblyComponentMethodProxies(AssemblyComponentMethodInfos assemblyComponentMethodInfos) : base(assemblyComponentMethodInfos)
    {
      this.assemblyComponentMethodInfos = assemblyComponentMethodInfos;
    }
    public AssemblyComponentMethodProxy this[int index]
    {
      // If the element is not an AssemblyComponentMethodInfo, the "as" yields null and reading
      // Proxy throws NullReferenceException. If its Proxy has another type, the result is null.
      get { return (base[index] as AssemblyComponentMethodInfo).Proxy as AssemblyComponentMethodProxy; }
    }
    public AssemblyComponentMethodProxy this[string name]
    {
      get { return (base[name] as AssemblyComponentMethodInfo).Proxy as AssemblyComponentMethodProxy; }
    }
    public AssemblyComponentMethodProxyEnumerator GetEnumerator()
    {
      // Each call builds a new enumerator over the same info collection, so enumerations are
      // independent.
      return new AssemblyComponentMethodProxyEnumerator(assemblyComponentMethodInfos);
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    public class AssemblyComponentMethodProxyEnumerator : ElementsProxyBaseEnumerator
    {
      public AssemblyComponentMethodProxyEnumerator(AssemblyComponentMethodInfos assemblyComponentMethodInfos) : base(assemblyComponentMethodInfos)
      {
      }
      /// <summary>
      /// Hides the base Current. Code going through the non-generic IEnumerator sees the base
      /// value, while this property gives null for any item that is not an
      /// AssemblyComponentMethodProxy.
      /// </summary>
      public new AssemblyComponentMethodProxy Current
      {
        get { return base.Current as AssemblyComponentMethodProxy; }
      }
    }
  }
}
