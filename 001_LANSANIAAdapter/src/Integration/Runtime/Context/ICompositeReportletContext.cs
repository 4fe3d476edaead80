/*
 * Method-component context of a composite reportlet, giving the entity that is its environment and
 * the collaboration context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface ICompositeReportletContext : IMethodComponentContext, IContext
	{
		EntityBase CompositeReportletEnvironment { get; }
		ICollaborationContext CollaborationContext { get; }
	}
}
