/*
 * Typed collection of process method contexts. Its indexers and GetEnumerator differ only by
 * return type from both IIntegrationMethodContexts' and IContexts', so each of those needs an
 * explicit implementation.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IProcessIntegrationMethodContexts : IIntegrationMethodContexts, IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IProcessIntegrationMethodContext this[int index] { get; }
		IProcessIntegrationMethodContext this[string name] { get; }
		new IProcessIntegrationMethodContextEnumerator GetEnumerator();
	}
}
