/*
 * Collection of ScheduleBase items by name or index, offering no mutators. Its enumerator's
 * Current is typed, hiding the object-typed one from IEnumerator.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Collections
{
	using System.Collections;

	public interface ISchedules : IEnumerable
	{
		bool Contains(string name);
		int Count { get; }
		ScheduleBase this[int index] { get; }
		ScheduleBase this[string name] { get; }
		new IScheduleEnumerator GetEnumerator();
	}

	public interface IScheduleEnumerator : IEnumerator
	{
		new ScheduleBase Current { get; }
	}
}
