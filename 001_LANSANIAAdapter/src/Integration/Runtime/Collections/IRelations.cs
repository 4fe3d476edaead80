/*
 * Collection of IRelation objects, the interface rather than a base class, found by name or index.
 * It has a typed enumerator and no mutators.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IRelations : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IRelation this[int index] { get; }
		IRelation this[string name] { get; }
		new IRelationEnumerator GetEnumerator();
	}

	public interface IRelationEnumerator : IEnumerator
	{
		new IRelation Current { get; }
	}
}
