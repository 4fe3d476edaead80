/*
 * Gives runtime access to one functoid's settings: its assembly path, its integration-method
 * contexts, and the collaboration context found by walking up the info tree.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class FunctoidContext : ContextBase, IFunctoidContext
	{
		private FunctoidInfo functoidInfo;

		public FunctoidContext(FunctoidInfo functoidInfo) : base(functoidInfo)
		{
			this.functoidInfo = functoidInfo;
		}

		public string AssemblyPath
		{
			get
			{
				return functoidInfo.AssemblyPath;
			}
		}

		public IIntegrationMethodContexts IntegrationMethodContexts
		{
			get
			{
				return functoidInfo.IntegrationMethodInfos.ContextCollection as IIntegrationMethodContexts;
			}
		}

		public ICollaborationContext CollaborationContext
		{
			get
			{
				// Climbs two parents from the functoid info and expects a CollaborationInfo there.
				// Any other grandparent makes the as-cast null, and reading Context then throws.
				return (functoidInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext;
			}
		}
	}
}
