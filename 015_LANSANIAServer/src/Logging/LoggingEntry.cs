/*
 * Adapts a diagnostics logging entry to the ILoggingEntry interface by forwarding every property
 * read to the entry held since construction. Most values pass through unchanged. The level is
 * mapped by enum name, the creation time is shifted to local time unless it is DateTime.MinValue,
 * and error details come from the entry's exception wrapper, or are empty when there is none.
 */
using System;
using System.Collections.Specialized;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Logging;


namespace LANSANIA.Server.Logging
{
	/// <summary>
	/// Wraps a LANSANIA.Diagnostics.Logging.LoggingEntry object in an ILoggingEntry.
	/// </summary>
	public class LoggingEntry : ILoggingEntry
	{
		/// <summary>
		/// Assigned once in the constructor and never null afterwards, so the getters dereference
		/// it without checks.
		/// </summary>
		LANSANIA.Diagnostics.Logging.LoggingEntry diagnosticsEntry;

		public LoggingEntry(LANSANIA.Diagnostics.Logging.LoggingEntry diagnosticsEntry)
		{
			if(diagnosticsEntry == null)
			{
				throw new ArgumentNullException("diagnosticsEntry");
			}

			this.diagnosticsEntry = diagnosticsEntry;
		}

		#region ILoggingEntry Members

		public LogEntryType LogEntryType
		{
			get
			{
				LANSANIA.Diagnostics.Logging.LogLevel diagnosticsEntryType = diagnosticsEntry.LogLevel;
				return ConvertLogEntryType(diagnosticsEntryType);
			}
		}

		public StringDictionary Attributes
		{
			get
			{
				return diagnosticsEntry.Attributes;
			}
		}

		public string ProcessId
		{
			get
			{
				return diagnosticsEntry.ProcessId;
			}
		}

		public string Category
		{
			get
			{
				return diagnosticsEntry.Category;
			}
		}

		public DateTime CreationDate
		{
			get
			{
				// MinValue is returned as is, so an unset date still compares equal to
				// DateTime.MinValue for callers.
				DateTime created = diagnosticsEntry.Created;

				// Check if it is the min date.
				if(created != DateTime.MinValue)
				{
					// Convert to the local time.
					return created.ToLocalTime();
				}
				else
				{
					return created;
				}
			}
		}

		public string ErrorMessage
		{
			get
			{
				// With no exception wrapper, both error properties return an empty string rather
				// than null.
				if(diagnosticsEntry.ExceptionWrapper == null)
				{
					return string.Empty;
				}
				else
				{
					return diagnosticsEntry.ExceptionWrapper.Message;
				}
			}
		}

		public string ErrorStackTrace
		{
			get
			{
				if(diagnosticsEntry.ExceptionWrapper == null)
				{
					return string.Empty;
				}
				else
				{
					return diagnosticsEntry.ExceptionWrapper.StackTrace;
				}
			}
		}

		public string MachineName
		{
			get
			{
				return diagnosticsEntry.MachineName;
			}
		}

		public string Message
		{
			get
			{
				return diagnosticsEntry.Message;
			}
		}

		public string UserName
		{
			get
			{
				return diagnosticsEntry.UserName;
			}
		}

		#endregion

		private LogEntryType ConvertLogEntryType(LANSANIA.Diagnostics.Logging.LogLevel diagnosticsEntryType)
		{
			// Maps by member name, so a level named Error becomes LogEntryType.Error. Enum.Parse
			// throws ArgumentException if LogEntryType lacks that name.
			return (LogEntryType)Enum.Parse(typeof(LogEntryType), diagnosticsEntryType.ToString());
		}
	}
}
