namespace LANSANIA.Diagnostics.Instrumentation.Publishing
{
	using System;
	using System.Xml.Serialization;

	/// <summary>
	/// Configuration of the instrumentation <see cref="LogFilePublisher"/>: the text log file
	/// settings (Url, MaxFileSize, MaxFiles, FlushAfterEntries) and whether complete method
	/// signatures are written. The XML root stays LogFilePublisherConfig.
	/// </summary>
	[Serializable, XmlType("InstrumentationLogFilePublisherConfig"), XmlRoot("LogFilePublisherConfig")]
	public class LogFilePublisherConfig : LANSANIA.Diagnostics.CorePublishing.LogFilePublisherConfig
	{
		private bool logCompleteSignatures;

		public bool LogCompleteSignatures
		{
			get { return logCompleteSignatures; }
			set { logCompleteSignatures = value; }
		}
	}
}
