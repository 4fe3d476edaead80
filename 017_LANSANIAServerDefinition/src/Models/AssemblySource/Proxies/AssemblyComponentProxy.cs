/*
 * Read-only view over an AssemblyComponentInfo in which every property reads the wrapped info at
 * call time, so changes to the info show up through the proxy without copying. Child collections
 * and the parent assembly come back as proxy objects, taken from the ProxyCollection or Proxy
 * members of the underlying infos.
 */
namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
 	public class AssemblyComponentProxy : ElementProxyBase 
	{
		#region Internal members

		/// <summary>
		/// Kept as the concrete type, next to what the base receives, so the properties can read
		/// the info's members without casting.
		/// </summary>
		private AssemblyComponentInfo assemblyComponentInfo;

		#endregion

		public AssemblyComponentProxy(AssemblyComponentInfo assemblyComponentInfo) : base(assemblyComponentInfo) 
		{
			this.assemblyComponentInfo = assemblyComponentInfo;
		}

		public string DisplayName 
		{
			get { return assemblyComponentInfo.DisplayName; }
		}

		public string Description 
		{
			get { return assemblyComponentInfo.Description; }
		}

		public string ComponentType 
		{
			get { return assemblyComponentInfo.ComponentType; }
		}

		public string ComponentParent 
		{
			get { return assemblyComponentInfo.ComponentParent; }
		}

		public bool AutoInstall 
		{
			get { return assemblyComponentInfo.AutoInstall; }
		}

		public string ResourceName 
		{
			get { return assemblyComponentInfo.ResourceName; }
		}

		public string TypeAssemblyName 
		{
			get { return assemblyComponentInfo.TypeAssemblyName; }
		}

		public string TypeName 
		{
			get { return assemblyComponentInfo.TypeName; }
		}

		public string TypeFullName 
		{
			get { return assemblyComponentInfo.TypeFullName; }
		}

		public string TypeAssemblyQualifiedName 
		{
			get { return assemblyComponentInfo.TypeAssemblyQualifiedName; }
		}

		public bool TypeImplementsIConfiguration 
		{
			get { return assemblyComponentInfo.TypeImplementsIConfiguration; }
		}

		public AssemblyComponentMethodProxies AssemblyComponentMethods 
		{
			get 
            {
                // A missing method collection gives null, not an empty proxy collection; the as
                // cast below also gives null if ProxyCollection is of another type.
                if (assemblyComponentInfo.AssemblyComponentMethodInfos == null) {
                    return null;
                }
                return assemblyComponentInfo.AssemblyComponentMethodInfos.ProxyCollection as AssemblyComponentMethodProxies; 
			}
		}

		public AssemblyComponentProxies AssemblyComponents 
		{
			get 
            {
                // Same rule for nested components: null when the info has no collection.
                if (assemblyComponentInfo.AssemblyComponentInfos == null) {
                    return null;
                }
                return assemblyComponentInfo.AssemblyComponentInfos.ProxyCollection as AssemblyComponentProxies; 
			}
		}

		public AssemblyProxy AssemblyProxy 
		{
			// Reads the Proxy of the AssemblyInfo reached through the wrapped info, cast with as,
			// so a different proxy type gives null.
			get { return assemblyComponentInfo.AssemblyInfo.Proxy as AssemblyProxy; }
		}

		public string AssemblyName 
		{
			get { return assemblyComponentInfo.AssemblyName; }
		}

		public string AssemblyPath 
		{
			get { return assemblyComponentInfo.AssemblyPath; }
		}

		public LANSANIA.Server.Definition.Models.EventAgentType EventAgentType 
		{
			get { return assemblyComponentInfo.EventAgentType; }
		}
	}


}
