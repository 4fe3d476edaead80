/*
 * Describes one schedule for running processes: a Recurrence code, the weekdays as a bit mask in
 * RunOnDays, start and end values, a pause, error handling flags and the names of the processes to
 * run. It also carries the results of the last execution. Process names are stored as one
 * semicolon-joined string, ProcessesList, which the Processes property splits and joins. The seven
 * RunOnX properties are views onto RunOnDays. NextExecution and NextExecutionEnd carry
 * ConfigProperty(Permanent=false), while the persistent properties carry no attribute.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using System.Data.Odbc;
using LANSANIA.Server.Definition.Services.Exceptions;
using System.Text;


namespace LANSANIA.Server.Definition.Models
{
	[Serializable]
	public class ScheduleInfo : DocumentBase
	{
		#region Constructors

		/// <summary>
		/// Every counter and flag starts at zero or false and every date at DateTime.MinValue. Only
		/// PauseBetween starts at 1, and ProcessesList starts as an empty string, not null.
		/// </summary>
		public ScheduleInfo()
		{
			this.recurrence = 0;
			this.enabled = false;
			this.runOnDays = 0;
			this.startTime = 0;
			this.endTime = 0;
			this.pauseBetween = 1;
			this.continueOnError = false;
			this.repeatOnError = false;
			this.scheduledManual = false;
			this.processesList = String.Empty;
			this.lastExecution = DateTime.MinValue;
			this.executionResult = 0;
			this.processesExecuted = 0;
			this.processesFailed = 0;
			this.processesNotExecuted = 0;
			this.nextExecution = DateTime.MinValue;
			this.nextExecutionEnd = DateTime.MinValue;
		}

		#endregion

		/// <summary>
		/// Recurrence values as the int that Recurrence holds.
		/// </summary>
		public sealed class RecurrenceType
		{
			/// <summary>
			/// Exposes the RunOnce value of the RecurrenceType enum as an int constant, so it can
			/// be compared with the int Recurrence directly.
			/// </summary>
			public const int Once = (int)LANSANIA.Server.Definition.RecurrenceType.RunOnce;

			/// <summary>
			/// Private constructor: the class only carries constants and cannot be instantiated.
			/// </summary>
			private RecurrenceType()
			{
			}
		}

		#region Private vars

		private int recurrence;
		private bool enabled;
		/// <summary>
		/// Bit mask of DaysOfWeek flags. The RunOnX properties each set or clear a single bit.
		/// </summary>
		private int runOnDays;
		private int startTime;
		private int endTime;
		private int pauseBetween;
		private bool continueOnError;
		private bool repeatOnError;
		private bool scheduledManual;
		private string processesList;
		private DateTime lastExecution;
		private int executionResult;
		private int processesExecuted;
		private int processesFailed;
		private int processesNotExecuted;
		private DateTime nextExecution;
		private DateTime nextExecutionEnd;

		#endregion

		#region Persistent Properties

		public int Recurrence 
		{
			get { return this.recurrence; }
			set { this.recurrence = value; }
		}
		public bool Enabled 
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>
		/// Assigning here replaces all day bits at once, while each RunOnX setter changes one.
		/// </summary>
		public int RunOnDays 
		{
			get { return this.runOnDays; }
			set { this.runOnDays = value; }
		}
		public int StartTime 
		{
			get { return this.startTime; }
			set { this.startTime = value; }
		}
		public int EndTime 
		{
			get { return this.endTime; }
			set { this.endTime = value; }
		}
		public int PauseBetween 
		{
			get { return this.pauseBetween; }
			set { this.pauseBetween = value; }
		}

		public bool ContinueOnError 
		{
			get { return this.continueOnError; }
			set { this.continueOnError = value; }
		}

		public bool RepeatOnError 
		{
			get { return this.repeatOnError; }
			set { this.repeatOnError = value; }
		}

		public bool ScheduledManual 
		{
			get { return this.scheduledManual; }
			set { this.scheduledManual = value; }
		}

		public string ProcessesList 
		{
			get { return this.processesList; }
			set { this.processesList = Intern(value); }
		}

		public DateTime LastExecution 
		{
			get { return this.lastExecution; }
			set { this.lastExecution = value; }
		}
		public int ExecutionResult 
		{
			get { return this.executionResult; }
			set { this.executionResult = value; }
		}
		public int ProcessesExecuted 
		{
			get { return this.processesExecuted; }
			set { this.processesExecuted = value; }
		}
		public int ProcessesFailed 
		{
			get { return this.processesFailed; }
			set { this.processesFailed = value; }
		}
		public int ProcessesNotExecuted 
		{
			get { return this.processesNotExecuted; }
			set { this.processesNotExecuted = value; }
		}
		#endregion
		#region Non Persistent Properties

		[ConfigExclude]
		public string[] Processes 
		{
			get 
			{
				// Splits on ';' on every read, so editing the returned array does not change the
				// schedule. An empty ProcessesList gives an array holding one empty string, not an
				// empty array; only a null list gives zero entries.
				if (ProcessesList != null)
					return ProcessesList.Split(';');
				else
					return new string[0];
			}
			set 
			{
				// A null assignment is ignored and keeps the current list.
				if (value != null)
				{
					StringBuilder sb = new StringBuilder();
					// A name that itself contains ';' is not escaped, so reading Processes back
					// splits it into several entries.
					foreach (string processName in value)
					{
						// Every name gets a leading ';' and the first one is then cut: {"A","B"}
						// builds ";A;B" and stores "A;B". An empty array leaves the builder empty
						// and stores an empty string.
						sb.Append(';');
						sb.Append(processName);
					}
					if (sb.Length > 0)
					{
						sb.Remove(0, 1);
					}
					ProcessesList = sb.ToString();
				}
			}
		}

		[ConfigExclude]
		public bool RunOnSunday 
		{
			// Each RunOnX property tests or changes only its own DaysOfWeek bit and leaves the other
			// days in RunOnDays untouched.
			get { return (this.RunOnDays & (int)DaysOfWeek.Sunday) != 0; }
			// Setting true twice keeps one bit set, since OR with a bit that is already set
			// changes nothing; setting false on a day that is already clear changes nothing
			// either.
			set 
			{
				if(value)
					this.RunOnDays = this.RunOnDays | (int)DaysOfWeek.Sunday;
				else
					this.RunOnDays = this.RunOnDays & ~(int)DaysOfWeek.Sunday;
			}
		}
		[ConfigExclude]
		public bool RunOnMonday 
		{
			get { return (this.RunOnDays & (int)DaysOfWeek.Monday) != 0; }
			set 
			{
				if(value)
					this.RunOnDays = this.RunOnDays | (int)DaysOfWeek.Monday;
				else
					this.RunOnDays = this.RunOnDays & ~(int)DaysOfWeek.Monday;
			}
		}
		[ConfigExclude]
		public bool RunOnTuesday 
		{
			get { return (this.RunOnDays & (int)DaysOfWeek.Tuesday) != 0; }
			set 
			{
				if(value)
					this.RunOnDays = this.RunOnDays | (int)DaysOfWeek.Tuesday;
				else
					this.RunOnDays = this.RunOnDays & ~(int)DaysOfWeek.Tuesday;
			}
		}
		[ConfigExclude]
		public bool RunOnWednesday 
		{
			get { return (this.RunOnDays & (int)DaysOfWeek.Wednesday) != 0; }
			set 
			{
				if(value)
					this.RunOnDays = this.RunOnDays | (int)DaysOfWeek.Wednesday;
				else
					this.RunOnDays = this.RunOnDays & ~(int)DaysOfWeek.Wednesday;
			}
		}
		[ConfigExclude]
		public bool RunOnThursday 
		{
			get { return (this.RunOnDays & (int)DaysOfWeek.Thursday) != 0; }
			set 
			{
				if(value)
					this.RunOnDays = this.RunOnDays | (int)DaysOfWeek.Thursday;
				else
					this.RunOnDays = this.RunOnDays & ~(int)DaysOfWeek.Thursday;
			}
		}
		[ConfigExclude]
		public bool RunOnFriday 
		{
			get { return (this.RunOnDays & (int)DaysOfWeek.Friday) != 0; }
			set 
			{
				if(value)
					this.RunOnDays = this.RunOnDays | (int)DaysOfWeek.Friday;
				else
					this.RunOnDays = this.RunOnDays & ~(int)DaysOfWeek.Friday;
			}
		}
		[ConfigExclude]
		public bool RunOnSaturday 
		{
			get { return (this.RunOnDays & (int)DaysOfWeek.Saturday) != 0; }
			set 
			{
				if(value)
					this.RunOnDays = this.RunOnDays | (int)DaysOfWeek.Saturday;
				else
					this.RunOnDays = this.RunOnDays & ~(int)DaysOfWeek.Saturday;
			}
		}

		#endregion

		#region Non Persistent Properties

		/// <summary>
		/// The constructor starts it at DateTime.MinValue, like NextExecutionEnd below.
		/// </summary>
		[ConfigProperty(Permanent=false)]
		public DateTime NextExecution
		{
			get { return nextExecution; }
			set { nextExecution = value; }
		}

		[ConfigProperty(Permanent = false)]
		public DateTime NextExecutionEnd
		{
			get { return nextExecutionEnd; }
			set { nextExecutionEnd = value; }
		}

		#endregion
	
		#region Persistent methods

		/// <summary>
		/// The explicit cast throws InvalidCastException if the base copy is of another type.
		/// </summary>
		public ScheduleInfo Clone()
		{
			return (ScheduleInfo)base.Clone();
		}

		#endregion
	}
}
