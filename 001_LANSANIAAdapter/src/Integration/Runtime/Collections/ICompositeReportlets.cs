/*
 * Collection of CompositeReportletBase items, addressed by name or index and not mutable through
 * this contract. It has a typed enumerator whose Current hides IEnumerator's object.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface ICompositeReportlets : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		CompositeReportletBase this[int index] { get; }
		CompositeReportletBase this[string name] { get; }
		new ICompositeReportletEnumerator GetEnumerator();
	}

	public interface ICompositeReportletEnumerator : IEnumerator
	{
		new CompositeReportletBase Current { get; }
	}
}
