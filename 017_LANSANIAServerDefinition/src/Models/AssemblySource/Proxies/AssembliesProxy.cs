/*
 * Proxy over an AssembliesInfo that turns info lookups into proxy lookups. The three child
 * properties return the proxies of the collaboration, application and system assembly infos. The
 * Get methods pass their arguments unchanged to the matching AssembliesInfo query and map each
 * info found to its Proxy, cast with as, so a proxy of another type comes back as null. A lookup
 * that finds nothing returns null rather than throwing.
 */
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	public class AssembliesProxy : ElementProxyBase
	{
		private AssembliesInfo assembliesInfo;
		#region constructor
		public AssembliesProxy( AssembliesInfo assembliesInfo ):base(assembliesInfo)
		{
			this.assembliesInfo = assembliesInfo;
		}
		#endregion
		// Child elements
		#region CollaborationAssemblies
		public CollaborationAssembliesProxy CollaborationAssemblies { get{
				return this.assembliesInfo.CollaborationAssembliesInfo.Proxy as CollaborationAssembliesProxy;
		} }
		#endregion
		#region ApplicationAssemblies
		public ApplicationAssembliesProxy ApplicationAssemblies { get{ 
				return this.assembliesInfo.ApplicationAssembliesInfo.Proxy as ApplicationAssembliesProxy;
		} }
		#endregion
		#region SystemAssemblies
		public SystemAssembliesProxy SystemAssemblies { get{ 
				return this.assembliesInfo.SystemAssembliesInfo.Proxy as SystemAssembliesProxy;
		} }
		#endregion

		public AssemblyProxy GetAssemblyProxy(AssemblyType assemblyType, string folderName, string assemblyName)
		{
			AssemblyInfo assemblyInfo = this.assembliesInfo.GetAssemblyInfo(assemblyType, folderName, assemblyName);
			if(assemblyInfo==null){ return null; }
			return assemblyInfo.Proxy as AssemblyProxy;
		}

		/// <summary>
		/// Returns the info's FullName rather than a proxy, and null when no assembly matches the
		/// type, folder and name.
		/// </summary>
		public string GetAssemblyFullName(AssemblyType assemblyType, string folderName, string assemblyName)
		{
			AssemblyInfo assemblyInfo = this.assembliesInfo.GetAssemblyInfo(assemblyType, folderName, assemblyName);
			if(assemblyInfo==null){ return null; }
			return assemblyInfo.FullName;
		}

		public AssemblyComponentProxy GetAssemblyComponentProxy(
			AssemblyType assemblyType, 
			string folderName, 
			string assemblyName, 
			ComponentType componentType, 
			string name, 
			string componentParent)
		{
			AssemblyComponentInfo assemblyComponentInfo = 
				this.assembliesInfo.GetAssemblyComponentInfo(
					assemblyType, 
					folderName, 
					assemblyName, 
					componentType, 
					name, 
					componentParent
				);
			if(assemblyComponentInfo==null){ return null; }
			return assemblyComponentInfo.Proxy as AssemblyComponentProxy;
		}

		/// <summary>
		/// The result array has the same length and order as the infos returned; a null from
		/// AssembliesInfo is passed on as null, and an empty array gives an empty array.
		/// </summary>
		public AssemblyComponentProxy[] GetAssemblyComponentProxies(
			AssemblyType assemblyType, 
			string folderName, 
			ComponentType componentType, 
			string componentParent, 
			bool includeWithoutParentComponents)
		{
			AssemblyComponentInfo[] assemblyComponentInfos = 
				this.assembliesInfo.GetAssemblyComponentInfos(
					assemblyType, 
					folderName, 
					componentType, 
					componentParent, 
					includeWithoutParentComponents
				);
			if(assemblyComponentInfos==null){ return null; }
			AssemblyComponentProxy[] assemblyComponentProxies = new AssemblyComponentProxy[assemblyComponentInfos.Length];
			for(int count=0; count<assemblyComponentInfos.Length; count++)
			{
				// An info whose Proxy is not an AssemblyComponentProxy leaves a null slot, so
				// callers may see null entries.
				assemblyComponentProxies[count] = assemblyComponentInfos[count].Proxy as AssemblyComponentProxy;
			}
			return assemblyComponentProxies;
		}

		/// <summary>
		/// Same info-to-proxy mapping as GetAssemblyComponentProxies, but over whatever
		/// GetAdapterAssemblyComponentInfos selects, with no filter arguments.
		/// </summary>
		public AssemblyComponentProxy[] GetAdapterAssemblyComponentProxies()
		{
			AssemblyComponentInfo[] assemblyComponentInfos = this.assembliesInfo.GetAdapterAssemblyComponentInfos();
			if(assemblyComponentInfos==null){ return null; }
			AssemblyComponentProxy[] assemblyComponentProxies = new AssemblyComponentProxy[assemblyComponentInfos.Length];
			for(int count=0; count<assemblyComponentInfos.Length; count++)
			{
				assemblyComponentProxies[count] = assemblyComponentInfos[count].Proxy as AssemblyComponentProxy;
			}
			return assemblyComponentProxies;
		}
	}
}
