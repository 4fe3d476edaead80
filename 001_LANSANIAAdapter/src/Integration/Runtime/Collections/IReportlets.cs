/*
 * Collection of ReportletBase items by name or index, with no add or remove. Its typed
 * GetEnumerator and Current hide IEnumerable's and IEnumerator's.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IReportlets : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ReportletBase this[int index] { get; }
		ReportletBase this[string name] { get; }
		new IReportletEnumerator GetEnumerator();
	}

	public interface IReportletEnumerator : IEnumerator
	{
		new ReportletBase Current { get; }
	}
}
