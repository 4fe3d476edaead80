/*
 * Typed collection of query contexts. Its indexers and GetEnumerator differ from IContexts' only
 * in return type, so implementers add explicit IContexts members.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IQueryContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IQueryContext this[int index] { get; }
		IQueryContext this[string name] { get; }
		new IQueryContextEnumerator GetEnumerator();
	}

	public interface IQueryContextEnumerator : IEnumerator
	{
		new IQueryContext Current { get; }
	}
}
