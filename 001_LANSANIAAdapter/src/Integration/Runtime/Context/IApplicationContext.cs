/*
 * Context of one application: its entities and identities, their contexts, and the collaboration
 * context it belongs to.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IApplicationContext : IContext
	{
		IEntities Entities { get; }
		IIdentities Identities { get; }
		IEntityContexts EntityContexts { get; }
		IIdentityContexts IdentityContexts { get; }
		ICollaborationContext CollaborationContext { get; }
	}
}
