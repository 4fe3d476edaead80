using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Net.Mail;
using LANSANIA.Diagnostics.Base;
using System.Security.Permissions;

namespace LANSANIA.Diagnostics.Logging.Publishing
{
	/// <summary>
	/// Defaults: level filter Error, a flush threshold of 10, and an empty source filter that lets
	/// every source through.
	/// </summary>
	[Serializable]
	public class EmailPublisherConfig : ConfigurationBase
	{
		private string mailserver;
		private string subject;
		private string emailTo;
		private string emailFrom;
		private string eventLogSource;
		private string eventLogName;
		private LogLevel levelFilter;
		private int flushEntries;
		private string sourceFilter;

		public EmailPublisherConfig()
		{
			mailserver = string.Empty;
			subject = string.Empty;
			emailTo = string.Empty;
			emailFrom = string.Empty;
			eventLogSource = "Core";
			eventLogName = "AIS-Events";
			levelFilter = LogLevel.Error;
			flushEntries = 10;
			sourceFilter = string.Empty;
		}

		public string EventLogSource{get{return eventLogSource;} set{eventLogSource = value;}}
		public string EventLogName{get{return eventLogName;} set{eventLogName = value;}}
		public int FlushAfterEntries{get{return flushEntries;} set{flushEntries = value;}}
		public LogLevel LevelFilter{get{return levelFilter;} set{levelFilter = value;}}
		public string EmailSubject{get{return subject;} set{subject = value;}}
		public string EmailTo{get{return emailTo;} set{emailTo = value;}}
		public string EmailFrom{get{return emailFrom;} set{emailFrom = value;}}
		public string SourceFilter{get{return sourceFilter;} set{sourceFilter = value;}}
	}


	/// <summary>
	/// This class implements a Email event log publisher. It is configured through 
	/// the cruiseControl.config or CruiseControl.exe.config file.\n\n
	/// <b>Sample configuration:</b>\n
	/// The following piece of xml needs to be added to the cruiseConotrol.config file
	/// for configuring the <c>EmailPublisher</c> module:\n
	/// <pre>
	///	<ais2Logging>
	///		<publishers>
	///			<publisher className="LANSANIA.Diagnostics.Logging.Publishing.EmailPublisher, AIS.Diagnostics.Logging.Publisher" configurationSectionName="emailPublisher" >
	///			</publisher>
	///		</publishers>
	///	</ais2Logging>
	///	</pre>
	///	The publisher matching configuration section has then to be added to the enterpriseConifguration
	///	section:\n
	///	<pre>
	///	<configurationSection name="emailPublisher">
	///		<configuration type="EmailPublisherConfig">
	///			<eventLogSource>Core</eventLogSource>
	///			<eventLogName>AIS-Events</eventLogName>
	///			<flushAfterEntries>1</flushAfterEntries>
	///			<levelFilter>60</levelFilter>
	///		</configuration>
	///	</configurationSection>	
	///	</pre>
	/// </summary>
	public class EmailPublisher : IPublisher
	{
		#region Class fields

		private const string separator = " \t";
		private int entryNumber = 0;
		private bool publisherStopped = false;
		private System.Collections.Queue messageQueue;
		private EmailPublisherConfig configuration = null;
		private string dispatcherName = string.Empty;
		private string publisherName = string.Empty;
		private bool sourceFilterEnabled = false;
		private StringCollection sourceFilters;

		#endregion
		#region Constructor
		/// <summary>
		/// Constructor for the <c>EmailPublisher</c>.
		/// </summary>
		public EmailPublisher() {}
		#endregion

		#region Public members
		/// <summary>
		/// This method is called by the dispatcher after the publisher was initialized.
		/// The dispatcher calls this method after this publisher is the last in the line for set up.
		/// The messageQueue is initialized, source filter is set.
		/// </summary>
		public void Start()
		{
			if(configuration == null || string.IsNullOrEmpty(configuration.EmailFrom) || string.IsNullOrEmpty(configuration.EmailTo))
				return;

			// The initial capacity comes from the flush threshold, with a growth factor of 1.
			// Start returns early without a sender and a recipient, so the queue stays null and
			// entries are dropped.
			messageQueue = new System.Collections.Queue(configuration.FlushAfterEntries, 1);
			sourceFilterEnabled = !string.IsNullOrEmpty(configuration.SourceFilter);
			sourceFilters = new StringCollection();
			if(sourceFilterEnabled)
				sourceFilters.AddRange(configuration.SourceFilter.Split(';'));
		}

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
			get {return (configuration != null) ? configuration:new EmailPublisherConfig();}
			set {configuration = value as EmailPublisherConfig;}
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
		/// This method is called by the dispatcher after the publisher is stopped.
		/// </summary>
		public void Stop()
		{
			//Working with many threads and sync won't be so necessary with this function in the publish method.
			publisherStopped = true;
		}

		/// <summary>
		/// This method implements the interface <see cref="IPublisher"/>.
		/// The Dispatcher calls this method after a publish request was set. 
		/// Based on this call the publisher can publish the information.
		/// </summary>
		/// <param name="diagnosticEntry">
		///		Entry has to publish
		///	</param>
		public void Publish(DiagnosticsEntry diagnosticEntry)
		{
			//If the thread is stopped we don't need the next actions, the object will be removed from the collection.
			if(publisherStopped || messageQueue == null)
				return;

			// Only LoggingEntry instances are mailed, and any other diagnostic entry is dropped.
			LoggingEntry loggingEntry = diagnosticEntry as LoggingEntry;
			if(loggingEntry != null)
			{
				// LevelFilter is a flag mask. An entry passes if any of its level bits is set in
				// the filter. Example: filter 3 accepts Error and Warning.
				if((loggingEntry.LogLevel & this.configuration.LevelFilter) == 0)
					return;

				// The filter is split on ';' without trimming, so names must match exactly,
				// including any spaces.
				if(sourceFilterEnabled && !sourceFilters.Contains(loggingEntry.Source))
					return;

				this.AddMessage(loggingEntry);
			}
		}

		/// <summary>
		/// This method is called by the dispatcher in case of a exception. 
		/// The method flushes all the information to the target data store.
		/// </summary>
		public void Flush()
		{
			this.SendMessages();
		}

		#endregion
		#region private members
		/// <summary>
		/// This method add a given <c>LoggingEntry</c> to the message queue and sends all the 
		/// queued logging entries if necessary.
		/// </summary>
		/// <param name="entry"></param>
		private void AddMessage(LoggingEntry entry)
		{
			lock(messageQueue)
			{//Locking the queue, until the entry is added.
				this.messageQueue.Enqueue(entry);
			}
            
			// The send happens only once the count exceeds the threshold. With a threshold of 10,
			// the eleventh entry triggers a mail of 11 entries.
			if(this.messageQueue.Count > this.configuration.FlushAfterEntries)
				SendMessages();
		}

		/// <summary>
		/// This method sends all the queued logging entries by email.
		/// </summary>
		private void SendMessages()
		{
			//If no entries we don't have to do anything.
			if (this.messageQueue == null || this.messageQueue.Count == 0)
				return;
			object[] tempList;
			lock(messageQueue)
			{//Locking the queue, until the entries are migrated.
				// The snapshot and the clear happen under one lock, so an entry enqueued
				// concurrently lands either in this mail or in the next one, never in both or
				// neither.
				tempList =  this.messageQueue.ToArray();
				this.messageQueue.Clear();
			}//Clearing the messageQueue so, it will be ready to take new Entries.

			StringBuilder body = new StringBuilder();

			body.Append("EmailPublisher Email from LANSANIA");
			body.Append(Environment.NewLine);
			body.Append("------------------------------");
			body.Append(Environment.NewLine);
			body.Append(tempList.Length);
			body.Append(" Entrie(s):");
			body.Append(Environment.NewLine);
			body.Append(Environment.NewLine);

			AppendHeader(body);

			body.Append(Environment.NewLine);

			foreach(object tempEntry in tempList)
			{
				LoggingEntry loggingEntry = tempEntry as LoggingEntry;
				if (loggingEntry != null)
				{
					AppendLoggingEntry(body, loggingEntry);
					body.Append(Environment.NewLine);
					body.Append(Environment.NewLine);
				}
				
			}
		
			MailMessage mail = new MailMessage(configuration.EmailFrom, configuration.EmailTo, configuration.EmailSubject, body.ToString());
			// The server settings come from the application's mail configuration. The mailserver
			// field of the config is not read here.
			SmtpClient client = new SmtpClient();
			// A failing send throws after the queue was cleared, so those entries are not kept for
			// another try.
			client.Send(mail);
		}


		/// <summary>
		/// Appends the header to the string builder containing the message
		/// </summary>
		/// <param name="body">message</param>
		private void AppendHeader(StringBuilder body)
		{
			body.Append("ID".PadRight(15));
			body.Append(separator);
			body.Append("Type".PadRight(20));
			body.Append(separator);
			body.Append("Source".PadRight(50));
			body.Append(separator);
			body.Append("Category".PadRight(30));
			body.Append(separator);
			body.Append("Message".PadRight(200));
			body.Append(separator);
			body.Append("Publisher".PadRight(30));
			body.Append(separator);
			body.Append("Disp.TimeStamp".PadRight(20));
			body.Append(separator);
			body.Append("Date".PadRight(12));
			body.Append(separator);
			body.Append("Time".PadRight(12));
			body.Append(separator);
			body.Append("TimeStamp".PadRight(20));
			body.Append(separator);
			body.Append("MachineName".PadRight(30));
			body.Append(separator);
			body.Append("AppDomainName".PadRight(50));
			body.Append(separator);
			body.Append("ThreadID".PadRight(15));
			body.Append(separator);
			body.Append("ThreadName".PadRight(50));
			body.Append(separator);
			body.Append("ContextID".PadRight(15));
			body.Append(separator);
			body.Append("UserName".PadRight(30));
			body.Append(separator);
			body.Append("Exception".PadRight(50));
			body.Append(separator);
		}

		/// <summary>
		/// Appends <see cref="LoggingEntry"/> to the string builder containing the message
		/// </summary>
		/// <param name="body"></param>
		/// <param name="loggingEntry"></param>
		private void AppendLoggingEntry(StringBuilder body, LoggingEntry loggingEntry)
		{			
			// Each cell is padded and then cut to a fixed width, so the columns stay aligned with
			// the header. Example: a 60-character source keeps its first 50 characters.
			body.Append((entryNumber++).ToString().PadRight(15).Substring(0,15));
			body.Append(separator);
			body.Append(loggingEntry.LogLevel.ToString().PadRight(20).Substring(0,20));
			body.Append(separator);
			body.Append(loggingEntry.Source.PadRight(50).Substring(0,50));
			body.Append(separator);
			body.Append(loggingEntry.Category.PadRight(30).Substring(0,30));
			body.Append(separator);
			body.Append(loggingEntry.Message.PadRight(200).Substring(0,200));
			body.Append(separator);
			body.Append(publisherName.PadRight(30).Substring(0,30));
			body.Append(separator);
			body.Append(loggingEntry.DispatcherTime.Ticks.ToString().PadRight(20).Substring(0,20));
			body.Append(separator);
			body.Append(loggingEntry.DateTime.ToShortDateString().PadRight(12).Substring(0,12));
			body.Append(separator);
			body.Append(loggingEntry.DateTime.ToLongTimeString().PadRight(12).Substring(0,12));
			body.Append(separator);
			body.Append(loggingEntry.DateTime.Ticks.ToString().PadRight(20).Substring(0,20));
			body.Append(separator);
			body.Append(loggingEntry.MachineName.PadRight(30).Substring(0,30));
			body.Append(separator);
			body.Append(loggingEntry.AppDomainName.PadRight(50).Substring(0,50));
			body.Append(separator);
			body.Append(loggingEntry.ThreadID.ToString().PadRight(15).Substring(0,15));
			body.Append(separator);
			body.Append(loggingEntry.ThreadName.PadRight(50).Substring(0,50));
			body.Append(separator);
			body.Append(loggingEntry.ContextID.ToString().PadRight(15).Substring(0,15));
			body.Append(separator);
			body.Append(loggingEntry.UserName.PadRight(30).Substring(0,30));
			body.Append(separator);
			// The exception text follows on a new line after the row and is not padded into the
			// Exception column.
			if (loggingEntry.ExceptionWrapper != null)
			{
				body.Append(Environment.NewLine);
				body.Append(GetExceptionMessage(loggingEntry.ExceptionWrapper));
				body.Append(separator);
			}
		}

        /// <summary>
        /// Takes an exception and builds a complete exception message including the messages of all inner exceptions.
        /// </summary>
        /// <param name="e"></param>
        /// <returns>exception stack message includes all messages of inner exceptions</returns>
		private static string GetExceptionMessage(ExceptionWrapper e)
		{
			ExceptionWrapper _myTempException = e;
			string _allExceptionMessagesOnStack = "Exception Stack:" + Environment.NewLine;

            while (_myTempException != null)
            {
				_allExceptionMessagesOnStack += _myTempException.Message + " (" +
                	_myTempException.ExceptionType + ")" + Environment.NewLine
					+ "Source: " + _myTempException.Source + Environment.NewLine
					+ "StackTrace: " + Environment.NewLine + _myTempException.StackTrace;

                // The innermost wrapper's message is put in front of the stack text as a headline,
                // as the console publisher does.
                if (_myTempException.InnerExceptionWrapper == null)
				{
                    _allExceptionMessagesOnStack = _myTempException.Message + Environment.NewLine + _allExceptionMessagesOnStack;
				}

                _myTempException = _myTempException.InnerExceptionWrapper;
            }
        
			return _allExceptionMessagesOnStack;
		}
		#endregion
	}
}
