/*
 * Typed collection of journal contexts. Its indexers and GetEnumerator differ from IContexts' only
 * by return type, so those are implemented explicitly as well.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IJournalContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IJournalContext this[int index] { get; }
		IJournalContext this[string name] { get; }
		new IJournalContextEnumerator GetEnumerator();
	}

	public interface IJournalContextEnumerator : IEnumerator
	{
		new IJournalContext Current { get; }
	}
}
