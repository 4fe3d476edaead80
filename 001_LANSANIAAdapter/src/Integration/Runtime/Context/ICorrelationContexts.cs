/*
 * Typed collection of correlation contexts. Its indexers and GetEnumerator return narrower types
 * than IContexts', so the IContexts versions need explicit implementations.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface ICorrelationContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ICorrelationContext this[int index] { get; }
		ICorrelationContext this[string name] { get; }
		new ICorrelationContextEnumerator GetEnumerator();
	}

	public interface ICorrelationContextEnumerator : IEnumerator
	{
		new ICorrelationContext Current { get; }
	}
}
