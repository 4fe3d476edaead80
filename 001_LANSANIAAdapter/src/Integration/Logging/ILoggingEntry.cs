/*
 * Read-only view of one log record: category, entry kind, machine, user, creation time, message,
 * process id, error text, stack trace and extra string attributes. Each property has a
 * ConditionType member of the same name.
 */
namespace LANSANIA.Adapter.Integration.Logging
{
	using System;
	using System.Collections.Specialized;

	public interface ILoggingEntry
	{
		string Category { get; }
		LogEntryType LogEntryType { get; }
		string MachineName { get; }
		string ErrorMessage { get; }
		string ErrorStackTrace { get; }
		string UserName { get; }
		DateTime CreationDate { get; }
		string Message { get; }
		string ProcessId { get; }
		StringDictionary Attributes { get; }
	}
}
