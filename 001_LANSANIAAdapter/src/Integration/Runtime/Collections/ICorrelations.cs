/*
 * Collection of CorrelationBase items, found by name or position, offering no mutators. The new
 * GetEnumerator and Current give typed iteration.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface ICorrelations : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		CorrelationBase this[int index] { get; }
		CorrelationBase this[string name] { get; }
		new ICorrelationEnumerator GetEnumerator();
	}

	public interface ICorrelationEnumerator : IEnumerator
	{
		new CorrelationBase Current { get; }
	}
}
