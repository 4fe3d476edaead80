/*
 * Persistent-component context of an entity: its reportlets and associations, the context
 * collection for each, and the application context that lists it.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IEntityContext : IPersistentComponentContext, IContext
	{
		IReportlets Reportlets { get; }
		IAssociations Associations { get; }
		IReportletContexts ReportletContexts { get; }
		IAssociationContexts AssociationContexts { get; }
		IApplicationContext ApplicationContext { get; }
	}
}
