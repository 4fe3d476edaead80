/*
 * Wraps an AssemblyInfos collection so that callers index and enumerate AssemblyProxy objects
 * instead of info objects: each indexer looks up the AssemblyInfo through the base and returns
 * that entry's Proxy.
 */
using System.Collections;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

public class AssemblyProxies : ElementsProxyBase, IEnumerable
{
    public class AssemblyProxyEnumerator : ElementsProxyBaseEnumerator
    {
        public AssemblyProxyEnumerator(AssemblyInfos assemblyInfos)
            : base(assemblyInfos)
        {
        }

        public new AssemblyProxy Current => base.Current as AssemblyProxy;
    }

    private AssemblyInfos assemblyInfos;

    public AssemblyProxies(AssemblyInfos assemblyInfos)
        : base(assemblyInfos)
    {
        this.assemblyInfos = assemblyInfos;
    }

    /// <summary>
    /// If the base entry is not an AssemblyInfo, the first cast yields null and reading Proxy
    /// throws; a proxy of another type comes back as null.
    /// </summary>
    public new AssemblyProxy this[int index] => ((base[index] as AssemblyInfo).Proxy as AssemblyProxy);

    public new AssemblyProxy this[string name] => ((base[name] as AssemblyInfo).Proxy as AssemblyProxy);

    public AssemblyProxyEnumerator GetEnumerator() => new AssemblyProxyEnumerator(assemblyInfos);

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
