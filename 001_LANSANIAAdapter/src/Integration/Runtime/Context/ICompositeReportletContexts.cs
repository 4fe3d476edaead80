/*
 * Typed collection of composite reportlet contexts. Because its indexers and GetEnumerator differ
 * from IContexts' only by return type, implementers also write explicit IContexts members for
 * them.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface ICompositeReportletContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ICompositeReportletContext this[int index] { get; }
		ICompositeReportletContext this[string name] { get; }
		new ICompositeReportletContextEnumerator GetEnumerator();
	}

	public interface ICompositeReportletContextEnumerator : IEnumerator
	{
		new ICompositeReportletContext Current { get; }
	}
}
