/*
 * Typed collection of entity contexts. Its indexers and GetEnumerator differ from IContexts' only
 * in return type, so implementers add explicit IContexts members.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IEntityContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IEntityContext this[int index] { get; }
		IEntityContext this[string name] { get; }
		new IEntityContextEnumerator GetEnumerator();
	}

	public interface IEntityContextEnumerator : IEnumerator
	{
		new IEntityContext Current { get; }
	}
}
