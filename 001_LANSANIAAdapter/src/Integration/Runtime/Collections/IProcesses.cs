/*
 * Collection of ProcessBase items, looked up by name or index, not mutable here. Its typed
 * GetEnumerator and Current hide the untyped ones.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IProcesses : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ProcessBase this[int index] { get; }
		ProcessBase this[string name] { get; }
		new IProcessEnumerator GetEnumerator();
	}

	public interface IProcessEnumerator : IEnumerator
	{
		new ProcessBase Current { get; }
	}
}
