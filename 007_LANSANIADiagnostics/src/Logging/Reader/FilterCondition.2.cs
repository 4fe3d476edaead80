using System;

namespace LANSANIA.Diagnostics.Logging.Reader
{
	/// <summary>
	/// Container of a filter condition for reading log messages.
	/// </summary>
	[Serializable]
	public class FilterCondition
	{
		private ConditionType conditionType;
		private object conditionValue1;
		private object conditionValue2;
		private bool filterActive;

		/// <summary>
		/// Initializes a new instance of this class.
		/// <remarks>
		/// Constructs a non functional instance!
		/// </remarks>
		/// </summary>
		public FilterCondition()
		{
			// An inactive filter holds no values and skips validation, so readers must check
			// FilterActive before using it.
			filterActive = false;
		}

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="conditionType">The condiotion operator type.</param>
		/// <param name="conditionValue1">The first condition value.</param>
		public FilterCondition(ConditionType conditionType, object conditionValue1)
		{
			// Set fields
			this.conditionType = conditionType;
			this.conditionValue1 = conditionValue1;
			filterActive = true;

			// Input check
			Validate();
		}

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="conditionType">The condiotion operator type.</param>
		/// <param name="conditionValue1">The first condition value.</param>
		/// <param name="conditionValue2">The second condition value.</param>
		public FilterCondition(ConditionType conditionType, object conditionValue1, object conditionValue2)
		{
			// Set fields
			this.conditionType = conditionType;
			this.conditionValue1 = conditionValue1;
			this.conditionValue2 = conditionValue2;
			filterActive = true;

			// Input check
			Validate();
		}
		#region Properties

		/// <summary>
		/// The type of the condition.
		/// </summary>
		public ConditionType ConditionType { get { return conditionType; } }

		/// <summary>
		/// The first condition value.
		/// </summary>
		public object ConditionValue1 { get { return conditionValue1; } }

		/// <summary>
		/// The second condition value.
		/// </summary>
		public object ConditionValue2 { get { return conditionValue2; } }

		/// <summary>
		/// True if the filter is in use; otherwise false.
		/// </summary>
		public bool FilterActive { get { return filterActive; } }
		#endregion Properties

		/// <summary>
		/// Validate input.
		/// </summary>
		/// <exception cref="ArgumentNullException">Something is set to null incorrectly.</exception>
		/// <exception cref="ArgumentException">Something has an incorrect value.</exception>
		protected virtual void Validate()
		{
			// Check conditions
			switch(conditionType)
			{
				case ConditionType.Attributes:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					// Attribute conditions need two strings; both are required and must be
					// strings.
					if (ConditionValue2 == null) throw new ArgumentNullException("ConditionValue2");
					if (!(ConditionValue1 is string))
						throw new ArgumentException(string.Format("The parameter has to be of type {0}.", typeof(string).Name),
							"ConditionValue1");
					if (!(ConditionValue2 is string))
						throw new ArgumentException(string.Format("The parameter has to be of type {0}.", typeof(string).Name),
							"ConditionValue2");
					break;
				}
				case ConditionType.Category:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					if (!(ConditionValue1 is string))
						throw new ArgumentException(string.Format("The parameter has to be of type {0}.", typeof(string).Name),
							"ConditionValue1");
					break;
				}
				case ConditionType.LogEntryType:
				{
					// Error check
					if (!(ConditionValue1 is LogLevel))
						throw new ArgumentException(string.Format("The parameter has to be of type {0}.", typeof(LogLevel).Name),
							"ConditionValue1");
					break;
				}
				// Only the presence of the value is checked here; its type is not validated.
				case ConditionType.ProcessId:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					break;
				}
				case ConditionType.CreationDate:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					// Creation-date conditions need two DateTime values; their order is not
					// checked.
					if (ConditionValue2 == null) throw new ArgumentNullException("ConditionValue2");
					if (!(ConditionValue1 is DateTime))
						throw new ArgumentException(string.Format("The parameter has to be of type {0}.", typeof(DateTime).Name),
							"ConditionValue1");
					if (!(ConditionValue2 is DateTime))
						throw new ArgumentException(string.Format("The parameter has to be of type {0}.", typeof(DateTime).Name),
							"ConditionValue2");
					break;
				}
				case ConditionType.ErrorMessage:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					break;
				}
				case ConditionType.ErrorStackTrace:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					break;
				}
				case ConditionType.MachineName:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					break;
				}
				case ConditionType.Message:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					break;
				}
				case ConditionType.UserName:
				{
					// Error check
					if (ConditionValue1 == null) throw new ArgumentNullException("ConditionValue1");
					// Condition types that have no case here pass without any check.
					break;
				}
			}
		}
	}
}
