/*
 * Read-only proxy over an AssemblyInfo. Its properties forward to the wrapped info on each read,
 * and the assembly's components and folder are returned as their own proxies rather than as info
 * objects.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Exceptions;
using LANSANIA.Server.Definition.Services;
namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	/// <summary>
	/// Proxies a business component. This class is required for managing lifetime
	/// issues in AppDomains event if using a client server remoting architecture.
	/// </summary>
	/// 
	public class AssemblyProxy : ElementProxyBase
	{
		public AssemblyProxy(AssemblyInfo assemblyInfo):base(assemblyInfo)
		{
			this.assemblyInfo = assemblyInfo;
		}

		public string FullName
		{
			get
			{
				return assemblyInfo.FullName;
			}
		}

		public string AssemblyType
		{
			get
			{
				return assemblyInfo.AssemblyType;
			}
		}

		public string ResourceName
		{
			get
			{
				return assemblyInfo.ResourceName;
			}
		}

		public DateTime DateCreated
		{
			get
			{
				return assemblyInfo.DateCreated;
			}
		}

		public DateTime DateModified
		{
			get
			{
				return assemblyInfo.DateModified;
			}
		}

		public AssemblyComponentProxies AssemblyComponents
		{
			get
			{
				if (assemblyInfo.AssemblyComponentInfos == null)
				{
					return null;
				}
				// Null when the info has no component collection, or when ProxyCollection is not
				// an AssemblyComponentProxies.
				return assemblyInfo.AssemblyComponentInfos.ProxyCollection as AssemblyComponentProxies;
			}
		}

		public FolderProxy FolderProxy
		{
			get
			{
				// The folder proxy is taken from the AssemblyInfo's FolderInfo, which has to be
				// set for this to work.
				return assemblyInfo.FolderInfo.Proxy as FolderProxy;
			}
		}

		public string RelativePath
		{
			get
			{
				return assemblyInfo.RelativePath;
			}
		}		

		public AssemblyComponentProxy GetAssemblyComponentProxy(ComponentType componentType, string name, string componentParent)
		{
            // The lookup by type, name and parent name is delegated to AssemblyInfo; the found
            // info's Proxy is returned, or null if it is not an AssemblyComponentProxy.
            AssemblyComponentInfo aci = assemblyInfo.GetAssemblyComponentInfo(componentType,name,componentParent);
			return aci.Proxy as AssemblyComponentProxy;
		}

		private AssemblyInfo assemblyInfo;
	}
}
