/*
 * Holds one criterion for filtering log entries: a condition type plus one or two values. Both
 * constructors store their arguments and then call Validate, which checks, per condition type,
 * that the needed values are non-null and of the expected runtime type, and throws
 * ArgumentException with a resource-based message otherwise. The values have only getters, so once
 * construction succeeds the checked values stay as validated. Validate is virtual, so a derived
 * class can add or replace the checks.
 */
namespace LANSANIA.Adapter.Integration.Logging
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Definition;
	using LANSANIA.Adapter.Integration.Resources;

	/// <summary>
	/// Criteria definition for filtering log entries in <see cref="ILogWriter.GetLogEntries"/> method.
	/// </summary>
	[Serializable]
	public class FilterCondition {
	
		//additional member variables support intergration
		private ConditionType conditionType;
		/// <summary>
		/// First value; for single-value condition types this is the only value Validate inspects.
		/// </summary>
		private object conditionValue1;
		/// <summary>
		/// Second value; stays null when the single-value constructor is used and is only checked
		/// for Attributes and CreationDate.
		/// </summary>
		private object conditionValue2;

		/// <summary>
		/// Creates a Single FilterCondition
		/// </summary>
		/// <param name="conditionType">the condition type</param>
		/// <param name="conditionValue">the condition value</param>
		public FilterCondition(ConditionType conditionType, object conditionValue) {
			conditionValue1 = conditionValue;
			this.conditionType = conditionType;
			// Called last because Validate reads the stored values through the properties; as a
			// virtual call from a constructor, a derived override runs here before the derived
			// constructor's own body.
			Validate();
		}

		/// <summary>
		/// Creates a Multi-value FilterCondition
		/// </summary>
		/// <param name="conditionType">the Condition Type</param>
		/// <param name="conditionValue1">the first value</param>
		/// <param name="conditionValue2">the second value</param>
		public FilterCondition(ConditionType conditionType, object conditionValue1, object conditionValue2) {
			this.conditionType = conditionType;
			this.conditionValue1 = conditionValue1;
			this.conditionValue2 = conditionValue2;
			// A second value passed for a single-value type is kept but not checked; for example,
			// Category with "x" and 5 is accepted.
			Validate();
		}

		/// <summary>
		/// Condition Type of the filter condition.
		/// </summary>
		public ConditionType ConditionType {
			get {
				return conditionType;
			}
		}


        /// <summary>
		/// Condition Value of the filter condition. If the condition type is
        /// BetweenIndex, then it represents the lower bound of index search.
        /// Likewise, if ConditionType is Attributes, then it represents the first 
        /// search text.
		/// </summary>
		public object ConditionValue1 {
			get {
				return conditionValue1;
			}
		}

        /// <summary>
        /// The upper bound of index search for BetweenIndex condition type or the second
        /// search text for Attributes condition type.
        /// </summary>
		public object ConditionValue2 {
			get {
				return conditionValue2;
			}
		}

		/// <summary>
		/// A method that validates the parameters is what is expected 
		/// for the given ConditionType.
		/// </summary>
		protected virtual void Validate() {

			// Each case checks for null before checking the type, so a null value reports the "is
			// null" message rather than the "wrong type" one.
			switch (conditionType) {
    
				// Attributes is a two-value condition: both values must be present and both must
				// be strings.
				case ConditionType.Attributes:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_Attributes_Condition1IsNull.GetString (), "ConditionValue1");
					} 
					if (ConditionValue2 == null)  {
						throw new ArgumentException(Resource_ArgumentException_Condition_Attributes_Condition2IsNull.GetString (), "ConditionValue2");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_Attributes_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					if (!(ConditionValue2 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_Attributes_Condition2WrongType.GetString (typeof(System.String).Name), "ConditionValue2");
					}
					break;

				// Category, like most cases below, needs only a non-null string in the first
				// value.
				case ConditionType.Category:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_Category_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_Attributes_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					break;

				// The first value must be boxed as LogEntryType itself; a plain boxed int fails
				// the is check even if its number matches an enum member.
				case ConditionType.LogEntryType:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_LogEntryType_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is LogEntryType)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_LogEntryType_Condition1WrongType.GetString (typeof(LogEntryType).Name), "ConditionValue1");
					}
					break;
    
				// ProcessId is checked as a string, not a number, so an int process id is rejected
				// here.
				case ConditionType.ProcessId:
					if (ConditionValue1 == null)  {
						throw new ArgumentException(Resource_ArgumentException_Condition_ProcessId_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_ProcessId_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					break;
    
				// CreationDate needs two DateTime values; they are not compared with each other
				// here, so either order passes validation.
				case ConditionType.CreationDate:
					if (ConditionValue1 == null)  {
						throw new ArgumentException(Resource_ArgumentException_Condition_CreationDate_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (ConditionValue2 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_CreationDate_Condition2IsNull.GetString (), "ConditionValue2");
					}
					if (!(ConditionValue1 is System.DateTime)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_CreationDate_Condition1WrongType.GetString (typeof(System.DateTime).Name), "ConditionValue1");
					}
					if (!(ConditionValue2 is System.DateTime)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_CreationDate_Condition2WrongType.GetString (typeof(System.DateTime).Name), "ConditionValue2");
					}
					break;

				// ErrorMessage and the cases after it follow the same single-string rule as
				// Category.
				case ConditionType.ErrorMessage:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_ErrorMsg_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_ErrorMsg_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					break;

				case ConditionType.ErrorStackTrace:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_ErrorMsg_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_ErrorStackTrace_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					break;

				case ConditionType.MachineName:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_MachineName_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_MachineName_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					break;

				case ConditionType.Message:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_Message_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_Message_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					break;

				case ConditionType.UserName:
					if (ConditionValue1 == null) {
						throw new ArgumentException(Resource_ArgumentException_Condition_UserName_Condition1IsNull.GetString (), "ConditionValue1");
					}
					if (!(ConditionValue1 is System.String)) {
						throw new ArgumentException(Resource_ArgumentException_Condition_UserName_Condition1WrongType.GetString (typeof(System.String).Name), "ConditionValue1");
					}
					break;

				// Any condition type without a case, such as BetweenIndex from the property docs,
				// is accepted with any values, including nulls.
				default:
					break;
			}

		}
	}

}
