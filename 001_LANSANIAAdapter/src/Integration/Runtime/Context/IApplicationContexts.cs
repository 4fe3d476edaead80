/*
 * Typed collection of application contexts. Contains and Count match IContexts' signatures, so one
 * member serves both, but the indexers and GetEnumerator differ only in return type and need
 * explicit IContexts versions.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IApplicationContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IApplicationContext this[int index] { get; }
		IApplicationContext this[string name] { get; }
		new IApplicationContextEnumerator GetEnumerator();
	}

	public interface IApplicationContextEnumerator : IEnumerator
	{
		new IApplicationContext Current { get; }
	}
}
