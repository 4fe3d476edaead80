/*
 * Context for persistent components: their journals, queries and services, plus a context
 * collection for each. Entity and association contexts build on it.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IPersistentComponentContext : IContext
	{
		IJournals Journals { get; }
		IQueries Queries { get; }
		IServices Services { get; }
		IJournalContexts JournalContexts { get; }
		IQueryContexts QueryContexts { get; }
		IServiceContexts ServiceContexts { get; }
	}
}
