/*
 * Report context: adds, fetches and deletes composite reportlets by name, and exposes the report's
 * environment entity and the collaboration context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IReportContext : IMethodComponentContext, IContext
	{
		/// <summary>
		/// A new composite reportlet names its environment by application and entity names, and its
		/// implementation by component and assembly names.
		/// </summary>
		CompositeReportletBase AddCompositeReportlet(string name, string displayName, string description, string environmentApplicationName,
			string environmentEntityName, string componentName, string assemblyName);
		CompositeReportletBase GetCompositeReportlet(string name);
		/// <summary>
		/// Delete returns an ICompositeReportlets collection, not the single removed item.
		/// </summary>
		ICompositeReportlets DeleteCompositeReportlet(string name);
		EntityBase ReportEnvironment { get; }
		ICollaborationContext CollaborationContext { get; }
	}
}
