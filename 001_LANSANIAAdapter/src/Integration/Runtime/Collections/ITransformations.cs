/*
 * Collection of TransformationBase items by name or index, with no add or remove. Its typed
 * GetEnumerator and Current hide the untyped members of IEnumerable and IEnumerator.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface ITransformations : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		TransformationBase this[int index] { get; }
		TransformationBase this[string name] { get; }
		new ITransformationEnumerator GetEnumerator();
	}

	public interface ITransformationEnumerator : IEnumerator
	{
		new TransformationBase Current { get; }
	}
}
