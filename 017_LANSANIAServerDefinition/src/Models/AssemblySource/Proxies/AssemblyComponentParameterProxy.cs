/*
 * Read-only proxy over one AssemblyComponentParameterInfo. Every property reads straight through
 * to the wrapped info on each access, so the proxy reflects later changes to that info and stores
 * no values of its own.
 */
using LANSANIA.Server.Definition.Toolkit;
using System.Xml.Serialization;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies 
{
	public class AssemblyComponentParameterProxy : ElementProxyBase
	{
		/// <summary>
		/// Kept alongside the reference passed to ElementProxyBase so the getters can use the typed
		/// members without casting.
		/// </summary>
		private AssemblyComponentParameterInfo assemblyComponentParameterInfo;

		public AssemblyComponentParameterProxy(AssemblyComponentParameterInfo assemblyComponentParameterInfo) : base (assemblyComponentParameterInfo)
		{
			this.assemblyComponentParameterInfo = assemblyComponentParameterInfo;
		}

		public string DisplayName
		{
			get {return assemblyComponentParameterInfo.DisplayName;}
		}

		public string Description
		{
			get {return assemblyComponentParameterInfo.Description;}
		}

		/// <summary>
		/// The IsIn, IsOut and IsRetval flags are passed on as stored; the proxy does not check
		/// them against each other.
		/// </summary>
		public bool IsIn
		{
			get {return assemblyComponentParameterInfo.IsIn;}
		}

		public bool IsOut
		{
			get {return assemblyComponentParameterInfo.IsOut;}
		}

		public bool IsRetval
		{
			get {return assemblyComponentParameterInfo.IsRetval;}
		}

		public int Position
		{
			get {return assemblyComponentParameterInfo.Position;}
		}

		public string TypeName
		{
			get {return assemblyComponentParameterInfo.TypeName;}
		}

		public string TypeFullName
		{
			get {return assemblyComponentParameterInfo.TypeFullName;}
		}

		public string TypeAssemblyQualifiedName
		{
			get {return assemblyComponentParameterInfo.TypeAssemblyQualifiedName;}
		}
	}
}
