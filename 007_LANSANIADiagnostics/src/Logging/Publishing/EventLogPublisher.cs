using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;

using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Logging.Exceptions;
using LANSANIA.Diagnostics.Logging.Publishing;


namespace LANSANIA.Diagnostics.Logging.Publishing
{
    /// <summary>
    /// Instances of this class publish logging entries to the Windows Event log.
    /// </summary>
    public class EventLogPublisher : IPublisher
    {
        private const string separator = " \t";

        private EventLogPublisherConfig configuration;
        private string dispatcherName;
        private string publisherName;
        private bool sourceFilterEnabled;
        private StringCollection sourceFilters;
        private EventLog eventLog;
        
        /// <summary>
        /// Initializes a new instance of this publisher.
        /// </summary>
        public EventLogPublisher()
        {
        }
        
        /// <summary>
        /// The custom configuration information of this publisher.
        /// </summary>
        public object Configuration
        {
            get
            {
                if (configuration != null)
                    return configuration; // Enter configuration object
                else
                    return new EventLogPublisherConfig(); // Default configuration object
            }
            set
            {
                configuration = value as EventLogPublisherConfig;
            }
        }

        /// <summary>
        /// The name of the <see cref="IDispatcher"/> of this publishers.
        /// </summary>
        public string DispatcherName
        {
            get { return dispatcherName; }
            set { dispatcherName = value; }
        }

        /// <summary>
        /// The name of this publisher that has been set in the configuration file.
        /// </summary>
        public string PublisherName
        {
            get { return publisherName; }
            set { publisherName = value; }
        }
        
        /// <summary>
        /// Initializes the output to the Windows Event Log.
        /// </summary>
        /// <remarks>
        /// If the specified source doesn't exist then ths method creates the Windows Event log.
        /// </remarks>
        public void Start()
        {
            // Start does nothing when there is no configuration or the log name is empty; eventLog
            // then stays null, so Publish and Stop return without doing anything.
            if (configuration == null || configuration.EventLogName.Equals(string.Empty))
                return; // No configuration parameter, thus no events are logged.

            // An empty SourceFilter lets every source through. Otherwise only sources named in the
            // semicolon-separated list are published, compared case-sensitively by
            // StringCollection.Contains.
            sourceFilterEnabled = !configuration.SourceFilter.Equals(string.Empty);
            sourceFilters = new StringCollection();
            // Splitting an empty filter still gives one empty element, so the collection is never
            // empty; sourceFilterEnabled is what actually turns filtering off.
            sourceFilters.AddRange(configuration.SourceFilter.Split(';'));

            bool existing = true;

            // Check if Event Log exists and create it if not exists.
            if (!EventLogExists(configuration.EventLogName))
            {
                // Creating the source and log needs rights to write the event log registry, so
                // Start can throw here when the process lacks them.
                CreateEventLog(configuration);
                existing = false;
            }

            // BeginInit and EndInit bracket the property assignments, so Source and Log are
            // applied together instead of one at a time.
            eventLog = new EventLog();
            eventLog.BeginInit();
            eventLog.Source = configuration.EventLogSource;
            // Log is set only if Event Log is created newly or the source is not yet registered.
            if (!existing || !EventLog.SourceExists(configuration.EventLogSource))
                eventLog.Log = configuration.EventLogName;
            eventLog.EndInit();
            // ClearAtStart wipes the whole named log, including entries written by other sources
            // that share it.
            if (configuration.ClearAtStart)
                eventLog.Clear();
        }
       
        /// <summary>
        /// Closes the Event Log output.
        /// </summary>
        public void Stop()
        {
            if (eventLog != null)
                eventLog.Close();
        }

        /// <summary>
        /// Publishes the specified <see cref="DiagnosticsEntry"/>.
        /// </summary>
        /// <param name="diagnosticEntry">The diagnostic entry that has to be published.</param>
        public void Publish(DiagnosticsEntry diagnosticEntry)
        {
            if (eventLog == null)
                return; // Output not started, thus no events are logged.

            // Only LoggingEntry instances are published; any other DiagnosticsEntry is silently
            // dropped.
            if (diagnosticEntry as LoggingEntry != null)
            {
                LoggingEntry entry = diagnosticEntry as LoggingEntry;
                // LevelFilter is used as a bit mask, so an entry is written only when its level
                // shares at least one bit with the filter. A filter of zero blocks every entry.
                if ((entry.LogLevel & configuration.LevelFilter) == 0)
                    return;

                if (sourceFilterEnabled && !sourceFilters.Contains(entry.Source))
                    return;

                AddEntry(entry);
            }
        }

        /// <summary>
        /// Nothing needs to be done to flush the events so an empty method is provided.
        /// </summary>
        public void Flush()
        {
        }

        /// <summary>
        /// Writes the logging entry to the Event Log.
        /// </summary>
        /// <param name="entry">The <see cref="LoggingEntry"/> to write to the Event Log.</param>
        private void AddEntry(LoggingEntry entry)
        {
            // Write data to the Event Log.
            if (entry.ExceptionWrapper != null)
                eventLog.WriteEntry(GetMessage(entry), ConvertTraceType(entry.LogLevel),
                    0, 0, Encoding.Default.GetBytes(entry.ExceptionWrapper.StackTrace));
            else
                eventLog.WriteEntry(GetMessage(entry), ConvertTraceType(entry.LogLevel));
        }

        /// <summary>
        /// Converts the logging entry to a formatted string.
        /// </summary>
        /// <param name="entry">The logging entry to convert.</param>
        /// <returns>A string representation of the logging entry.</returns>
        protected string GetMessage(LoggingEntry entry)
        {
            StringBuilder values = new StringBuilder();

            // Entries without an exception carry only their message text; the category, machine,
            // user and thread details are added only when an exception is present.
            if (entry.ExceptionWrapper == null) // Write message without exception
            {
                values.Append(entry.Message + Environment.NewLine);
            }
            else // Write message with exception
            {
                values.Append(GetExceptionMessage(entry.ExceptionWrapper));
                values.Append(Environment.NewLine +
                    "Category:".PadRight(14) + "\t" +
                    ((entry.Category == null || entry.Category.Equals(string.Empty)) ? "N/A" : entry.Category) + Environment.NewLine);
                values.Append("Machine:".PadRight(14) + "\t" + entry.MachineName + Environment.NewLine);
                values.Append("User:".PadRight(14) + "\t" + entry.UserName + Environment.NewLine + Environment.NewLine);
                values.Append("Application: " + Environment.NewLine);
                values.Append(entry.AppDomainName + Environment.NewLine);
                values.Append("Thread: " + Environment.NewLine);
                // The thread name is used when it is set; otherwise the numeric thread ID stands
                // in for it.
                values.Append(((entry.ThreadName != null) ? entry.ThreadName : entry.ThreadID.ToString()) + Environment.NewLine);
                values.Append("Context: " + Environment.NewLine);
                values.Append(entry.ContextID.ToString() + Environment.NewLine);
            }
            
            return values.ToString();
        }

        /// <summary>
        /// Converts an <see cref="System.Exception"/> to a formatted string.
        /// </summary>
        /// <param name="e">The exception to convert.</param>
        /// <returns>A string representation of the exception.</returns>
        private static string GetExceptionMessage(ExceptionWrapper e)
        {
            // Walks from the outer exception inward and appends each level in turn. When the
            // innermost level is reached, its message is also prepended, so the root cause appears
            // on the first line.
            string errmessage;
            ExceptionWrapper ex = e;
            errmessage = "Exception Stack:" + Environment.NewLine;

            while (ex != null)
            {
                errmessage = errmessage +
                    ex.Message + " (" + ex.ExceptionType + ")" + Environment.NewLine +
                    "Source: " + ex.Source + Environment.NewLine +
                    "StackTrace: " + Environment.NewLine + ex.StackTrace;
                if (ex.InnerExceptionWrapper == null)
                    errmessage = ex.Message + Environment.NewLine + errmessage;
                ex = ex.InnerExceptionWrapper;
            }

            return errmessage;
        }

        /// <summary>
        /// Converts the log level to its corresponding <see cref="EventLogEntryType"/>.
        /// </summary>
        /// <param name="level">The log level to convert.</param>
        /// <returns>The corresponding <see cref="EventLogEntryType"/> value.</returns>
        private EventLogEntryType ConvertTraceType(LogLevel level)
        {
            // The switch compares the level as a single value, so a combination of flags, or any
            // level other than these three, is reported as Information.
            switch (level)
            {
                case LogLevel.Error:
                    return EventLogEntryType.Error;
                case LogLevel.Information:
                    return EventLogEntryType.Information;
                case LogLevel.Warning:
                    return EventLogEntryType.Warning;
                default:
                    return EventLogEntryType.Information;
            }

        }

        /// <summary>
        /// Creates a new Event Log that reads entities from the specified log using the specified source.
        /// </summary>
        /// <param name="logName">The name of the log the event source should read entries from.</param>
        /// <param name="source">The source associated with the log.</param>
        /// <remarks>
        /// All EventLog instances using this source must read entries from the log passed to this method.
        /// Only one log can be specified.
        /// </remarks>
        public static void CreateEventLog(string logName, string source)
        {
            // Builds a temporary configuration that carries only the name and source, so that it
            // can reuse the private creation logic.
            EventLogPublisherConfig config = new EventLogPublisherConfig();
            config.EventLogName = logName;
            config.EventLogSource = source;

            CreateEventLog(config);
        }

        /// <summary>
        /// Verifies that the specified Event Log exists.
        /// </summary>
        /// <param name="logName">The name of the log the event source should read entries from.</param>
        /// <returns>True if the Event Log exists and false if not.</returns>
        public static bool EventLogExists(string logName)
        {
            return EventLog.Exists(logName);
        }

        /// <summary>
        /// Deletes the specified Event Log.
        /// </summary>
        /// <param name="logName">The name of the log to delete.</param>
        public static void DeleteEventLog(string logName)
        {
            // No source is set here, so the private overload checks SourceExists with the
            // configuration's default source value.
            EventLogPublisherConfig config = new EventLogPublisherConfig();
            config.EventLogName = logName;

            DeleteEventLog(config);
        }

        /// <summary>
        /// Deletes the specified Event Log.
        /// </summary>
        /// <param name="logName">The name of the log to delete.</param>
        /// <param name="source">The source associated with the log.</param>
        public static void DeleteEventLog(string logName, string source)
        {
            EventLogPublisherConfig config = new EventLogPublisherConfig();
            config.EventLogName = logName;
            config.EventLogSource = source;

            DeleteEventLog(config);
        }


        /// <summary>
        /// Create new Event Log.
        /// </summary>
        /// <param name="configuration"></param>
        private static void CreateEventLog(EventLogPublisherConfig configuration)
        {
            // This instance is never used or closed. Only the source registration below actually
            // creates the log.
            EventLog eventLog = new EventLog(configuration.EventLogName);

            // Check if Event Source exists and create it if not exists.
            if (!EventLog.SourceExists(configuration.EventLogSource))
                EventLog.CreateEventSource(configuration.EventLogSource, configuration.EventLogName);
        }

        /// <summary>
        /// Delete Event Log and Source if exist.
        /// </summary>
        /// <param name="configuration"></param>
        private static void DeleteEventLog(EventLogPublisherConfig configuration)
        {
            // Existance of Source should imply existance of Event Log, but
            // handle it in all cases.
            if (EventLog.SourceExists(configuration.EventLogSource))
                EventLog.DeleteEventSource(configuration.EventLogSource);
            // The source is removed before the log, and each step is checked separately, so either
            // one can be missing without an exception.
            if (EventLog.Exists(configuration.EventLogName))
                EventLog.Delete(configuration.EventLogName);
        }
    }
}
