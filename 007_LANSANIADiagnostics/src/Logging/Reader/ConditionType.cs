namespace LANSANIA.Diagnostics.Logging.Reader
{
    /// <summary>
    /// Selects which LoggingEntry field a FilterCondition tests. Attributes and CreationDate take
    /// two values, and every other kind takes one. ErrorMessage and ErrorStackTrace never match
    /// entries without an exception.
    /// </summary>
    public enum ConditionType
    {
        /// <summary>
        /// Key, Value
        /// </summary>
        Attributes,
        /// <summary>
        /// Category
        /// </summary>
        Category,
        /// <summary>
        /// Message
        /// </summary>
        ErrorMessage,
        /// <summary>
        /// StackTrace
        /// </summary>
        ErrorStackTrace,
        /// <summary>
        /// LogLevel
        /// </summary>
        LogEntryType,
        /// <summary>
        /// Created
        /// </summary>
        CreationDate, 
        /// <summary>
        /// ProcessId
        /// </summary>
        ProcessId,
        /// <summary>
        /// MachineName
        /// </summary>
        MachineName,
        /// <summary>
        /// Message
        /// </summary>
        Message,
        /// <summary>
        /// Username
        /// </summary>
        UserName
    }
}
