/*
 * Context of a correlation store, adding only the collaboration context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	public interface ICorrelationStoreContext : IContext
	{
		ICollaborationContext CollaborationContext { get; }
	}
}
