namespace LANSANIA.Adapter.Integration.Logging
{
	/// <summary>
	/// Enumerates the log entries that match a filter.
	/// </summary>
	public interface ILogEntriesEnumerator
	{
		/// <summary>
		/// The current log entry.
		/// </summary>
		ILoggingEntry Current { get; }

		/// <summary>
		/// Moves to the next log entry.
		/// </summary>
		/// <returns>False when there are no more entries.</returns>
		bool MoveNext();
	}
}
