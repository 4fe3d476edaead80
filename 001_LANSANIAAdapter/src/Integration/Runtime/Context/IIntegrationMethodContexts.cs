/*
 * Typed collection of integration method contexts, also the base of the process method collection.
 * Its indexers and GetEnumerator differ from IContexts' only in return type and need explicit
 * IContexts implementations.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IIntegrationMethodContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IIntegrationMethodContext this[int index] { get; }
		IIntegrationMethodContext this[string name] { get; }
		new IIntegrationMethodContextEnumerator GetEnumerator();
	}

	public interface IIntegrationMethodContextEnumerator : IEnumerator
	{
		new IIntegrationMethodContext Current { get; }
	}
}
