/*
 * Collection of SyncLogBase items, looked up by name or index, with no mutators, and a typed
 * enumerator whose Current is SyncLogBase.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface ISyncLogs : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		SyncLogBase this[int index] { get; }
		SyncLogBase this[string name] { get; }
		new ISyncLogEnumerator GetEnumerator();
	}

	public interface ISyncLogEnumerator : IEnumerator
	{
		new SyncLogBase Current { get; }
	}
}
