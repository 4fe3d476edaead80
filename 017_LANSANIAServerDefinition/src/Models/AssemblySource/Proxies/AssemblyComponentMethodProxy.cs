/*
 * Gives callers, possibly across AppDomain boundaries, a read-only view of an
 * AssemblyComponentMethodInfo. Each property forwards to the wrapped info at the moment it is
 * read, so later changes to the info show through. Parameters are exposed as the proxy collection
 * that the parameter info collection provides, and the full info is handed out only as a copy.
 */
using System.Threading;

using LANSANIA.Server.Definition.Models.Exceptions;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
	/// <summary>
	/// Proxies an component. This class is required for managing lifetime
	/// issues in AppDomains event if using a client server remoting architecture.
	/// </summary>
	/// 
	public class AssemblyComponentMethodProxy : ElementProxyBase
	{
		private AssemblyComponentMethodInfo assemblyComponentMethodInfo;

		/// <summary>
		/// The info goes to the base proxy and is also kept here with its concrete type, so the
		/// properties can read it without casts.
		/// </summary>
		public AssemblyComponentMethodProxy(AssemblyComponentMethodInfo assemblyComponentMethodInfo)
			: base(assemblyComponentMethodInfo)
		{
			this.assemblyComponentMethodInfo = assemblyComponentMethodInfo;
		}

		public string DisplayName
		{
			get
			{
				return assemblyComponentMethodInfo.DisplayName;
			}
		}

		public string Description
		{
			get
			{
				return assemblyComponentMethodInfo.Description;
			}
		}

        public OperationSemanticsFlag OperationSemantics
        {
            get
            {
                return assemblyComponentMethodInfo.OperationSemantics;
            }
        }
        
		public bool ExposeViaWebService
		{
			get
			{
				return assemblyComponentMethodInfo.ExposeViaWebService;
			}
		}

		public SettingSource ExecutionApartmentStateSetter
		{
			get
			{
				return assemblyComponentMethodInfo.ExecutionApartmentStateSetter;
			}
		}

		public ApartmentState ExecutionApartmentState
		{
			get
			{
				return assemblyComponentMethodInfo.ExecutionApartmentState;
			}
		}

		public SettingSource IsThreadsafeSetter
		{
			get
			{
				return assemblyComponentMethodInfo.IsThreadsafeSetter;
			}
		}

		public bool IsThreadsafe
		{
			get
			{
				return assemblyComponentMethodInfo.IsThreadsafe;
			}
		}

		public AssemblyComponentParameterProxies AssemblyComponentParameters
		{
			get
			{
				// A missing parameter collection gives null; otherwise the as-cast gives null if
				// ProxyCollection is of another type.
				if (assemblyComponentMethodInfo.AssemblyComponentParameterInfos == null)
				{
					return null;
				}
				return assemblyComponentMethodInfo.AssemblyComponentParameterInfos.ProxyCollection as AssemblyComponentParameterProxies;
			}
		}

		public AssemblyComponentMethodInfo Info
		{
			get
			{
				// Hands out the result of Clone, so the caller never receives the held instance
				// itself.
				return assemblyComponentMethodInfo.Clone();
			}
		}
	}
}
