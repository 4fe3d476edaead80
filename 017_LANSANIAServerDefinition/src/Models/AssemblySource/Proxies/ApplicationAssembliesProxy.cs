/*
 * Proxy over an ApplicationAssembliesInfo that hands out the proxy of its folder collection; the
 * constructor keeps the info in the base and in a typed field, so Folders can reach FolderInfos
 * without a cast and returns null when there are none.
 */
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	public class ApplicationAssembliesProxy : ElementProxyBase
	{
		private ApplicationAssembliesInfo applicationAssembliesInfo;
		#region constructor
		public ApplicationAssembliesProxy(ApplicationAssembliesInfo applicationAssembliesInfo):base(applicationAssembliesInfo)
		{
			this.applicationAssembliesInfo = applicationAssembliesInfo;
		}
		#endregion
		// Child elements
		#region Folders property
		public FolderProxies Folders { get{
				if(this.applicationAssembliesInfo.FolderInfos == null) { return null; }
				return this.applicationAssembliesInfo.FolderInfos.ProxyCollection as FolderProxies;
		} }
		#endregion
	}
}
