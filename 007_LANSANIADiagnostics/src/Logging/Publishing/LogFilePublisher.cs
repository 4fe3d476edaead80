using System;
using System.Xml.Serialization;

namespace LANSANIA.Diagnostics.Logging.Publishing
{
	/// <summary>
	/// The text log file publisher under the name the server, MMC and Systray configure
	/// (LevelFilter and SourceFilter); it is the CorePublishing one.
	/// </summary>
	public class LogFilePublisher : LANSANIA.Diagnostics.CorePublishing.LogFilePublisher
	{
	}

	/// <summary>
	/// Configuration of <see cref="LogFilePublisher"/>. Its XML keeps the root LogFilePublisherConfig,
	/// so the publisher reads it as its CorePublishing configuration; the XML type name only has to
	/// differ from the base class's.
	/// </summary>
	[Serializable, XmlType("LoggingLogFilePublisherConfig"), XmlRoot("LogFilePublisherConfig")]
	public class LogFilePublisherConfig : LANSANIA.Diagnostics.CorePublishing.LogFilePublisherConfig
	{
	}
}
