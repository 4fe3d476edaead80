namespace LANSANIA.Diagnostics.Instrumentation.Publishing
{
	#region references
	using System;
	using System.IO;
	using System.Reflection;
	using System.Text;

	using LANSANIA.Diagnostics.Base;
	#endregion


	
	/// <summary>
	/// A common LogFile Publisher implementation. Only <see cref="InstrumentationEntry"/> entries are handled. A new logfile
	/// is created if the old one has reached its limits.
	/// </summary>
	public class LogFilePublisher : LANSANIA.Diagnostics.Base.IPublisher
	{
		#region fields
		/// <summary>
		/// Every column is followed by a space and a tab, so rows can be split on the tab while
		/// staying aligned for reading.
		/// </summary>
		private const string separator = " \t";

		/// <summary>
		/// Running row number for the lifetime of this instance; it is not reset on rollover, so
		/// numbering continues across files.
		/// </summary>
		int			entryNumber				= 0;
		/// <summary>
		/// Counts rows written since the last periodic flush; compared with FlushAfterEntries in
		/// AddEntry and AddCompleteEntry.
		/// </summary>
		int			flushCount				= 0;

		StreamWriter		streamWriter		= null;
		FileStream			fileStream			= null;
		LogFilePublisherConfig	configuration	= null;
		string				dispatcherName		= null;
		string				publisherName		= null;
		string				fileName			= null;
		#endregion



		
		#region constructor

		/// <summary>
		/// Initializes the <see cref="LogFilePublisher"/>.
		/// </summary>
		public LogFilePublisher()
		{
		}

		#endregion


		#region methods



		/// <summary>
		/// Starts the <see cref="LogFilePublisher"/>, opens the file and
		/// starts a new file.
		/// </summary>

		public void Start()
		{
			// nothing to do without a configured file
			if (configuration == null || configuration.Url.Length == 0)
				return;

			// get executing assembly
			Assembly assembly = Assembly.GetExecutingAssembly();

			
			// default working directory is already applied, that means we don't have
			// to handle some special case here (e.g. for web applications for example)
			if (Path.IsPathRooted(configuration.Url))
				fileName = configuration.Url;
			else
				fileName = Path.Combine(Path.GetDirectoryName(assembly.Location), configuration.Url);
			
			// create directory
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			
			// open file
			fileStream = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.Read);
			// FileShare.Read lets other processes read the log while it is being written. The
			// rollover check below runs against the size of this already opened file.
			streamWriter = new StreamWriter(fileStream, System.Text.Encoding.UTF8);

			// perform rollover if needed
			FileRollover();

			// add header
			AddHeader();
		}


		/// <summary>
		/// Stops the <see cref="LogFilePublisher"/>, flushes and closes the currently used file.
		/// </summary>

		public void Stop()
		{
			// Start may have returned early without opening a file, so the writer can still be
			// null here.
			if (streamWriter != null)
			{
				// Flush before Close so rows buffered since the last periodic flush are written.
				streamWriter.Flush();
				streamWriter.Close();
			}
		}


		/// <summary>
		/// Publishes the given diagnostics entry.
		/// </summary>

		public void Publish(DiagnosticsEntry diagnosticEntry)
		{
			// cast entry to instrumentation entry
			InstrumentationEntry entry = diagnosticEntry as InstrumentationEntry;
			// Entries of any other DiagnosticsEntry type are ignored silently.
			if (entry != null)
			{
				// perform rollover if needed
				if (FileRollover())
					// add header
					AddHeader();

				// Complete signatures keep every field at full length, so such rows can be wider
				// than the header; otherwise each field is cut to its column width.
				if (configuration.LogCompleteSignatures)
					// add entry with complete signatures
					AddCompleteEntry(entry);
				else
					// add entry
					AddEntry(entry);
			}
		}


		/// <summary>
		/// Flushes the output.
		/// </summary>

		public void Flush()
		{
			// Null when Start was never called or found no configured file.
			if (streamWriter != null)
				streamWriter.Flush();
		}



		#endregion


		#region properties

		/// <summary>
		/// Gets or sets the configuration of this publishing module.
		/// </summary>
		/// <value>
		/// <see cref="LogFilePublisherConfig"/> instance.
		/// </value>
		
		public object Configuration
		{
			get 
			{
				// An unconfigured publisher hands out a fresh default config, and that object is
				// not stored here.
				if (configuration != null)
					return configuration;

				return new LogFilePublisherConfig();
			}
			// Any object that is not a LogFilePublisherConfig sets the configuration to null, and
			// Start then does nothing.
			set { configuration = value as LogFilePublisherConfig; }
		}


		/// <summary>
		/// Gets or sets the name of the dispatcher module this publishing module
		/// is connected to.
		/// </summary>
		/// <value>
		/// The connected dispatcher name.
		/// </value>

		public string DispatcherName
		{
			get { return dispatcherName; }
			set { dispatcherName = value; }
		}


		/// <summary>
		/// Gets or sets the name of this publishing module.
		/// </summary>
		/// <value>
		/// The publisher name.
		/// </value>

		public string PublisherName
		{
			get { return publisherName; }
			set { publisherName = value; }
		}
		#endregion


		
		#region private methods


		/// <summary>
		/// Adds the file log file header.
		/// </summary>

		private void AddHeader()
		{
			if (streamWriter == null)
				return;

			// Two blank lines separate the header from any earlier run appended to the same file.
			streamWriter.WriteLine();
			streamWriter.WriteLine();
			// Uses UtcNow, while each row's Date and Time come from the entry's own DateTime.
			streamWriter.WriteLine("#PRIDALIN Instrumentation Logging started @" + DateTime.UtcNow.ToString());

			StringBuilder data = new StringBuilder();

			// Column widths here must match the PadRight widths in AddEntry, or the rows no longer
			// line up under the header.
			data.Append("ID".PadRight(15));											data.Append(separator);		
			data.Append("Publisher".PadRight(30));									data.Append(separator);		
			data.Append("Disp.TimeStamp".PadRight(20));								data.Append(separator);		
			data.Append("Date".PadRight(12));										data.Append(separator);
			data.Append("Time".PadRight(12));										data.Append(separator);
			data.Append("TimeStamp".PadRight(20));									data.Append(separator);					
			data.Append("MachineName".PadRight(30));								data.Append(separator);						
			data.Append("ProcessID".PadRight(15));									data.Append(separator);					
			data.Append("ProcessName".PadRight(50));								data.Append(separator);						
			data.Append("AppDomainName".PadRight(50));								data.Append(separator);						
			data.Append("ThreadID".PadRight(15));									data.Append(separator);					
			data.Append("ThreadName".PadRight(50));									data.Append(separator);						
			data.Append("ContextID".PadRight(15));									data.Append(separator);					
			data.Append("UserName".PadRight(50));									data.Append(separator);					
			data.Append("AssemblyName".PadRight(50));								data.Append(separator);					
			data.Append("AssemblyVersion".PadRight(25));							data.Append(separator);						
			data.Append("TypeName".PadRight(65));									data.Append(separator);	
			data.Append("MethodName".PadRight(50));									data.Append(separator);					
			data.Append("MethodHint".PadRight(50));									data.Append(separator);					
			data.Append("MethodType".PadRight(20));									data.Append(separator);					
			data.Append("ArgCount".PadRight(10));									data.Append(separator);					
			data.Append("Signature".PadRight(200));									data.Append(separator);					
			data.Append("ReturnValue".PadRight(80));								data.Append(separator);					
			data.Append("OutSignature".PadRight(200));								data.Append(separator);						
			data.Append("Call Duration".PadRight(20));								data.Append(separator);					
			// Exception is the only column that is not cut to a width in either row format.
			data.Append("Exception".PadRight(50));									data.Append(separator);
			
			// Flushed at once so the header is on disk even if no rows follow.
			streamWriter.WriteLine(data.ToString());
			streamWriter.Flush();
		}


		/// <summary>
		/// Adds the given instrumentation entry from the file log.
		/// </summary>
		/// <param name="diagnosticEntry">The instrumentation entry that should be logged.</param>
		
		private void AddEntry(InstrumentationEntry diagnosticEntry)
		{
			if (streamWriter == null)
				return;

			StringBuilder data = new StringBuilder();

			// PadRight followed by Substring(0, n) gives exactly n characters. For example, "12"
			// becomes "12" plus 13 spaces, and a 40 character publisher name is cut to 30.
			data.Append(entryNumber++.ToString().PadRight(15).Substring(0, 15));	data.Append(separator);		
			// Throws NullReferenceException if PublisherName was never set.
			data.Append(publisherName.PadRight(30).Substring(0, 30));				data.Append(separator);	
			// Times are written as raw ticks, in units of 100 ns, so the column can be sorted and
			// subtracted directly.
			data.Append(diagnosticEntry.DispatcherTime.Ticks.ToString().PadRight(20).Substring(0, 20));		data.Append(separator);		
			data.Append(diagnosticEntry.DateTime.ToShortDateString().PadRight(12).Substring(0, 12));	data.Append(separator);
			data.Append(diagnosticEntry.DateTime.ToLongTimeString().PadRight(12).Substring(0, 12));	data.Append(separator);
			data.Append(diagnosticEntry.DateTime.Ticks.ToString().PadRight(20).Substring(0, 20));	data.Append(separator);					
			data.Append(diagnosticEntry.MachineName.PadRight(30).Substring(0, 30));					data.Append(separator);						
			data.Append(diagnosticEntry.ProcessID.ToString().PadRight(15).Substring(0, 15));					data.Append(separator);					
			data.Append(diagnosticEntry.ProcessName.PadRight(50).Substring(0, 50));					data.Append(separator);						
			data.Append(diagnosticEntry.AppDomainName.PadRight(50).Substring(0, 50));				data.Append(separator);						
			data.Append(diagnosticEntry.ThreadID.ToString().PadRight(15).Substring(0, 15));					data.Append(separator);					
			data.Append(diagnosticEntry.ThreadName.PadRight(50).Substring(0, 50));					data.Append(separator);						
			data.Append(diagnosticEntry.ContextID.ToString().PadRight(15).Substring(0, 15));					data.Append(separator);					
			data.Append(diagnosticEntry.UserName.PadRight(50).Substring(0, 50));						data.Append(separator);					
			data.Append(diagnosticEntry.AssemblyName.PadRight(50).Substring(0, 50));				data.Append(separator);					
			data.Append(diagnosticEntry.AssemblyVersion.PadRight(25).Substring(0, 25));				data.Append(separator);						
			data.Append(diagnosticEntry.TypeName.PadRight(65).Substring(0, 65));						data.Append(separator);
			data.Append(diagnosticEntry.MethodName.PadRight(50).Substring(0, 50));					data.Append(separator);					
			data.Append(diagnosticEntry.MethodHint.PadRight(50).Substring(0, 50));					data.Append(separator);					
			data.Append(diagnosticEntry.MethodType.ToString().PadRight(20).Substring(0, 20));					data.Append(separator);					
			data.Append(diagnosticEntry.ArgumentCount.ToString().PadRight(10).Substring(0, 10));					data.Append(separator);					
			data.Append(diagnosticEntry.Signature.PadRight(200).Substring(0, 200));					data.Append(separator);					
			data.Append(diagnosticEntry.ReturnValue.PadRight(80).Substring(0, 80));					data.Append(separator);					
			data.Append(diagnosticEntry.OutSignature.PadRight(200).Substring(0, 200));				data.Append(separator);						
			data.Append(diagnosticEntry.CallDuration.Ticks.ToString().PadRight(20).Substring(0, 20));				data.Append(separator);					
			// Written untruncated, so a multi-line exception string can break the one-row-per-line
			// layout.
			data.Append(diagnosticEntry.Exception);						data.Append(separator);

			streamWriter.WriteLine(data.ToString());
			
			// Post-increment means the flush happens on the (FlushAfterEntries + 1)th row. With
			// the count at 10, rows 1 to 10 are buffered and row 11 triggers the flush.
			if (flushCount++ == configuration.FlushAfterEntries)
			{
				flushCount = 0;
				streamWriter.Flush();
			}
		}


		/// <summary>
		/// Adds the given instrumentation entry with complete signature information
		/// from the file log.
		/// </summary>
		/// <param name="diagnosticEntry">The instrumentation entry that should be logged with complete signatures.</param>
		
		private void AddCompleteEntry(InstrumentationEntry diagnosticEntry)
		{
			if (streamWriter == null)
				return;

			
			StringBuilder data = new StringBuilder();

			data.Append(entryNumber++.ToString().PadRight(15).Substring(0, 15));	data.Append(separator);		
			// No Substring here, so longer values widen the column and shift later columns to the
			// right.
			data.Append(publisherName.PadRight(30));								data.Append(separator);	
			data.Append(diagnosticEntry.DispatcherTime.Ticks.ToString().PadRight(20));		data.Append(separator);		
			data.Append(diagnosticEntry.DateTime.ToShortDateString().PadRight(12));	data.Append(separator);
			data.Append(diagnosticEntry.DateTime.ToLongTimeString().PadRight(12));	data.Append(separator);
			data.Append(diagnosticEntry.DateTime.Ticks.ToString().PadRight(20));	data.Append(separator);					
			data.Append(diagnosticEntry.MachineName.PadRight(30));					data.Append(separator);						
			data.Append(diagnosticEntry.ProcessID.ToString().PadRight(15));					data.Append(separator);					
			data.Append(diagnosticEntry.ProcessName.PadRight(50));					data.Append(separator);						
			data.Append(diagnosticEntry.AppDomainName.PadRight(50));				data.Append(separator);						
			data.Append(diagnosticEntry.ThreadID.ToString().PadRight(15));					data.Append(separator);					
			data.Append(diagnosticEntry.ThreadName.PadRight(50));					data.Append(separator);						
			data.Append(diagnosticEntry.ContextID.ToString().PadRight(15));					data.Append(separator);					
			data.Append(diagnosticEntry.UserName.PadRight(50));						data.Append(separator);					
			data.Append(diagnosticEntry.AssemblyName.PadRight(50));				data.Append(separator);					
			data.Append(diagnosticEntry.AssemblyVersion.PadRight(25));				data.Append(separator);						
			data.Append(diagnosticEntry.TypeName.PadRight(65));						data.Append(separator);
			data.Append(diagnosticEntry.MethodName.PadRight(50));					data.Append(separator);					
			data.Append(diagnosticEntry.MethodHint.PadRight(50));					data.Append(separator);					
			data.Append(diagnosticEntry.MethodType.ToString().PadRight(20));					data.Append(separator);					
			data.Append(diagnosticEntry.ArgumentCount.ToString().PadRight(10));					data.Append(separator);					
			data.Append(diagnosticEntry.Signature.PadRight(200));					data.Append(separator);					
			data.Append(diagnosticEntry.ReturnValue.PadRight(80));					data.Append(separator);					
			data.Append(diagnosticEntry.OutSignature.PadRight(200));				data.Append(separator);						
			data.Append(diagnosticEntry.CallDuration.Ticks.ToString().PadRight(20));				data.Append(separator);					
			data.Append(diagnosticEntry.Exception);						data.Append(separator);

			streamWriter.WriteLine(data.ToString());
			
			// Same flush cadence as AddEntry: a flush every FlushAfterEntries + 1 rows.
			if (flushCount++ == configuration.FlushAfterEntries)
			{
				flushCount = 0;
				streamWriter.Flush();
			}
		}


		/// <summary>
		/// Performs a rolling of the filelog if needed.
		/// This can result in a move of the last processed file
		/// and a new creation of a file.
		/// </summary>
		/// <returns>True, if a rollover has occured.</returns>

		protected bool FileRollover()
		{
			// The size is read from disk, so rows still buffered in the writer are not counted
			// yet.
			if (File.Exists(fileName))
			{
				// check filesize
				FileInfo fileInfo = new FileInfo(fileName);
				// Strictly greater: a file of exactly MaxFileSize bytes is kept.
				if (fileInfo.Length > configuration.MaxFileSize)
				{
					if (streamWriter != null)
					{
						// close old stream
						streamWriter.Flush();
						// The writer must be closed before the files are renamed, because Move
						// fails on a file this process still holds open.
						streamWriter.Close();
					}
					// Cleared so that a failure during renaming leaves no reference to a closed
					// writer.
					streamWriter = null;
					fileStream = null;

					string directory = fileInfo.DirectoryName;
					string file = Path.GetFileNameWithoutExtension(fileName);
					string extension = Path.GetExtension(fileName);

					// Dropped before renaming so this FileInfo is not reused for a file that has
					// moved.
					fileInfo = null;

					// rename all files if needed
					for (int i = configuration.MaxFiles; i > 0; i--)
						RenameFile(directory, file, extension, i);

					// recreate logfile
					fileStream = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
					// This reopen allows ReadWrite sharing, while Start allows only Read.
					streamWriter = new StreamWriter(fileStream, System.Text.Encoding.UTF8);

					// The caller writes a new header into the fresh file.
					return true;
				}
			}
			// Also returns false when the file does not exist.
			return false;
		}


		/// <summary>
		/// Performs a logfile rename.
		/// That means it takes my.111.log and renames it in my.112.log.
		/// In addition it takes my.112.log and renames it in my.113.log and so on,
		/// until the highest index arrives (oldest file).
		/// Highest index is always the value of MaxFiles.
		/// </summary>
		/// <param name="directory">The directory where the logs can be found.</param>
		/// <param name="filename">The filename of the logfile without index and extension.</param>
		/// <param name="extension">The extension of the logfile.</param>
		/// <param name="number">The appended index.</param>

		protected void RenameFile(string directory, string filename, string extension, int number)
		{
			// The number is appended directly with no dot, for example "app" + 3 + ".log" gives
			// "app3.log".
			string numbered = Path.Combine(directory, filename + number.ToString() + extension);
			// Only the highest index is deleted. A lower index was already moved up by the call
			// for the next higher number, since the loop counts down.
			if (File.Exists(numbered))
			{
				// check for highest
				if (number.Equals(configuration.MaxFiles))
					File.Delete(numbered);
			}

			// Number 1 takes the current file without an index, for example "app.log" moves to
			// "app1.log".
			string newer = Path.Combine(directory, filename + (number <= 1 ? string.Empty : (number - 1).ToString()) + extension);
			if (File.Exists(newer))
				File.Move(newer, numbered);
		}
		#endregion
	}
}
