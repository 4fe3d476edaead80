/*
 * Gives AisDocumentCollection typed access for LogEntryDocument items.
 */
using System;
using LANSANIA.Adapter.Data;

using LANSANIA.Adapter;

namespace LANSANIA.Server.Extension.EventLogging
{
	[Serializable()]
    [AisResource("LANSANIA.Server.Extension.EventLogging.Resources")]
	public class LogEntryDocumentCollection : AisDocumentCollection
	{
		public int Add(LogEntryDocument logEntryDocument)
		{
			return base.Add(logEntryDocument);
		}

		public LogEntryDocument this[int index] 
		{
			get 
			{
				// The cast throws InvalidCastException if the stored item is not a
				// LogEntryDocument.
				return (LogEntryDocument) base[index];
			}
		}
	}
}
