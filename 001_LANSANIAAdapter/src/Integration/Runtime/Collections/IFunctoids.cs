/*
 * Collection of FunctoidBase items, addressed by name or index and not mutable here. Typed
 * GetEnumerator and Current hide the untyped ones.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IFunctoids : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		FunctoidBase this[int index] { get; }
		FunctoidBase this[string name] { get; }
		new IFunctoidEnumerator GetEnumerator();
	}

	public interface IFunctoidEnumerator : IEnumerator
	{
		new FunctoidBase Current { get; }
	}
}
