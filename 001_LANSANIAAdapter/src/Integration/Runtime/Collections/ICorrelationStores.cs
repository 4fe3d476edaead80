/*
 * Collection of CorrelationStoreBase items, reachable by name or index, with no add or remove. It
 * has a typed enumerator whose Current hides IEnumerator's object Current.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface ICorrelationStores : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		CorrelationStoreBase this[int index] { get; }
		CorrelationStoreBase this[string name] { get; }
		new ICorrelationStoreEnumerator GetEnumerator();
	}

	public interface ICorrelationStoreEnumerator : IEnumerator
	{
		new CorrelationStoreBase Current { get; }
	}
}
