/*
 * Presents a system-assemblies info object as a proxy element and exposes its folders as the proxy
 * collection held by the folder infos, cast to FolderProxies.
 */
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	public class SystemAssembliesProxy : ElementProxyBase
	{
		private SystemAssembliesInfo systemAssembliesInfo;

		public SystemAssembliesProxy(SystemAssembliesInfo systemAssembliesInfo) : base(systemAssembliesInfo)
		{
			this.systemAssembliesInfo = systemAssembliesInfo;
		}
		

        public FolderProxies Folders
		{
			get
			{
				// With no folder infos the result is null rather than an empty collection, and the
				// as-cast also gives null when the proxy collection is of another type.
				if (systemAssembliesInfo.FolderInfos == null) 
				{
					return null;
				}
				else
				{
					return systemAssembliesInfo.FolderInfos.ProxyCollection as FolderProxies;
				}
			}
		}

	}
}
