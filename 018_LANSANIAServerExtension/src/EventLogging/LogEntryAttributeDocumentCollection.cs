/*
 * Typed wrapper over AisDocumentCollection that holds LogEntryAttributeDocument items, adding
 * strongly typed Add, AddNewDocument and indexer members that cast the base results.
 */
namespace LANSANIA.Server.Extension.EventLogging
{
	using System;

	/// <summary>Summary description for LogEntryAttributeDocumentCollection.</summary>
	[Serializable()]
	[LANSANIA.Adapter.AisResource("LANSANIA.Server.Extension.EventLogging.Resources")]
	public class LogEntryAttributeDocumentCollection : LANSANIA.Adapter.Data.AisDocumentCollection
	{
		public int Add(LogEntryAttributeDocument logEntryAttributeDocument)
		{
			return base.Add(logEntryAttributeDocument);
		}
		/// <summary>
		/// The cast throws InvalidCastException if the base collection creates a document of
		/// another type.
		/// </summary>
		public LogEntryAttributeDocument AddNewDocument()
		{
			//enforcing "strong typing" here!
			return (LogEntryAttributeDocument) base.AddNewDocument();
		}
		public LogEntryAttributeDocument this[int index]
		{
			get
			{
				return (LogEntryAttributeDocument) base[index];
			}
		}
	}
}
