/*
 * Typed collection of report contexts. Because only return types differ from IContexts' indexers
 * and GetEnumerator, those need explicit implementations.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IReportContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IReportContext this[int index] { get; }
		IReportContext this[string name] { get; }
		new IReportContextEnumerator GetEnumerator();
	}

	public interface IReportContextEnumerator : IEnumerator
	{
		new IReportContext Current { get; }
	}
}
