/*
 * Collection of SyncLogStoreBase items by name or position, not mutable through this contract.
 * Typed GetEnumerator and Current hide IEnumerable's and IEnumerator's.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface ISyncLogStores : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		SyncLogStoreBase this[int index] { get; }
		SyncLogStoreBase this[string name] { get; }
		new ISyncLogStoreEnumerator GetEnumerator();
	}

	public interface ISyncLogStoreEnumerator : IEnumerator
	{
		new SyncLogStoreBase Current { get; }
	}
}
