/*
 * Typed collection of process contexts. Its indexers and GetEnumerator differ from IContexts' only
 * in return type, so explicit IContexts implementations are needed.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IProcessContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IProcessContext this[int index] { get; }
		IProcessContext this[string name] { get; }
		new IProcessContextEnumerator GetEnumerator();
	}

	public interface IProcessContextEnumerator : IEnumerator
	{
		new IProcessContext Current { get; }
	}
}
