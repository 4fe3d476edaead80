using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.CorePublishing
{
	/// <summary>
	/// Configuration for a <see cref="LogFilePublisher"/>.
	/// </summary>
	[Serializable]
	public class LogFilePublisherConfig : ConfigurationBase
	{
		private string url;
		private long maxFileSize;
		private int maxFiles;
		private int flushEntries;
		private LANSANIA.Diagnostics.Logging.LogLevel levelFilter = LANSANIA.Diagnostics.Logging.LogLevel.All;
		private string sourceFilter = String.Empty;

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		public LogFilePublisherConfig()
		{
			// A relative Url is resolved against the folder of the executing assembly, not the
			// current directory.
			url = ".\\Log\\CoreLog.txt";
			// A file is rolled over once it is larger than this many bytes, checked before each
			// write; 5242880 equals 5 × 1024 × 1024.
			maxFileSize = 5242880; // 5242880B = 5MB
			// MaxFiles counts the archived copies, numbered 1 to MaxFiles, that are kept next to
			// the current file.
			maxFiles = 7;
			// AddEntry compares its counter before incrementing it, so a value of 1 flushes after
			// every second entry.
			flushEntries = 1;
		}

		/// <summary>
		/// The URL of the log file.
		/// </summary>
		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// The maximum size of the log file in bytes.
		/// </summary>
		public long MaxFileSize
		{
			get { return maxFileSize; }
			set { maxFileSize = value; }
		}

		/// <summary>
		/// The total number of files (current file + n).
		/// </summary>
		public int MaxFiles
		{
			get { return maxFiles; }
			set { maxFiles = value; }
		}

		/// <summary>
		/// The number of entries that should occur, before the entries are flushed to the log file.
		/// </summary>
		public int FlushAfterEntries
		{
			get { return flushEntries; }
			set { flushEntries = value; }
		}

		/// <summary>
		/// Only logging entries with one of these levels are written (other entries always are).
		/// </summary>
		public LANSANIA.Diagnostics.Logging.LogLevel LevelFilter
		{
			get { return levelFilter; }
			set { levelFilter = value; }
		}

		/// <summary>
		/// When not empty, only logging entries of these sources (separated by ';') are written.
		/// </summary>
		public string SourceFilter
		{
			get { return sourceFilter; }
			set { sourceFilter = value; }
		}
	}

	/// <summary>
	/// A log file publisher for writing logging entries to a log file.
	/// </summary>
	public class LogFilePublisher : IBaseInformationPublisher, IPublisher
	{
		private const string separator = " \t";

		private int entryNumber;
		private StreamWriter streamWriter;
		private FileStream fileStream;
		private int flushCount;

        private LogFilePublisherConfig configuration;
        private string dispatcherName;
        private string publisherName;
        private string fileName;
		
		/// <summary>
		/// Initializes a new instance of this publisher.
		/// </summary>
		public LogFilePublisher()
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
					return new LogFilePublisherConfig(); // Default configuration object
			}
			set
			{
				configuration = value as LogFilePublisherConfig;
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
		/// Initializes the output to the Logging output stream.
		/// </summary>
		public void Start()
		{
			// Without a configuration or with an empty Url, no stream is opened and every publish
			// method returns early.
			if (configuration == null || configuration.Url.Length == 0) // Error check
				return; // No configuration parameter or empty url parameter, thus no events are logged
			
			// Build file path for log directory
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			if (Path.IsPathRooted(configuration.Url))
			{
				fileName = configuration.Url;
			}
			else
			{
			    fileName = Path.Combine(
					Path.GetDirectoryName(executingAssembly.Location),
					configuration.Url);
			}
			
			// Create the log directory if it doesn't exist
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));

			// Create a streamWriter with UTF8 codepage
			fileStream = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.Read);
			// FileShare.Read lets readers view the file while it is being written, but no other
			// writer can open it.
			streamWriter = new StreamWriter(fileStream, Encoding.UTF8);
			
			// Perfom possible overflow for first write
			FileRollover();
			
			// Write a header describing the file layout
			AddHeader();
			return;
		}

		/// <summary>
		/// Closes the Logging output stream.
		/// </summary>
		public void Stop()
		{
			if (streamWriter != null) // Close Logging output stream 
			{
				streamWriter.Flush();
				streamWriter.Close();
			}
		}

		/// <summary>
		/// Publishes the specified <see cref="DiagnosticsEntry"/>.
		/// </summary>
		/// <param name="diagnosticEntry">The diagnostic entry that has to be published.</param>
        public void Publish(DiagnosticsEntry diagnosticEntry)
		{
			if (diagnosticEntry != null)
			{
				// A rollover closes and reopens the file, so the column header is written again at
				// the top of the new file.
				if (FileRollover()) // check and perform file rollover
					AddHeader();
				AddEntry(diagnosticEntry);
			}
			return;
		}

		/// <summary>
		/// Flush the stream, thus writing the text to the file.
		/// </summary>
		public void Flush()
		{
			if (streamWriter != null)
				streamWriter.Flush();
		}

		/// <summary>
		/// Writes an interpretation information of the log file to the log file.
		/// </summary>
		private void AddHeader()
		{
			if (streamWriter == null) return;

			// Write Header
			streamWriter.WriteLine();
			streamWriter.WriteLine();
			StringBuilder values = new StringBuilder();
			values.Append("ID".PadRight(10));
			values.Append(separator);
			values.Append("Dispatch TimeStamp".PadRight(20));
			values.Append(separator);
			values.Append("Source or Message".PadRight(30));
			values.Append(separator);
			values.Append("Publisher".PadRight(30));
			values.Append(separator);
			values.Append("Date".PadRight(12));
			values.Append(separator);
			values.Append("Time".PadRight(12));
			values.Append(separator);
			values.Append("Init TimeStamp".PadRight(20));
			values.Append(separator);
			values.Append("DiagnosticsEntry.ToString()".PadRight(200));
			values.Append(separator);
			streamWriter.WriteLine(values.ToString());
			((IBaseInformationPublisher)this).Publish("#PRIDALIN Core Logger started @" + DateTime.UtcNow.ToString());
			streamWriter.Flush();
		}

		/// <summary>
		/// Converts the specified <see cref="DiagnosticsEntry"/> to a formatted string, and writes to the log file.
		/// </summary>
		/// <param name="diagnosticEntry">The diagnostic entry to write.</param>
		private void AddEntry(DiagnosticsEntry diagnosticEntry)
		{
			// Error check
			if (streamWriter == null) return;

			// Level and source filter of logging entries
			LANSANIA.Diagnostics.Logging.LoggingEntry logEntry = diagnosticEntry as LANSANIA.Diagnostics.Logging.LoggingEntry;
			if (logEntry != null && ((logEntry.LogLevel & configuration.LevelFilter) == 0 ||
				(configuration.SourceFilter.Length > 0 && Array.IndexOf(configuration.SourceFilter.Split(';'), logEntry.Source) < 0)))
				return;

			// Write data to log file
			StringBuilder values = new StringBuilder();
			// The ID column is exactly 10 characters; Substring cuts longer numbers so the columns
			// stay aligned.
			values.Append((entryNumber++).ToString().PadRight(10).Substring(0,10));
			values.Append(separator);
			values.Append(diagnosticEntry.DispatcherTime.Ticks.ToString().PadRight(20));
			values.Append(separator);
			// Source and publisher name are fixed to 30 characters, so longer values are cut off.
			// A null Source or publisherName throws here.
			values.Append(diagnosticEntry.Source.PadRight(30).Substring(0,30));
			values.Append(separator);
			values.Append(publisherName.PadRight(30).Substring(0,30));
			values.Append(separator);
			values.Append(diagnosticEntry.DateTime.ToShortDateString().PadRight(12));
			values.Append(separator);
			values.Append(diagnosticEntry.DateTime.ToLongTimeString().PadRight(12));
			values.Append(separator);
			values.Append(diagnosticEntry.DateTime.Ticks.ToString().PadRight(20));
			values.Append(separator);
			values.Append(diagnosticEntry.ToString().PadRight(200));
			values.Append(separator);
			streamWriter.WriteLine(values.ToString());

			// Flush Buffer to Log
			if ((flushCount++).Equals(configuration.FlushAfterEntries))
			{
				flushCount = 0;
				streamWriter.Flush();
			}
		}

		/// <summary>
		/// Checks whether the log file is overflowing its capacity and perform possible overflow.
		/// </summary>
		/// <returns>True if an overflow was performed, false if not.</returns>
		protected bool FileRollover()
		{
			// Check file size and perform rename if necessary
			if (File.Exists(fileName))
			{
				FileInfo currentFileInfo = new FileInfo(fileName);

				// Only a size strictly greater than MaxFileSize triggers a rollover, and the check
				// runs before the write, so a file can grow past the limit by one entry.
				if (currentFileInfo.Length > configuration.MaxFileSize)
				{
					// Close current file
					if (streamWriter != null)
					{
						streamWriter.Flush();
						streamWriter.Close();
					}
					// The writer is cleared before the renames, so File.Move is not blocked by
					// this process holding the current file open.
					streamWriter = null;
					fileStream = null;

					// Build rollover filename
					string directory = currentFileInfo.DirectoryName;
					string filename = Path.GetFileNameWithoutExtension(fileName);
					string extension = Path.GetExtension(fileName);
					currentFileInfo = null;

					// Perform file renames
					for (int i = configuration.MaxFiles; i>0; i--)
						RenameFile(directory, filename, extension, i);

					// Reopen file
					fileStream = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
					streamWriter = new StreamWriter(fileStream, Encoding.UTF8);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Performs a rollover step, thus the existing "file.log" is renamed to "file1.log", the "file1.log" to
		/// "file2.log" and so on up to the limit of log files (configured by MaxFiles).
		/// The file numbered MaxFiles is deleted.
		/// </summary>
		/// <param name="directory">The log directory.</param>
		/// <param name="filename">The name of the log file.</param>
		/// <param name="extension">The extension of the log file.</param>
		/// <param name="number">The number of the log file.</param>
		protected void RenameFile(string directory, string filename, string extension, int number)
		{
			// Build file path
			string newName = Path.Combine(directory, filename + number.ToString() + extension);

			// Delete the last file
			if (File.Exists(newName) && number.Equals(configuration.MaxFiles))
			{
				File.Delete(newName);
			}

			// Build path of the preceding file
			string oldName = Path.Combine(directory, filename + ((number>1) ? (--number).ToString() : String.Empty) + extension);

			// Rename only existing files
			if(File.Exists(oldName))
			{
				// Rename file
				File.Move(oldName, newName);
			}
		}
		
		/// <summary>
		/// Publishes an exception to the output medium.
		/// </summary>
		/// <param name="exception">The exception that occured.</param>
        /// <param name="message">The occurence message.</param>
        void IBaseInformationPublisher.Publish(Exception exception, string message)
		{
			// Rollover runs first because it may replace the writer; the null check comes
			// afterwards for when Start never opened a file.
			if (FileRollover()) // Check and perform file rollover
				AddHeader();

			// Error check
			if (streamWriter == null) return;

			// Write data to log file
			StringBuilder values = new StringBuilder();
			values.Append((entryNumber++).ToString().PadRight(10));
			values.Append(separator);
			values.Append(DateTime.UtcNow.Ticks.ToString().PadRight(20));
			values.Append(separator);
			values.Append(message);
			values.Append(Environment.NewLine);
			values.Append(GetExceptionMessage(exception));
			values.Append(separator);
			streamWriter.WriteLine(values.ToString());
			// Exception reports are flushed at once, regardless of FlushAfterEntries, so they
			// survive a crash that follows.
			streamWriter.Flush(); // To be sure flush buffer to log file on an exception occurance
		}

		/// <summary>
		/// Publishes an exception to the output medium.
		/// </summary>
		/// <param name="exception">The exception that occured.</param>
        void IBaseInformationPublisher.Publish(Exception exception)
		{
			if (FileRollover()) // Check and perform file rollover
				AddHeader();

            // Error check
			if (streamWriter == null) return;

			// Write data to log file
			StringBuilder values = new StringBuilder();
			values.Append((entryNumber++).ToString().PadRight(10));
			values.Append(separator);
			values.Append(DateTime.UtcNow.Ticks.ToString().PadRight(20));
			values.Append(separator);
			values.Append(Environment.NewLine);
			values.Append(GetExceptionMessage(exception));
			values.Append(separator);
			streamWriter.WriteLine(values.ToString());
			streamWriter.Flush(); // To be sure flush buffer to log file on an exception occurance
		}

		/// <summary>
		/// Publishes a message to the output medium.
		/// </summary>
		/// <param name="message">The message to publish.</param>
        void IBaseInformationPublisher.Publish(string message)
		{
			// Check and perform file rollover
			if (FileRollover())
                AddHeader();

			// Error check
			if (streamWriter == null) return;

			// Write data to log file
			StringBuilder values = new StringBuilder();
			values.Append((entryNumber++).ToString().PadRight(10));
			values.Append(separator);
			values.Append(DateTime.UtcNow.Ticks.ToString().PadRight(20));
			values.Append(separator);
			values.Append(message);
			values.Append(separator);
			streamWriter.WriteLine(values.ToString());
			streamWriter.Flush(); // To be sure flush buffer to log file
		}

		/// <summary>
		/// Converts an <see cref="Exception"/> to a formatted string.
		/// </summary>
		/// <param name="e">The exception to convert.</param>
		/// <returns>A string representation of the exception.</returns>
		private static string GetExceptionMessage(Exception e)
		{
			Exception ex = e;
			string errmessage = "Exception Stack:" + Environment.NewLine;
            
			while (ex != null)
			{
				// Same walk as in the event log publisher: each level is appended, and the
				// innermost message is prepended as the first line.
				errmessage = errmessage +
					ex.Message + " (" + ex.GetType().ToString() + "); " + 
					"Source: " + ex.Source + "; " + 
					"Target: " + ex.TargetSite + "; " + 
					"StackTrace: " + Environment.NewLine + ex.StackTrace;
				if (ex.InnerException == null)
					errmessage = ex.Message + Environment.NewLine + errmessage;
				ex = ex.InnerException;
			}

			return errmessage;
		}
	}
}
