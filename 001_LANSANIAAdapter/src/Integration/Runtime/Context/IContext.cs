/*
 * Members every context shares: its name, display name and description, change tracking through
 * HasChanged and the Changes name-value list, appending log entries, and sending notifications.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Logging;

	using System;
	using System.Collections.Specialized;

	public interface IContext
	{
		#region Properties

		string Name { get; }
		string DisplayName { get; }
		string Description { get; }
		bool HasChanged { get; }
		NameValueCollection Changes { get; }

		#endregion

		#region Methods

		/// <summary>
		/// The six overloads combine either a LogEntryType or a leading exception with a message,
		/// plus an optional exception and an optional category dictionary. The exception-first
		/// forms take no entry kind.
		/// </summary>
		void AppendLogEntry(LogEntryType logEntryType, string message);
		void AppendLogEntry(LogEntryType logEntryType, string message, StringDictionary categories);
		void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception);
		void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, StringDictionary categories);
		void AppendLogEntry(Exception exception, string message);
		void AppendLogEntry(Exception exception, string message, StringDictionary categories);
		bool SendNotification(string subject, string body);

		#endregion
	}
}
