/*
 * Narrows the base enumeration to entries that satisfy every given filter condition. MoveNext
 * keeps advancing the base cursor until IsValidLoggingEntry accepts the current entry or the file
 * runs out. Without conditions it behaves exactly like the base enumerator.
 */
using System;

namespace LANSANIA.Diagnostics.Logging.Reader
{
    [Serializable]
    public class FilteredEventFileEnumerator : EventFileEnumerator
    {
        private FilterCondition[] filterConditions;
        private bool notFiltered = false;

        public FilteredEventFileEnumerator(string fileName)
            : base(fileName)
        {
            notFiltered = true;
        }

        public FilteredEventFileEnumerator(string fileName, params FilterCondition[] filterConditions)
            : base(fileName)
        {
            // A null or empty condition array means no filtering and leaves filterConditions null;
            // MoveNext then never calls the checks that would read it.
            if (filterConditions == null 
                || filterConditions.Length == 0)
            {
                notFiltered = true;
                return;
            }

            notFiltered = false;
            this.filterConditions = filterConditions;
        }

        #region IEnumerator Members

        public override bool MoveNext()
        {
            if (notFiltered)
            {
                return base.MoveNext();
            }


            LoggingEntry loggingEntry;
            do
            {
                if (!base.MoveNext())
                {
                    return false;
                }

                // Uses the base Current, so the entry tested is the one just reached. When the
                // base runs out, false is returned and the cursor sits past the end.
                loggingEntry = this.Current;
            } while (!IsValidLoggingEntry(loggingEntry));

            return true;
        }

        protected virtual bool IsValidLoggingEntry(LoggingEntry loggingEntry)
        {
            // Conditions are combined with AND, and the first mismatch rejects the entry. A
            // condition value of the wrong type throws InvalidCastException, and a condition
            // without values throws when ConditionValue1 is read.
            foreach (FilterCondition condition in filterConditions)
            {
                switch (condition.ConditionType)
                {
                    case ConditionType.Attributes:
                        string attributeName = (string)condition.ConditionValue1;
                        string attributeValue = (string)condition.ConditionValue2;
                        // An entry matches only if the key exists and its value is not null and
                        // equals the given value; a null condition value therefore never matches.
                        if (!loggingEntry.Attributes.ContainsKey(attributeName))
                            return false;

                        if (loggingEntry.Attributes[attributeName] == null)
                            return false;

                        if (!loggingEntry.Attributes[attributeName].Equals(attributeValue))
                            return false;

                        break;
                    case ConditionType.Category:
                        string categoryName = (string)condition.ConditionValue1;
                        if (loggingEntry.Category != categoryName)
                            return false;

                        break;
                    case ConditionType.LogEntryType:
                        LogLevel logLevel = (LogLevel)condition.ConditionValue1;
                        // Flag test: a condition of Error|Warning accepts entries with either
                        // level.
                        if ((loggingEntry.LogLevel & logLevel) == 0)
                            return false;

                        break;
                    case ConditionType.ProcessId:
                        // The condition value must be a string; the cast fails for a numeric id.
                        string processId = (string)condition.ConditionValue1;
                        if (loggingEntry.ProcessId != processId)
                            return false;

                        break;
                    case ConditionType.CreationDate:
                        DateTime fromCreationDate = (DateTime)condition.ConditionValue1;
                        DateTime toCreationDate = (DateTime)condition.ConditionValue2;
                        DateTime loggingEntryCreationDate = loggingEntry.Created;

                        //set the date to universal format
                        if (fromCreationDate != DateTime.MinValue)
                            fromCreationDate = fromCreationDate.ToUniversalTime();
                        if (toCreationDate != DateTime.MinValue)
                            toCreationDate = toCreationDate.ToUniversalTime();

                        // Both bounds are inclusive. From and To are converted to UTC first unless
                        // equal to DateTime.MinValue, which is kept so it still works as an open
                        // lower bound. A MinValue To, however, rejects any entry created after it.
                        if (DateTime.Compare(loggingEntryCreationDate, fromCreationDate) < 0 ||
                            DateTime.Compare(loggingEntryCreationDate, toCreationDate) > 0)
                            return false;

                        break;
                    case ConditionType.ErrorMessage:
                        string errorMessage = (string)condition.ConditionValue1;
                        // Entries without an exception never match error-message or stack-trace
                        // conditions.
                        if (loggingEntry.ExceptionWrapper == null)
                            return false;
                        if (loggingEntry.ExceptionWrapper.Message != errorMessage)
                            return false;
                        
                        break;
                    case ConditionType.ErrorStackTrace:
                        string errorStackTrace = (string)condition.ConditionValue1;
                        if (loggingEntry.ExceptionWrapper == null)
                            return false;
                        if (loggingEntry.ExceptionWrapper.StackTrace != errorStackTrace)
                            return false;

                        break;
                    case ConditionType.MachineName:
                        string machineName = (string)condition.ConditionValue1;
                        // Machine name, message and user name use plain string equality, so case
                        // and whitespace must match exactly.
                        if (loggingEntry.MachineName != machineName)
                            return false;

                        break;
                    case ConditionType.Message:
                        string message = (string)condition.ConditionValue1;
                        if (loggingEntry.Message != message)
                            return false;

                        break;
                    case ConditionType.UserName:
                        string userName = (string)condition.ConditionValue1;
                        if (loggingEntry.UserName != userName)
                            return false;

                        break;
                }
            }

            return true;
        }
        #endregion
   }
}
