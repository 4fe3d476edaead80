/*
 * Collection of ReportBase items, looked up by name or position, not mutable here, with a typed
 * enumerator over them.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface IReports : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ReportBase this[int index] { get; }
		ReportBase this[string name] { get; }
		new IReportEnumerator GetEnumerator();
	}

	public interface IReportEnumerator : IEnumerator
	{
		new ReportBase Current { get; }
	}
}
