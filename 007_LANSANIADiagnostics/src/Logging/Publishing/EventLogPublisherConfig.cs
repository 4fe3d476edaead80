namespace LANSANIA.Diagnostics.Logging.Publishing
{
	using System;

	/// <summary>
	/// A configuration class determining all parameters needed for
	/// an operational <see cref="EventLogPublisher"/>.
	/// </summary>

	[Serializable]
	public class EventLogPublisherConfig : ConfigurationBase
	{
		#region constructors

		/// <summary>
		/// Creates an instance of the <see cref="EventLogPublisherConfig"/> class.
		/// </summary>

		public EventLogPublisherConfig()
		{
		}
		#endregion
	

		#region properties

		/// <summary>
		/// Gets or sets wether to clear target event log at startup.
		/// </summary>

		public bool ClearAtStart
		{
			get { return this.clearAtStart; }
			set { this.clearAtStart = value; }
		}


		/// <summary>
		/// Gets or sets the event log source used for logging.
		/// </summary>
		/// <value>The source string name.</value>

		public string EventLogSource
		{
			get { return this.eventLogSource; }
			set { this.eventLogSource = value; }
		}


		/// <summary>
		/// Gets or sets the name of the event log.
		/// </summary>
		/// <value>The event log name.</value>

		public string EventLogName
		{
			get { return this.eventLogName; }
			set { this.eventLogName = value; }
		}

		/// <summary>
		/// Read by the publisher as an entry count: flushing happens every FlushAfterEntries + 1
		/// entries.
		/// </summary>
		public int FlushAfterEntries
		{
			get { return this.flushEntries; }
			set { this.flushEntries = value; }
		}


		/// <summary>
		/// Gets or sets the filter definitions.
		/// </summary>
		/// <value>A <see cref="LogLevel"/> value.</value>

		public LogLevel LevelFilter
		{
			get { return this.levelFilter; }
			set { this.levelFilter = value; }
		}


		/// <summary>
		/// Gets or sets the source filter property. This specifies the allowed sources
		/// that will be published to the target publisher.
		/// </summary>
		/// <value>A string containing allowed sources separated by comma.</value>
		
		public string SourceFilter
		{
			get { return this.sourceFilter; }
			set { this.sourceFilter = value; }
		}
		#endregion



		#region fields

		// eventlog specific
		string	eventLogSource		= "Core";
		/// <summary>
		/// Default log name used when no configuration overrides it.
		/// </summary>
		string	eventLogName		= "PRIDALIN-Events";

		// common configuration attributes
		LogLevel levelFilter		= LogLevel.Error | LogLevel.Warning | LogLevel.Information;

		/// <summary>
		/// With the publisher's post-increment check, the default of 10 means a flush every 11
		/// entries.
		/// </summary>
		int		flushEntries		= 10;
		string	sourceFilter		= string.Empty;

		/// <summary>
		/// By default existing event log entries are kept at startup.
		/// </summary>
		bool	clearAtStart		= false;
		
		#endregion
	}
}
