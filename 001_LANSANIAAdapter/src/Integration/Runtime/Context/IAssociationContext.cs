/*
 * Persistent-component context for an association, linked to an entity context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IAssociationContext : IPersistentComponentContext, IContext
	{
		IEntityContext EntityContext { get; }
	}
}
