/*
 * Typed collection of association contexts. Its indexers and GetEnumerator differ from IContexts'
 * only in return type, so an implementer also supplies explicit IContexts members.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using System.Collections;

	public interface IAssociationContexts : IContexts, IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IAssociationContext this[int index] { get; }
		IAssociationContext this[string name] { get; }
		new IAssociationContextEnumerator GetEnumerator();
	}

	public interface IAssociationContextEnumerator : IEnumerator
	{
		new IAssociationContext Current { get; }
	}
}
