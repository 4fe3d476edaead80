/*
 * Collection of JournalBase items by name or index, with no add or remove, and a typed enumerator
 * hiding IEnumerator's Current.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IJournals : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		JournalBase this[int index] { get; }
		JournalBase this[string name] { get; }
		new IJournalEnumerator GetEnumerator();
	}

	public interface IJournalEnumerator : IEnumerator
	{
		new JournalBase Current { get; }
	}
}
