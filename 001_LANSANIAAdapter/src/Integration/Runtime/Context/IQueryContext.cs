/*
 * Method-component context of a query, linked to its persistent component context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IQueryContext : IMethodComponentContext, IContext
	{
		IPersistentComponentContext PersistentComponentContext { get; }
	}
}
