namespace LANSANIA.Diagnostics.Logging
{
	public enum ConditionType
	{
		/// <summary>
		/// Undefined is 0, so it is the default value of this enum.
		/// </summary>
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
		UserName
	}
}
