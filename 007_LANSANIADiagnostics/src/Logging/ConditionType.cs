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
		UserName,
		/// <summary>
		/// Names 013 uses for the level-mask and the from/to date conditions.
		/// </summary>
		LevelIn = LogEntryType,
		DateBetween = CreationDate
	}
}
