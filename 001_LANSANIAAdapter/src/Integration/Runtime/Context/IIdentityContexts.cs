/*
 * Typed collection of identity contexts. Its indexers and GetEnumerator hide IContexts' by return
 * type only, so explicit IContexts versions are required.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IIdentityContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IIdentityContext this[int index] { get; }
		IIdentityContext this[string name] { get; }
		new IIdentityContextEnumerator GetEnumerator();
	}

	public interface IIdentityContextEnumerator : IEnumerator
	{
		new IIdentityContext Current { get; }
	}
}
