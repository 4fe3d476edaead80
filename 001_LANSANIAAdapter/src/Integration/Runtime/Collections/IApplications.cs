/*
 * Collection of AdapterBase applications, looked up by name or index, with no add or remove. Its
 * typed GetEnumerator and Current hide the untyped ones.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IApplications : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		AdapterBase this[int index] { get; }
		AdapterBase this[string name] { get; }
		new IApplicationEnumerator GetEnumerator();
	}

	public interface IApplicationEnumerator : IEnumerator
	{
		new AdapterBase Current { get; }
	}
}
