/*
 * Method-component context of a functoid, adding only the collaboration context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IFunctoidContext : IMethodComponentContext, IContext
	{
		ICollaborationContext CollaborationContext { get; }
	}
}
