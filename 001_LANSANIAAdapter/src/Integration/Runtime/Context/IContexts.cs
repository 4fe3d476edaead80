/*
 * Base collection of contexts by name or index; every typed context collection derives from it.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IContexts : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IContext this[int index] { get; }
		IContext this[string name] { get; }
		new IContextEnumerator GetEnumerator();
	}

	public interface IContextEnumerator : IEnumerator
	{
		new IContext Current { get; }
	}
}
