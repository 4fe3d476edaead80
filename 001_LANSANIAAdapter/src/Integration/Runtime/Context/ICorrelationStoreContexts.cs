/*
 * Typed collection of correlation store contexts. Contains and Count can serve IContexts as well,
 * but the typed indexers and GetEnumerator require explicit IContexts counterparts.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface ICorrelationStoreContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ICorrelationStoreContext this[int index] { get; }
		ICorrelationStoreContext this[string name] { get; }
		new ICorrelationStoreContextEnumerator GetEnumerator();
	}

	public interface ICorrelationStoreContextEnumerator : IEnumerator
	{
		new ICorrelationStoreContext Current { get; }
	}
}
