using System;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	/// <summary>
	/// Runtime view of a parameter of an integration method, read through to its info.
	/// </summary>
	public class IntegrationParameterContext : ContextBase, IIntegrationParameterContext
	{
		private IntegrationParameterInfo integrationParameterInfo;

		public IntegrationParameterContext(IntegrationParameterInfo integrationParameterInfo) : base (integrationParameterInfo)
		{
			this.integrationParameterInfo = integrationParameterInfo;
		}

		public bool IsIn
		{
			get{return integrationParameterInfo.IsIn;}
		}

		public bool IsOut
		{
			get{return integrationParameterInfo.IsOut;}
		}

		public bool IsRetval
		{
			get{return integrationParameterInfo.IsRetval;}
		}

		public int Position
		{
			get{return integrationParameterInfo.Position;}
		}

		public Type Type
		{
			get{return integrationParameterInfo.TypeAssemblyQualifiedName == null ? null : Type.GetType(integrationParameterInfo.TypeAssemblyQualifiedName);}
		}

		/// <summary>
		/// The parameter sits in the IntegrationParameterInfos of an IntegrationMethodInfo.
		/// </summary>
		public IIntegrationMethodContext IntegrationMethodContext
		{
			get{return (integrationParameterInfo.GetParent().GetParent() as DocumentBase).Context as IIntegrationMethodContext;}
		}
	}
}
