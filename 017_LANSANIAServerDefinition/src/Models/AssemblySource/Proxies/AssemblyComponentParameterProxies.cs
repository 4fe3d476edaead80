using System.Collections;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Collections;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	/// <summary>
	/// A collection of assembly parameters informations.
	/// </summary>
  public class AssemblyComponentParameterProxies : ElementsProxyBase, IEnumerable
  {
    /// <summary>
    /// This is the same collection that was passed to the base, kept so the enumerator can be built
    /// over it.
    /// </summary>
    private AssemblyComponentParameterInfos assemblyComponentParameterInfos;

    /// <summary>
    /// Initializes a new instance of the <see cref="AssemblyComponentParameterProxies">AssemblyComponentParameterProxies</see>
    /// </summary>
    /// <param name="assemblyComponentParameterInfos">An <see cref="AssemblyComponentParameterInfos">AssemblyComponentParameterInfos</see> instance.</param>
    public AssemblyComponentParameterProxies(AssemblyComponentParameterInfos assemblyComponentParameterInfos) : base(assemblyComponentParameterInfos)
		{
			this.assemblyComponentParameterInfos= assemblyComponentParameterInfos;
		}

    /// <summary>
    /// Gets an AssemblyParameter specified by index.
    /// </summary>
    public new AssemblyComponentParameterProxy this[int index] 
    {
      // This requires the index to hold an AssemblyComponentParameterInfo. Any other entry makes
      // the cast null, and reading Proxy then throws.
      get {return (base[index] as AssemblyComponentParameterInfo).Proxy as AssemblyComponentParameterProxy; }
    }

    /// <summary>
    /// Gets an AssemblyParameter specified by name.
    /// </summary>
    public new AssemblyComponentParameterProxy this[string name] 
    {
      // An unknown name, or an entry of another type, makes the cast null, and reading Proxy then
      // throws instead of returning null.
      get {return (base[name] as AssemblyComponentParameterInfo).Proxy as AssemblyComponentParameterProxy; }
    }

    /// <summary>
    /// Implements the enumerator pattern. Returns a <see cref="AssemblyComponentParameterProxyEnumerator">AssemblyComponentParameterProxyEnumerator</see> of the <see cref="AssemblyComponentParameterInfos">AssemblyComponentParameterInfos</see>
    /// </summary>
    /// <returns>An <see cref="AssemblyComponentParameterProxyEnumerator">AssemblyComponentParameterProxyEnumerator</see> of the <see cref="AssemblyComponentParameterProxies">AssemblyComponentParameterProxies</see></returns>
    public AssemblyComponentParameterProxyEnumerator GetEnumerator()
    {
      // The public typed GetEnumerator lets foreach get typed items. The explicit IEnumerable
      // version below returns this same enumerator.
      return new AssemblyComponentParameterProxyEnumerator(assemblyComponentParameterInfos);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    /// <summary>
    /// An enumerator of the <see cref="AssemblyComponentParameterInfos">AssemblyComponentParameterInfos</see> instance.
    /// </summary>
    public class AssemblyComponentParameterProxyEnumerator : ElementsProxyBaseEnumerator
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="AssemblyComponentParameterProxyEnumerator">AssemblyComponentParameterProxyEnumerator</see>
      /// </summary>
      /// <param name="assemblyComponentParameterInfos">An <see cref="AssemblyComponentParameterInfos">AssemblyComponentParameterInfos</see> instance.</param>
      public AssemblyComponentParameterProxyEnumerator(AssemblyComponentParameterInfos assemblyComponentParameterInfos) : base(assemblyComponentParameterInfos)
      {
      }

      /// <summary>
      /// Gets the parameter information instance.
      /// </summary>
      public AssemblyComponentParameterProxy Current 
      {
        // Gives null when the base Current is not an AssemblyComponentParameterProxy.
        get { return base.Current as AssemblyComponentParameterProxy; }
      }

    }


  } 
}
