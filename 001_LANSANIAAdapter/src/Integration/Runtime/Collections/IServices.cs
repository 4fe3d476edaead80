/*
 * Collection of ServiceBase items, found by name or index, with no add or remove, and a typed
 * enumerator returning ServiceBase.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IServices : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ServiceBase this[int index] { get; }
		ServiceBase this[string name] { get; }
		new IServiceEnumerator GetEnumerator();
	}

	public interface IServiceEnumerator : IEnumerator
	{
		new ServiceBase Current { get; }
	}
}
