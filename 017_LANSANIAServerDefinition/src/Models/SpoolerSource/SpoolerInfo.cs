using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Adapter.Data.Definition;


namespace LANSANIA.Server.Definition.Models.SpoolerSource
{
	/// <summary>
	/// This class provides information about spooler units at runtime / display time. Spooler execution
	/// information and future plans can be accessed through these instances.
	/// </summary>
	[System.Serializable] 
	public class SpoolerInfo : NamedConfigurationModelBase
	{
		#region Member Variables

		/// <summary>
		/// Name displayed to the end user.
		/// </summary>	 
		private string displayName;

		/// <summary>
		/// Spooler state
		/// </summary>
		private int spoolerExecutionState;

		/// <summary>
		/// Information about pending spooler units.
		/// </summary>
		private SpoolerUnitInfos spoolerUnitInfos;

		/// <summary>
		/// History of already executed schedule entries and their execution summaries.
		/// </summary>
		private SpoolerProcessRunningHistory executionHistory;

		/// <summary>
		/// List of generated process ids.
		/// </summary>
		private System.Collections.ArrayList processIds;

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		//------------------
		public SpoolerInfo()
		{
			displayName = string.Empty;
			spoolerExecutionState = 0;
			spoolerUnitInfos = new SpoolerUnitInfos();
			// The unit list is parented to this object so GetPath can climb from it. The execution
			// history is left without a parent.
			spoolerUnitInfos.SetParent(this);
			executionHistory = new SpoolerProcessRunningHistory();
			processIds = new System.Collections.ArrayList();
		}

		#endregion
		
		#region Properties
		
		/// <summary>
		/// Execution state
		/// </summary>
		[ConfigExclude]
		//--------------------------------------------------
		public ExecutionState ExecutionState
		{
			// The state is stored as an int, so any integer round-trips through this cast even if
			// no ExecutionState member has that value. Only SpoolerExecutionState takes part in
			// XML and cloning, because this property is excluded.
			get { return (ExecutionState)this.SpoolerExecutionState;}
			set { this.SpoolerExecutionState = (int)value; }
		}

		/// <summary>
		/// Name displayed to the end user.
		/// </summary>	 
		//---------------------------------------------------------
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = Intern(value); }
		}

		/// <summary>
		/// Spooler state
		/// </summary>
		//--------------------------------------------------------------
		public int SpoolerExecutionState
		{
			get { return spoolerExecutionState; }
			set { spoolerExecutionState = value; }
		}

		/// <summary>
		/// History of already executed schedule entries and their execution summaries.
		/// Returns a <see cref="LANSANIA.Server.Definition.Models.SpoolerSource.SpoolerProcessRunningHistory"/> instance.
		/// </summary>
		[ConfigExclude]
		//------------------------------------------------------------------------
		public SpoolerProcessRunningHistory ExecutionHistory
		{
			// The property has no setter, so reflection cannot write it. PropertyInfo.SetValue
			// would throw for a read-only property, which is why it carries ConfigExclude.
			get { return executionHistory; }
		}

		#endregion

		#region Non-Virtual Methods

		/// <summary>
		/// Determines, whether the spooler contains the process with process id <paramref name="processId"/>.
		/// Returns true on success, false otherwise.
		/// </summary>
		/// <param name="processId">Process id.</param>
		/// <returns></returns>
		//---------------------------------------------------
		public bool ContainsProcess(SpoolerProcessIdInfo processId)
		{
			foreach(SpoolerProcessIdInfo id in processIds)
			{
				// Ids are compared with Equals, so SpoolerProcessIdInfo's equality decides a
				// match.
				if (processId.Equals(id))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the spooler unit for process with process id <paramref name="processId"/>.
		/// </summary>
		/// <param name="processId">Process id.</param>
		/// <returns></returns>
		//----------------------------------------------------------------------------------------------
		public SpoolerUnitInfo GetSpoolerUnitForProcess(SpoolerProcessIdInfo processId)
		{
			// The first unit that lists the process wins. Only pending processes are searched, not
			// executed ones.
			foreach(SpoolerUnitInfo unit in spoolerUnitInfos)
			{
				foreach(SpoolerProcessInfo processInfo in unit.ProcessesToExecute)
				{
					if (processInfo.ProcessId.Equals(processId))
					{
						return unit;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the spooler process with process id <paramref name="processId"/>.
		/// </summary>
		/// <param name="processId"></param>
		/// <returns></returns>
		//-----------------------------------------------------------------------------
		public SpoolerProcessInfo GetSpoolerProcess(SpoolerProcessIdInfo processId)
		{
			foreach(SpoolerUnitInfo unit in spoolerUnitInfos)
			{
				foreach(SpoolerProcessInfo processInfo in unit.ProcessesToExecute)
				{
					if (processInfo.ProcessId.Equals(processId))
					{
						return processInfo;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a spooler unit
		/// </summary>
		/// <param name="spoolerUnit"></param>
		//-------------------------------------------------------------------
		public void AddSpoolerUnit(SpoolerUnitInfo spoolerUnit)
		{
			spoolerUnitInfos.Add(spoolerUnit);
			foreach(SpoolerProcessInfo p in spoolerUnit.ProcessesToExecute)
			{
				// Only pending process ids are recorded. Ids added to the unit later are not
				// tracked here.
				processIds.Add(p.ProcessId);
			}
		}

		/// <summary>
		/// Removes a spooler unit
		/// </summary>
		/// <param name="spoolerUnit"></param>
		//-------------------------------------------------------------------
		public void RemoveSpoolerUnit(SpoolerUnitInfo spoolerUnit)
		{
			spoolerUnitInfos.Remove(spoolerUnit);

			SpoolerProcessRunningInfo processRunningInfo = null;
			SpoolerProcessInfo processInfo = null;

			// The history records a single entry per unit, taken from the first executed process,
			// or else from the first pending one. A unit with neither is removed with no history
			// entry, and its ids are not cleared.
			if (spoolerUnit.ProcessesExecuted.Count > 0)
			{
				processInfo = spoolerUnit.ProcessesExecuted[0];
			}
			else if (spoolerUnit.ProcessesToExecute.Count > 0)
			{
				processInfo = spoolerUnit.ProcessesToExecute[0];
			}
			else
			{
				return;
			}

			processRunningInfo = new SpoolerProcessRunningInfo();
			processRunningInfo.ProcessId = processInfo.ProcessId;
			// ExecutionResult 3 counts as success and 4 as failure. Every other value is treated
			// as aborted on user request.
			if (spoolerUnit.ExecutionResult == 3)
			{
				processRunningInfo.FinishedSuccessfully = true;
				processRunningInfo.AbortedOnUserRequest = false;
			}
			else if (spoolerUnit.ExecutionResult == 4)
			{
				processRunningInfo.FinishedSuccessfully = false;
				processRunningInfo.AbortedOnUserRequest = false;
			}
			else
			{
				processRunningInfo.FinishedSuccessfully = false;
				processRunningInfo.AbortedOnUserRequest = true;
			}
			
			if (processInfo.ProcessExecutionProgress != null)
			{
				processRunningInfo.ExecutionProgress = (LANSANIA.Adapter.Integration.ProcessExecutionProgress)processInfo.ProcessExecutionProgress;
			}

			ExecutionHistory.Add(processRunningInfo);

			foreach(SpoolerProcessInfo p in spoolerUnit.ProcessesToExecute)
			{
				// ArrayList.Remove drops only the first equal entry. This matches one Add per
				// process in AddSpoolerUnit.
				processIds.Remove(p.ProcessId);
			}
			foreach(SpoolerProcessInfo p in spoolerUnit.ProcessesExecuted)
			{
				processIds.Remove(p.ProcessId);
			}
		}

		/// <summary>
		/// Indexer
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		//-------------------------------------------------
		public SpoolerUnitInfo GetSpoolerUnit(int index)
		{
			return spoolerUnitInfos[index];
		}

		/// <summary>
		/// Operator for indexing with string based indexers
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		//---------------------------------------------
		public SpoolerUnitInfo GetSpoolerUnit(string name)
		{
			return spoolerUnitInfos[name];
		}
		
		/// <summary>
		/// Gets the number of spooler units
		/// </summary>
		/// <returns></returns>
		//-----------------------------------------
		public int GetNumberOfSpoolerUnits()
		{
			return spoolerUnitInfos.Count;
		}

		/// <summary>
		/// Clone method
		/// </summary>
		/// <returns></returns>
		//-----------------------------------
		public new SpoolerInfo Clone()
		{
			// Goes through the base deep clone, so spoolerUnitInfos, processIds and
			// executionHistory are not copied unless they are reflected properties. The clone gets
			// freshly constructed ones.
			return (SpoolerInfo)base.Clone();
		}
		#endregion
	}
}
