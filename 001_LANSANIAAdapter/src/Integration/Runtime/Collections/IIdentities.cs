/*
 * Collection of IdentityBase items, found by name or position, offering no mutators. Its
 * enumerator's Current is typed as IdentityBase.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IIdentities : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		IdentityBase this[int index] { get; }
		IdentityBase this[string name] { get; }
		new IIdentityEnumerator GetEnumerator();
	}

	public interface IIdentityEnumerator : IEnumerator
	{
		new IdentityBase Current { get; }
	}
}
