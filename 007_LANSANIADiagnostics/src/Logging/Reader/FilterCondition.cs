using System;

namespace LANSANIA.Diagnostics.Logging.Reader
{
    /// <summary>
    /// One test applied by FilteredEventFileEnumerator. Values are not checked here, so a wrong
    /// count or type fails only while filtering, with an index or cast exception.
    /// </summary>
    [Serializable]
    public class FilterCondition
    {
        private ConditionType conditionType;
        private object[] conditionValues;

        /// <summary>
        /// Passing an explicit null array stores null, and both ConditionValue getters then throw.
        /// </summary>
        public FilterCondition(ConditionType conditionType, params object[] conditionValues)
        {
            this.conditionType = conditionType;
            this.conditionValues = conditionValues;
        }

        /// <summary>
        /// ConditionType determines which ConditionValues are expected.
        /// <list>
        ///	<item>
        ///		<term>Attributes</term>
        ///			<description>[0] Key, [1] Value</description>
        ///	</item>
        ///	<item>
        ///		<term>Category</term>
        ///			<description>[0] Category</description>
        ///	</item>
        ///	<item>
        ///		<term>ErrorMessage</term>
        ///			<description>[0] ErrorMessage</description>
        ///	</item>
        ///	<item>
        ///		<term>ErrorStackTrace</term>
        ///			<description>[0] ErrorStackTrace</description>
        ///	</item>
        ///	<item>
        ///		<term>LogEntryType</term>
        ///			<description>[0] LogLevel</description>
        ///	</item>
        ///	<item>
        ///		<term>CreationDate</term>
        ///			<description>[0] From DateTime, [1] To DateTime</description>
        ///	</item>
        ///	<item>
        ///		<term>ProcessId</term>
        ///			<description>[0] ProcessId</description>
        ///	</item>
        ///	<item>
        ///		<term>MachineName</term>
        ///			<description>[0] MachineName</description>
        ///	</item>
        ///	<item>
        ///		<term>Message</term>
        ///			<description>[0] Message</description>
        ///	</item>
        ///	<item>
        ///		<term>Username</term>
        ///			<description>[0] Username</description>
        ///	</item>
        /// </list>
        /// </summary>
        public ConditionType ConditionType
        {
            get { return this.conditionType; }
            set { this.conditionType = value; }
        }
        /// <summary>
        /// Types must match the casts in FilteredEventFileEnumerator. All text kinds take strings,
        /// including ProcessId. LogEntryType takes a LogLevel, and CreationDate takes two DateTime
        /// values.
        /// </summary>
        public object[] ConditionValues
        {
            get { return this.conditionValues; }
            set { this.conditionValues = value; }
        }
        
        /// <summary>
        /// Throws IndexOutOfRangeException when no values were given.
        /// </summary>
        public object ConditionValue1
        {
            get { return this.conditionValues[0]; }
        }

        /// <summary>
        /// Only valid if ConditionType is Attributes or CreationDate
        /// </summary>
        public object ConditionValue2
        {
            // Requires at least two values.
            get { return this.conditionValues[1]; }
        }
    }
}
