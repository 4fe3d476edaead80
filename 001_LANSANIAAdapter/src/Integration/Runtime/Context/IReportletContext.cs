/*
 * Method-component context of a reportlet, tied to an entity context. A typed enumerator is
 * declared alongside it, with no matching collection interface here.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;

	using System.Collections;

	public interface IReportletContext : IMethodComponentContext, IContext
	{
		IEntityContext EntityContext { get; }
	}

	public interface IReportletContextEnumerator : IEnumerator
	{
		new IReportletContext Current { get; }
	}
}
