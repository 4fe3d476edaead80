/*
 * Collection of AssociationBase items, found by name or position, with no mutators. The new
 * GetEnumerator and Current give typed iteration.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IAssociations : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		AssociationBase this[int index] { get; }
		AssociationBase this[string name] { get; }
		new IAssociationEnumerator GetEnumerator();
	}

	public interface IAssociationEnumerator : IEnumerator
	{
		new AssociationBase Current { get; }
	}
}
