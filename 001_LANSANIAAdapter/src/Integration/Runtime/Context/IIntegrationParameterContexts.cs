/*
 * Typed collection of parameter contexts, reachable by name or by index. The indexers and
 * GetEnumerator hide IContexts' ones by return type only, so implementers also provide explicit
 * IContexts members.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IIntegrationParameterContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IIntegrationParameterContext this[int index] { get; }
		IIntegrationParameterContext this[string name] { get; }
		new IIntegrationParameterContextEnumerator GetEnumerator();
	}

	public interface IIntegrationParameterContextEnumerator : IEnumerator
	{
		new IIntegrationParameterContext Current { get; }
	}
}
