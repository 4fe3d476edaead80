/*
 * Typed collection of functoid contexts. Because return types alone differ from IContexts'
 * indexers and GetEnumerator, those need explicit implementations too.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IFunctoidContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IFunctoidContext this[int index] { get; }
		IFunctoidContext this[string name] { get; }
		new IFunctoidContextEnumerator GetEnumerator();
	}

	public interface IFunctoidContextEnumerator : IEnumerator
	{
		new IFunctoidContext Current { get; }
	}
}
