/*
 * Exposes event-log queries as integration methods, each returning one document that lists log
 * entries. Each query method asks GetCompositeReportletTemplate for an empty EventLoggingDocument
 * under its own name and turns its string arguments into a condition type and typed values. It
 * then fetches an entry enumerator from the context of the parent collaboration and copies every
 * entry into a new child document through FillItem. The collaboration is read from base.Parent on
 * each call rather than stored in a field.
 */
namespace LANSANIA.Server.Extension.EventLogging
{
    using System;
    using LANSANIA.Adapter;
    using LANSANIA.Adapter.Data;
    using LANSANIA.Adapter.Data.Types;
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Adapter.Integration.Logging;
    using System.Collections;

    /// <summary>
	/// This class represents the EventLoggingCompositeReportlet
	/// </summary>
	#region EventLoggingCompositeReportlet
    [Component("EventLoggingCompositeReportlet"), AisResource("LANSANIA.Server.Extension.EventLogging.Resources")]
	public class EventLoggingCompositeReportlet : CompositeReportletBase
	{
        #region constructor
        public EventLoggingCompositeReportlet(CollaborationBase collaboration)
            : base(collaboration)
		{
        }
	    #endregion

		#region Methods

		/// <summary>
		/// Returns a new, empty EventLoggingDocument for any of the four query names. Each query
		/// method calls this with its own name, so a new query method needs its name added to the
		/// switch, or the call throws ArgumentException. A null name throws ArgumentNullException.
		/// </summary>
		public override AisDocument GetCompositeReportletTemplate(string compositeReportletName)
		{
            if (compositeReportletName == null)
			{
				throw new ArgumentNullException("compositeReportletName");
			}

			switch (compositeReportletName)
			{
                // All four names share one template type, which the cast in each query method
                // relies on.
                case "GetAllLogEntries":
				case "GetLogEntriesByProcessId":
                case "GetLogEntriesOneCondition":
                case "GetLogEntriesTwoConditions":
                    EventLoggingDocument doc = new EventLoggingDocument();
                    return doc;

				default:
					// For the name "Foo" the message reads "Unknown composite reportlet name
					// 'Foo'."
					string msg = "Unknown composite reportlet name '{0}'.";
					string msgF = string.Format(msg,
						compositeReportletName);
					throw new ArgumentException(msgF, "compositeReportletName");
			}
		}

        [IntegrationMethod]
        public AisDocument GetAllLogEntries()
        {
            EventLoggingDocument compositeReportletDocument = (EventLoggingDocument)GetCompositeReportletTemplate("GetAllLogEntries");
            LogEntryDocumentCollection logEntriesCollection = compositeReportletDocument.LogEntries;
            LogEntryDocument tmpItem;
            
            // Passes an empty, non-null filter array, so no filter condition is supplied.
            ILogEntriesEnumerator logEntries = Collaboration.Context.GetLogEntries(new FilterCondition[0]);

            // Adds one child document per entry, in enumerator order. When there are no entries,
            // LogEntries is left empty and the document is still returned.
            while (logEntries.MoveNext())
            {
                tmpItem = (LogEntryDocument)logEntriesCollection.AddNewDocument();
                FillItem(tmpItem, logEntries.Current);
            }
            return compositeReportletDocument;
        }

        [IntegrationMethod]
        public AisDocument GetLogEntriesByProcessId(string processRunId)
        {
            EventLoggingDocument compositeReportletDocument = (EventLoggingDocument)GetCompositeReportletTemplate("GetLogEntriesByProcessId");
            LogEntryDocumentCollection logEntriesCollection = compositeReportletDocument.LogEntries;
            LogEntryDocument tmpItem;

            // processRunId is passed on unchecked, so any null handling is left to the context.
            ILogEntriesEnumerator logEntries = Collaboration.Context.GetLogEntries(processRunId);

            while (logEntries.MoveNext())
            {
                tmpItem = (LogEntryDocument)logEntriesCollection.AddNewDocument();
                FillItem(tmpItem, logEntries.Current);
            }
            return compositeReportletDocument;
        }

        [IntegrationMethod]
        public AisDocument GetLogEntriesOneCondition(string processRunId, string logConditionType, string conditionValue)
        {
            EventLoggingDocument compositeReportletDocument = (EventLoggingDocument)GetCompositeReportletTemplate("GetLogEntriesOneCondition");
            LogEntryDocumentCollection logEntriesCollection = compositeReportletDocument.LogEntries;
            LogEntryDocument tmpItem;
            ConditionType convertedLogConditionType = ConditionType.ProcessRunId;
            // Enum.Parse is case-sensitive here. It throws ArgumentException for a name not in
            // ConditionType and ArgumentNullException for null. It also accepts a numeric string
            // such as "1". The earlier ProcessRunId value is always overwritten.
            convertedLogConditionType = (ConditionType)Enum.Parse(typeof(ConditionType), logConditionType);
            ILogEntriesEnumerator logEntries;
            object convertedConditionValue;
            // Only the LogEntryType condition gets a typed value. Every other condition type,
            // CreationDate included, passes the raw string, unlike the two-condition method.
            if (convertedLogConditionType == ConditionType.LogEntryType)
            {
                convertedConditionValue = (LogEntryType)Enum.Parse(typeof(LogEntryType), conditionValue);
            }
            else
            {
                convertedConditionValue = conditionValue;
            }
            logEntries = Collaboration.Context.GetLogEntries(processRunId, convertedLogConditionType, convertedConditionValue);
            while (logEntries.MoveNext())
            {
                tmpItem = (LogEntryDocument)logEntriesCollection.AddNewDocument();
                FillItem(tmpItem, logEntries.Current);
            }
            return compositeReportletDocument;
        }

        [IntegrationMethod]
        public AisDocument GetLogEntriesTwoConditions(string processRunId, string logConditionType, string conditionValue1, string conditionValue2)
        {
            EventLoggingDocument compositeReportletDocument = (EventLoggingDocument)GetCompositeReportletTemplate("GetLogEntriesTwoConditions");
            LogEntryDocumentCollection logEntriesCollection = compositeReportletDocument.LogEntries;
            LogEntryDocument tmpItem;
            ConditionType convertedLogConditionType = ConditionType.ProcessRunId;
            object convertedConditionValue1 = null;
            object convertedConditionValue2 = null;

            // Parsed with the same Enum.Parse rules as the one-condition method, so an unknown
            // name throws before any query runs.
            convertedLogConditionType = (ConditionType)Enum.Parse(typeof(ConditionType), logConditionType);
            if (convertedLogConditionType == ConditionType.LogEntryType)
            {
                convertedConditionValue1 = (LogEntryType)Enum.Parse(typeof(LogEntryType), conditionValue1);
                convertedConditionValue2 = (LogEntryType)Enum.Parse(typeof(LogEntryType), conditionValue2);
            }
            else if (convertedLogConditionType == ConditionType.CreationDate)
            {
                // Parses an XML date string and converts it to UTC. A value carrying an offset is
                // shifted to UTC, and malformed text throws FormatException.
                convertedConditionValue1 = System.Xml.XmlConvert.ToDateTime(conditionValue1, System.Xml.XmlDateTimeSerializationMode.Utc);
                convertedConditionValue2 = System.Xml.XmlConvert.ToDateTime(conditionValue2, System.Xml.XmlDateTimeSerializationMode.Utc);
            }
            else
            {
                convertedConditionValue1 = conditionValue1;
                convertedConditionValue2 = conditionValue2;
            }

            // Passes both converted values to the context in argument order.
            ILogEntriesEnumerator logEntries = Collaboration.Context.GetLogEntries(processRunId, convertedLogConditionType, convertedConditionValue1, convertedConditionValue2);
            while (logEntries.MoveNext())
            {
                tmpItem = (LogEntryDocument)logEntriesCollection.AddNewDocument();
                FillItem(tmpItem, logEntries.Current);
            }
            return compositeReportletDocument;
        }

        /// <summary>
        /// Copies the scalar fields one to one, stores the entry type as its enum name, then adds
        /// one attribute child document for each dictionary pair.
        /// </summary>
        private void FillItem(LogEntryDocument documentItem, ILoggingEntry entry)
        {
            documentItem.Category = entry.Category;
            documentItem.ProcessId = entry.ProcessId;
            documentItem.MachineName = entry.MachineName;
            documentItem.ErrorMessage = entry.ErrorMessage;
            documentItem.ErrorStackTrace = entry.ErrorStackTrace;
            documentItem.UserName = entry.UserName;
            documentItem.CreationDate = entry.CreationDate;
            documentItem.Message = entry.Message;
            // ToString yields the enum member name, the same form Enum.Parse accepts in the
            // condition methods.
            documentItem.LogEntryTypeName = entry.LogEntryType.ToString();
            LogEntryAttributeDocument currentAttribute;
            foreach (DictionaryEntry dictEntry in entry.Attributes)
            {
                currentAttribute = documentItem.Attributes.AddNewDocument();
                // Keys and values are cast to string, so a non-string key or value throws
                // InvalidCastException; null values pass through.
                currentAttribute.AttributeName = (string)dictEntry.Key;
                currentAttribute.AttributeValue = (string)dictEntry.Value;
            }
        }
		#endregion
		#region Properties

		/// <summary>
		/// Every query reaches its log context through this property, so the parent must be set
		/// before any query method runs.
		/// </summary>
		private CollaborationBase Collaboration
		{
			get {return base.Parent;}
		}

		#endregion
		/// <summary>
		/// Empty because the class holds no resources of its own to release.
		/// </summary>
		public override void Dispose()
		{
		}
	}
	#endregion
}
