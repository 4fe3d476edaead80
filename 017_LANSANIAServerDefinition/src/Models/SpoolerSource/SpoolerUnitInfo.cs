/*
 * Serializable record of one spooler run: its schedule, dates, priority, execution state and
 * result, plus two process lists for what is still to run and what has already run. Priority and
 * execution state are stored as integers and exposed as enums through properties that are excluded
 * from the configuration model. SetExecutionState is the method that keeps the Unstarted flag in
 * step with the state.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition;
namespace LANSANIA.Server.Definition.Models.SpoolerSource
{
	[Serializable]
	public class SpoolerUnitInfo : NamedConfigurationModelBase
	{
		public SpoolerUnitInfo() : base("SpoolerProcess")
		{
			displayName = String.Empty;
			// A new unit starts now in UTC, has no end date yet (MinValue), never expires
			// (MaxValue) and is marked unstarted.
			startDate = DateTime.UtcNow;
			endDate = DateTime.MinValue;
			expirationDate = DateTime.MaxValue;
			unstarted = true;
			// Priority 2 and execution state 0 are read back through the Priority and
			// ExecutionState enum casts.
			spoolerUnitPriority = 2;
			spoolerUnitExecutionState = 0;
			// Both process lists are parented to the unit and exposed through get-only properties,
			// so they can be filled but not replaced.
			processesToExecute = new SpoolerProcessInfos();
			processesToExecute.SetParent(this);
			processesExecuted = new SpoolerProcessInfos();
			processesExecuted.SetParent(this);
			scheduleName = String.Empty;
			executionResult = 0;
			executionDescription = String.Empty;
			isThreadsafe = false;
		}

		/// <summary>
		/// Unstarted flips to false the first time Running is set and is never set back here. For
		/// example, a new unit given Running and then another state ends with Unstarted false and
		/// that later state's integer value.
		/// </summary>
		public void SetExecutionState(ExecutionState executionState)
		{
			if (Unstarted && executionState.Equals(ExecutionState.Running))
			{
				Unstarted = false;
			}
			SpoolerUnitExecutionState = (int)executionState;
		}

		[ConfigExclude]
		public object CoreProcessServer
		{
			get
			{
				return coreProcessServer;
			}
			set
			{
				coreProcessServer = value;
			}
		}

		[ConfigExclude]
		public Priority Priority
		{
			get
			{
				// This is a plain cast of the stored integer, so a value that matches no enum
				// member still casts without error.
				return (Priority)SpoolerUnitPriority;
			}
		}

		[ConfigExclude]		
		public ExecutionState ExecutionState
		{
			get
			{
				return (ExecutionState)SpoolerUnitExecutionState;
			}
		}

		private object coreProcessServer = null;

		private string displayName;

		public string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = Intern(value);
			}
		}

		private DateTime startDate;

		public DateTime StartDate
		{
			get
			{
				return startDate;
			}
			set
			{
				startDate = value;
			}
		}

		private DateTime endDate;

		public DateTime EndDate
		{
			get
			{
				return endDate;
			}
			set
			{
				endDate = value;
			}
		}

		private DateTime expirationDate;

		public DateTime ExpirationDate
		{
			get
			{
				return expirationDate;
			}
			set
			{
				expirationDate = value;
			}
		}

		private bool unstarted;

		public bool Unstarted
		{
			get
			{
				return unstarted;
			}
			set
			{
				unstarted = value;
			}
		}

		private int spoolerUnitPriority;

		public int SpoolerUnitPriority
		{
			get
			{
				return spoolerUnitPriority;
			}
			set
			{
				spoolerUnitPriority = value;
			}
		}

		private int spoolerUnitExecutionState;

		public int SpoolerUnitExecutionState
		{
			get
			{
				return spoolerUnitExecutionState;
			}
			set
			{
				spoolerUnitExecutionState = value;
			}
		}

		private SpoolerProcessInfos processesToExecute;

		public SpoolerProcessInfos ProcessesToExecute
		{
			get
			{
				return processesToExecute;
			}
		}

		private SpoolerProcessInfos processesExecuted;

		public SpoolerProcessInfos ProcessesExecuted
		{
			get
			{
				return processesExecuted;
			}
		}

		private string scheduleName;

		public string ScheduleName
		{
			get
			{
				return scheduleName;
			}
			set
			{
				scheduleName = Intern(value);
			}
		}

		private int executionResult;

		public int ExecutionResult
		{
			get
			{
				return executionResult;
			}
			set
			{
				executionResult = value;
			}
		}

		private string executionDescription;

		public string ExecutionDescription
		{
			get
			{
				return executionDescription;
			}
			set
			{
				executionDescription = Intern(value);
			}
		}

		private bool isThreadsafe;

		public bool IsThreadsafe
		{
			get
			{
				return isThreadsafe;
			}
			set
			{
				isThreadsafe = value;
			}
		}
		
		new public SpoolerUnitInfo Clone()
		{
			return (SpoolerUnitInfo)base.Clone();
		}
	}
}
