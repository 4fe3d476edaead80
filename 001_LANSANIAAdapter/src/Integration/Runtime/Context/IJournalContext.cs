/*
 * Method-component context of a journal, linked to the persistent component context that holds it.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IJournalContext : IMethodComponentContext, IContext
	{
		IPersistentComponentContext PersistentComponentContext { get; }
	}
}
