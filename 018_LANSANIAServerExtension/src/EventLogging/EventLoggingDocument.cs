using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Server.Extension;
using LANSANIA.Adapter;

namespace LANSANIA.Server.Extension.EventLogging
{
	/// <summary>
	/// The document contains all important information of the LANSANIA Event Logging Service configuration
	/// </summary>
	[AisResource("LANSANIA.Server.Extension.EventLogging.Resources")]
	[System.Serializable()]
	/// <summary>
	/// Is the document for the Configuration of the EventLoggingDocument RemoteType
	/// </summary>
	public class EventLoggingDocument:AisDocument
	{
		/// <summary>
		/// contains the LogEntries for this Application
		/// </summary>
		[AisProperty(AisDefaultValueType.CreateEmptyCollection)]
		public LogEntryDocumentCollection LogEntries
		{
			// Reads and writes the base document's property bag under "LogEntries". The key must
			// match the property name, and a stored value of another type makes the cast throw.
			get {return (LogEntryDocumentCollection)this["LogEntries"].Value;}
			set {this["LogEntries"].Value = value;}
		}
	}
}
