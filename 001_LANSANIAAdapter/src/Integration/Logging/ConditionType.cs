/*
 * Fields a log filter can test. EQProcessId and ProcessRunId share ProcessId's value, so they
 * cannot be told apart at run time.
 */
namespace LANSANIA.Adapter.Integration.Logging
{
	public enum ConditionType
	{
		Undefined,
		Attributes,
		Category,
		CreationDate,
		ErrorMessage,
		ErrorStackTrace,
		LogEntryType,
		MachineName,
		Message,
		ProcessId,
		EQProcessId = ProcessId,
		ProcessRunId = ProcessId,
		UserName
	}
}
