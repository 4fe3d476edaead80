/*
 * Exposes a collection of AssemblyComponentInfo models as their proxies. The indexers and the
 * enumerator find each info through the ElementsProxyBase base. They then return the Proxy object
 * that the info's ElementBase constructor created, in place of the model itself. Index lookups,
 * name lookups and enumeration all read the same AssemblyComponentInfos collection passed to the
 * constructor.
 */
using System.Collections;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	/// <summary>
	/// A collection class for AssemblyComponentInfo Models.
	/// </summary>
	public class AssemblyComponentProxies : ElementsProxyBase, IEnumerable
	{
		AssemblyComponentInfos assemblyComponentInfos;

    public AssemblyComponentProxies(AssemblyComponentInfos assemblyComponentInfos) :
      base(assemblyComponentInfos)
		{
      this.assemblyComponentInfos = assemblyComponentInfos;
		}

    public AssemblyComponentProxy this[int index]
    {
      get
      {
        // Reads the model through the base indexer, then returns its Proxy. The as-cast yields
        // null when that proxy is not an AssemblyComponentProxy.
        return (base[index] as AssemblyComponentInfo).Proxy as AssemblyComponentProxy;
      }
    }
    public AssemblyComponentProxy this[string name]
    {
      get
      {
        return (base[name] as AssemblyComponentInfo).Proxy as AssemblyComponentProxy;
      }
    }
		#region IEnumerable Members

		/// <summary>
		/// A typed enumerator, so foreach over this class yields AssemblyComponentProxy without
		/// casts. The explicit IEnumerable member below delegates here.
		/// </summary>
		public AssemblyComponentProxyEnumerator GetEnumerator()
		{
			return new AssemblyComponentProxyEnumerator(assemblyComponentInfos);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion

		public class AssemblyComponentProxyEnumerator : ElementsProxyBase.ElementsProxyBaseEnumerator
    {
      public AssemblyComponentProxyEnumerator(AssemblyComponentInfos assemblyComponentInfos) :
        base(assemblyComponentInfos)
      {
      }
		  /// <summary>
		  /// Hides the base Current to give the typed proxy. It returns null for an element whose
		  /// proxy is of another type.
		  /// </summary>
		  public AssemblyComponentProxy Current 
		  {
			  get
			  {
				  return base.Current as AssemblyComponentProxy;
			  }
		  }
    }
  }
}
