/*
 * Collection of EntityBase items, looked up by name or index, with no add or remove, and a typed
 * enumerator over them.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IEntities : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		EntityBase this[int index] { get; }
		EntityBase this[string name] { get; }
		new IEntityEnumerator GetEnumerator();
	}

	public interface IEntityEnumerator : IEnumerator
	{
		new EntityBase Current { get; }
	}
}
