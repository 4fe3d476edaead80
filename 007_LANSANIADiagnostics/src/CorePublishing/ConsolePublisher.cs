using System;
using System.Text;
using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.CorePublishing
{
	/// <summary>
	/// This class implements a simple console publisher that can be used for test purposes. 
	/// To configure this publisher the following xml has to be added to the cruise control config file:
	/// 
	///	<ais2Logging>
	///		<publishers>
	///			<publisher className="LANSANIA.Diagnostics.CorePublishing.ConsolePublisher, LANSANIA.Diagnostics.CorePublishing" configurationSectionName="consolePublisher" >
	///			</publisher>
	///		</publishers>
	///	</ais2Logging>
	///	
	/// The following configuration have to be added to the enterpriseConfiguration section:
	/// 
	///	<configurationSection name="consolePublisher">
	///		<configuration type="ConsolePublisherConfig">
	///			<columns>ID, DISPID, DISPTS, DISPTSDA, DISPTSTI, SRC, PBLS, PBLSTS, PBLSTSDA, PBLSTSTI, ENTRY</columns>
	///		</configuration>
	///	</configurationSection>	
	/// </summary>
	public class ConsolePublisher : IBaseInformationPublisher, IPublisher
	{
		/// <summary>
		/// Every column value is followed by a space and a tab, so a line ends with a trailing
		/// separator.
		/// </summary>
		private const string separator = " \t";
		/// <summary>
		/// Shared by all four publish paths, so the ID column counts every line written by this
		/// publisher, not only diagnostic entries.
		/// </summary>
		private int entryNumber = 0;
		private ConsolePublisherConfig configuration = null;
		private string dispatcherName = string.Empty;
		private string publisherName = string.Empty;
		private string[] columns = null;

		/// <summary>
		/// Constructor of the <see cref="ConsolePublisher"/>. 
		/// </summary>
		public ConsolePublisher(){}

        /// <summary>
        /// 	The concrete publisher uses this property to hold it's own configuration. 
		///		This property is allways called by the dispatcher before the <see cref="Start()"/> method is called. 
        /// </summary>
        /// <value>
        ///		Configuration object.
        /// </value>
		/// <remarks>
		///		If no Configuration object was set, a default configuration object will be returned.
		/// </remarks>
		public object Configuration
		{
			// The getter never returns null, but the fallback object is not stored, and Start only
			// reads the field, so a missing configuration still leaves the columns empty.
			get {return (configuration != null) ? configuration:new ConsolePublisherConfig();}
			// Anything that is not a ConsolePublisherConfig becomes null here rather than
			// throwing.
			set {configuration = value as ConsolePublisherConfig;}
		}

        /// <summary>
        ///		This values holds the name of the current dispatcher. The publisher can publish information with the own source. 
        ///		The receiver of the information can then detect which publisher created the information.
		///		Useful for the publication of exception or warnings.
        /// </summary>
        /// <value>
        ///		Name of the current dispatcher.
        /// </value>
		/// <remarks>
		///		If no value was set, the value will be empty.
		/// </remarks>
		public string DispatcherName
		{
			get {return dispatcherName;}
			set {dispatcherName = value;}
		}

        /// <summary>
        ///		This value holds the publisher name. The publisher receives this information from the dispatcher. 
        ///		The publisher need the name during the publication process.
        /// </summary>
        /// <value>
        ///		Name of the publisher.
        /// </value>
		/// <remarks>
		///		If no value was set, a empty string will be returned.
		/// </remarks>
		public string PublisherName
		{
			get {return publisherName;}
			set {publisherName = value;}
		}

		/// <summary>
		/// This method is called by the dispatcher after the publisher was initialized.
		/// The dispatcher calls this method after this publisher is the last in the line for set up.
		/// </summary>
		public void Start()
		{
			// With no configuration or an empty column list, columns stays empty, and every later
			// publish call writes a line without any column values.
			if(configuration == null || configuration.Columns.Equals(string.Empty))
			{
				columns = new string[0];
				return;
			}

			// Example: "ID, SRC ,ENTRY" becomes "ID", "SRC", "ENTRY". Names are matched
			// case-sensitively, and unknown names are silently skipped.
			columns = configuration.Columns.Split(',');
			for(int i = 0; i < columns.Length; i++)
				columns[i] = columns[i].Trim();
		}

		/// <summary>
		/// This method is called by the dispatcher after the publisher is stopped.
		/// </summary>
		public void Stop()
		{
		}

		/// <summary>
		/// This method implements the interface <see cref="IPublisher"/>.
		/// The Dispatcher calls this method after a publish request was set. 
		/// Based on this call the publisher can publish the information.
		/// </summary>
		/// <param name="diagnosticEntry">
		///		Entry has to publish
		///	</param>
		/// <seealso cref="IPublisher"/>
		public void Publish(DiagnosticsEntry diagnosticEntry)
		{
			// A null entry is ignored and does not advance the entry number.
			if(diagnosticEntry != null)
				this.AddEntry(diagnosticEntry);
		}

		/// <summary>
		/// This method is called by the dispatcher in case of a exception. 
		/// The console publisher writes every entry immediately, so there is nothing to flush.
		/// </summary>
		public void Flush()
		{
		}

		/// <summary>
		/// The method creates an entry for the console. 
		/// </summary>
		/// <param name="diagnosticEntry">
		///		DiagnosticEntry
		///	</param>
		private void AddEntry(DiagnosticsEntry diagnosticEntry)
		{
			StringBuilder message = new StringBuilder();
			// Incremented before formatting, so the first line printed shows ID 1.
			entryNumber++;
			// Output order follows the configured column order, not the order of the cases.
			foreach(string column in columns)
				switch(column)
				{
					case "ID":
						message.Append(entryNumber.ToString());
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPID":
						message.Append(dispatcherName);
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPTS":
						message.Append(diagnosticEntry.DispatcherTime.Ticks.ToString());
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPTSDA":
						message.Append(diagnosticEntry.DispatcherTime.ToShortDateString());
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPTSTI":
						message.Append(diagnosticEntry.DispatcherTime.ToLongTimeString());
						message.Append(ConsolePublisher.separator);
						break;
					// SRC, the PBLSTS columns and ENTRY exist only for diagnostic entries, and MSG
					// exists only for the base-information overloads, so one column list prints
					// different fields per path.
					case "SRC":
						message.Append(diagnosticEntry.Source);
						message.Append(ConsolePublisher.separator);
						break;
					case "PBLS":
						message.Append(publisherName);
						message.Append(ConsolePublisher.separator);
						break;
					case "PBLSTS":
						message.Append(diagnosticEntry.DateTime.Ticks.ToString());
						message.Append(ConsolePublisher.separator);
						break;
					case "PBLSTSDA":
						message.Append(diagnosticEntry.DateTime.ToShortDateString());
						message.Append(ConsolePublisher.separator);
						break;
					case "PBLSTSTI":
						message.Append(diagnosticEntry.DateTime.ToLongTimeString());
						message.Append(ConsolePublisher.separator);
						break;
					case "ENTRY":
						message.Append(diagnosticEntry.ToString());
						message.Append(ConsolePublisher.separator);
						break;
				}

			Console.WriteLine(message.ToString());
		}

		/// <summary>
		/// Without a dispatcher entry, the DISPTS columns show the current UTC time.
		/// </summary>
		void IBaseInformationPublisher.Publish(Exception exception, string message)
		{
			StringBuilder messagebuilder = new StringBuilder();
			entryNumber++;
			foreach(string column in columns)
				switch(column)
				{
					case "ID":
						messagebuilder.Append(entryNumber.ToString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPID":
						messagebuilder.Append(dispatcherName);
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPTS":
						messagebuilder.Append(DateTime.UtcNow.Ticks.ToString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPTSDA":
						messagebuilder.Append(DateTime.UtcNow.ToShortDateString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPTSTI":
						messagebuilder.Append(DateTime.UtcNow.ToLongTimeString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "PBLS":
						messagebuilder.Append(publisherName);
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					// The message and the exception text are joined by a line break, so this
					// column spans several lines.
					case "MSG":
						messagebuilder.Append(message);
						messagebuilder.Append(Environment.NewLine);
						messagebuilder.Append(GetExceptionMessage(exception));
						messagebuilder.Append(ConsolePublisher.separator);
						break;
				}

			Console.WriteLine(messagebuilder.ToString());
		}

		void IBaseInformationPublisher.Publish(Exception exception)
		{
			StringBuilder message = new StringBuilder();
			entryNumber++;
			foreach(string column in columns)
				switch(column)
				{
					case "ID":
						message.Append(entryNumber.ToString());
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPID":
						message.Append(dispatcherName);
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPTS":
						message.Append(DateTime.UtcNow.Ticks.ToString());
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPTSDA":
						message.Append(DateTime.UtcNow.ToShortDateString());
						message.Append(ConsolePublisher.separator);
						break;
					case "DISPTSTI":
						message.Append(DateTime.UtcNow.ToLongTimeString());
						message.Append(ConsolePublisher.separator);
						break;
					case "PBLS":
						message.Append(publisherName);
						message.Append(ConsolePublisher.separator);
						break;
					case "MSG":
						message.Append(GetExceptionMessage(exception));
						message.Append(ConsolePublisher.separator);
						break;
				}

			Console.WriteLine(message.ToString());
		}

		void IBaseInformationPublisher.Publish(string message)
		{
			StringBuilder messagebuilder = new StringBuilder();
			entryNumber++;
			foreach(string column in columns)
				switch(column)
				{
					case "ID":
						messagebuilder.Append(entryNumber.ToString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPID":
						messagebuilder.Append(dispatcherName);
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPTS":
						messagebuilder.Append(DateTime.UtcNow.Ticks.ToString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPTSDA":
						messagebuilder.Append(DateTime.UtcNow.ToShortDateString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "DISPTSTI":
						messagebuilder.Append(DateTime.UtcNow.ToLongTimeString());
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "PBLS":
						messagebuilder.Append(publisherName);
						messagebuilder.Append(ConsolePublisher.separator);
						break;
					case "MSG":
						messagebuilder.Append(message);
						messagebuilder.Append(ConsolePublisher.separator);
						break;
				}

			Console.WriteLine(messagebuilder.ToString());
		}

        /// <summary>
        /// Takes an exception and builds a complete exception message including the messages of all inner exceptions.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>exception stack message includes all messages of inner exceptions</returns>
        private static string GetExceptionMessage(Exception e)
        {
            // Walks the InnerException chain from outermost to innermost and appends each level in
            // turn.
            Exception _myTempException = e;
            string _allExceptionMessagesOnStack = "Exception Stack:" + Environment.NewLine;

            while (_myTempException != null)
            {
                _allExceptionMessagesOnStack = _allExceptionMessagesOnStack + _myTempException.Message + " (" +
                    _myTempException.GetType().ToString() + "); Source: " + _myTempException.Source + "; Target: " +
                    _myTempException.TargetSite + "; StackTrace: " + Environment.NewLine + _myTempException.StackTrace;

                // Only the innermost exception has no inner one, so its message alone is put
                // before the whole text as a headline. Example: A wrapping B gives "B-msg", then
                // "Exception Stack:", then A and then B.
                if (_myTempException.InnerException == null)
                {
                    _allExceptionMessagesOnStack = _myTempException.Message + Environment.NewLine +
                        _allExceptionMessagesOnStack;
                }

                _myTempException = _myTempException.InnerException;
            }
            return _allExceptionMessagesOnStack;
        }
	}
}
