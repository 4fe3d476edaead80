/*
 * Collection of QueryBase items by name or position, with no mutators, and a typed enumerator
 * whose Current is QueryBase.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IQueries : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		QueryBase this[int index] { get; }
		QueryBase this[string name] { get; }
		new IQueryEnumerator GetEnumerator();
	}

	public interface IQueryEnumerator : IEnumerator
	{
		new QueryBase Current { get; }
	}
}
