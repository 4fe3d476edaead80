/*
 * Queues named spooler units, each holding an ordered list of process calls, and runs them. It
 * starts a non-threadsafe unit only when no other non-threadsafe unit is in the running list. A
 * call such as ExecuteProcess builds a unit and queues it through AddSpoolerUnit.
 * StartNextSpoolerUnit then picks startable units and hands each to StartNextSpoolerProcess, which
 * runs one process at a time on a CoreProcessServer. The server's state events drive
 * SpoolerProcessFinished and SpoolerProcessSuspended, and through them FinishSpoolerUnit, which
 * calls StartNextSpoolerUnit again. The queue and spooler state live in spoolerInfo and running
 * units in executionInstances; lock(this) guards unit state and the queue, and
 * lock(executionInstances) guards running-list membership.
 */
using System;
using System.Resources;
using System.Collections;
using System.Collections.Specialized;

using LANSANIA.Adapter;
using LANSANIA.Adapter.Integration;
using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Server.Core;
using LANSANIA.Server.Core.Execution;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Spooler;


namespace LANSANIA.Server.Services.Common
{
	/// <summary>
	/// Queues spooler units and executes their processes.
	/// </summary>
	public class SpoolerServices : ServicesBase, ISpoolerServices, IInfoServices
	{
		//
		// Private members
		//
		CoreCollaborationServer coreCollaborationServer;
		/// <summary>
		/// Holds the queue of units, the spooler-wide ExecutionState that StartNextSpoolerUnit
		/// checks, and the execution history that GetProcessState reads.
		/// </summary>
		SpoolerInfo spoolerInfo;

		/// <summary>
		/// Invoked through OnExecutionStateChanged with a unit name, or with null when a process
		/// server event can't be matched to a unit.
		/// </summary>
		ExecutionStateChangedHandler
			executionStateChanged;

		/// <summary>
		/// Invoked through OnExecutionProgressChanged with the process id string of the reporting
		/// process server.
		/// </summary>
		ExecutionProgressChangedHandler
			processExecutionProgressChanged;

		/// <summary>
		/// Consulted by ProcessServerAbortTimeoutReached; its bool result is returned to the
		/// process server.
		/// </summary>
		AbortTimeoutReachedHandler
			abortTimeoutReached;

		/// <summary>
		/// Raised through OnQueueChanged whenever units are added, removed or may have expired.
		/// </summary>
		EventHandler
			queueChanged;

		/// <summary>
		/// Holds one entry per unit currently bound to a process server; it is looked up by unit
		/// name through the indexer or by process id through GetByProcessId, and it is removed
		/// again when the unit finishes or suspends.
		/// </summary>
		SpoolerExecutionInstanceInfos
			executionInstances;


		/// <summary>
		/// c'tor
		/// </summary>
		/// <param name="coreCollaborationServer">Instance of core collaboration server</param>
		public SpoolerServices(CoreCollaborationServer coreCollaborationServer)
		{
			// The spooler takes its name from the collaboration and starts in None, so nothing
			// runs until Start is called.
			this.coreCollaborationServer = coreCollaborationServer;
			spoolerInfo = new SpoolerInfo();
			spoolerInfo.Name = this.coreCollaborationServer.CollaborationInfo.Name;
			spoolerInfo.DisplayName = this.coreCollaborationServer.CollaborationInfo.DisplayName;
			executionInstances = new SpoolerExecutionInstanceInfos();
			spoolerInfo.ExecutionState = ExecutionState.None;
		}


		#region Start/Stop/Resume/Suspend
		//
		// Start/Stop/Resume/Suspend methods
		//
		internal void Start()
		{
			// The state must be Executing before StartNextSpoolerUnit runs, because that method
			// returns at once in any other state.
			spoolerInfo.ExecutionState = ExecutionState.Executing;
			StartNextSpoolerUnit();
		}

		internal void Stop()
		{
			// Both transitions happen at once. Running units are not aborted here. Queued units
			// stay queued because StartNextSpoolerUnit does nothing while the state is not
			// Executing.
			spoolerInfo.ExecutionState = ExecutionState.Stopping;
			spoolerInfo.ExecutionState = ExecutionState.Stopped;
		}

		internal void Suspend()
		{
			// As with Stop, this only blocks further starts; process servers that are already
			// running are left alone.
			spoolerInfo.ExecutionState = ExecutionState.Suspending;
			spoolerInfo.ExecutionState = ExecutionState.Suspended;
		}

		internal void Resume()
		{
			// No unit is started here. Queued units are picked up on the next StartNextSpoolerUnit
			// call, such as when a unit is added, finishes or is resumed.
			spoolerInfo.ExecutionState = ExecutionState.Resuming;
			spoolerInfo.ExecutionState = ExecutionState.Executing;
		}
		#endregion

		#region Process Execution
		//
		// Process Execution methods
		//
		internal SpoolerProcessInfo ExecuteProcessSynch(string processName, string methodName, params object[] parameters)
		{
			// The synch flag is only stored on the SpoolerProcessInfo and passed to the
			// CoreProcessServer constructor; this method itself does no waiting.
			return ExecuteProcess(processName, methodName, true, parameters);
		}

		internal SpoolerProcessInfo ExecuteProcessAsynch(string processName, string methodName, params object[] parameters)
		{
			return ExecuteProcess(processName, methodName, false, parameters);
		}

		private SpoolerProcessInfo ExecuteProcess(
			string processName, 
			string methodName, 
			bool synchCall, 
			params object[] parameters)
		{
			// An unknown process or method name throws before the try block, so these errors reach
			// the caller instead of being logged.
			ProcessInfo processInfo = coreCollaborationServer.CollaborationInfo.ProcessInfos[processName];
			if (processInfo == null)
				throw new ArgumentException(string.Format("No process named '{0}' exists.", processName));

			SpoolerProcessInfo spoolerProcessInfo;
			ProcessIntegrationMethodInfo methodInfo;

			methodInfo = processInfo.IntegrationMethodInfos[methodName];
			if (methodInfo == null)
				throw new ArgumentException(string.Format("The process '{0}' does not provide a method called '{1}'.", processName, methodName));

			// Any failure while building or queuing the unit is logged and turned into a null
			// result, so callers must check for null.
			try
			{
				SpoolerUnitInfo spoolerUnitInfo = new SpoolerUnitInfo();
				// Gives the unit a name not already in the queue; for example, "Import" becomes
				// "Import1" when "Import" is queued.
				spoolerUnitInfo.Name = GenerateSpoolerUnitCaption(processInfo.Name);
				spoolerUnitInfo.DisplayName = processInfo.DisplayName;
				// The method's thread-safety decides whether this unit may run beside other units
				// or must wait for every other non-threadsafe unit.
				spoolerUnitInfo.IsThreadsafe = methodInfo.IsThreadsafe;

				//
				// Create SpoolerProcessInfo Instance
				//
				spoolerProcessInfo = new SpoolerProcessInfo();
				spoolerProcessInfo.Process								= processInfo.Name;
				spoolerProcessInfo.MethodName							= methodName;
				spoolerProcessInfo.Parameters							= parameters;
				spoolerProcessInfo.SynchCall							= synchCall;
				spoolerProcessInfo.ExecutionApartmentState				= methodInfo.ExecutionApartmentState;

				//
				// Add Process to Spooler Unit info
				//
				spoolerUnitInfo.ProcessesToExecute.Add(spoolerProcessInfo);

				//
				// Add Spooler Unit and start it if there is no other
				// process executed at this time
				//
				AddSpoolerUnit(spoolerUnitInfo);
			}
			catch (Exception ex)
			{
				// The log path is built from the process info's Name property.
				AppendLogEntry(LogLevel.Error, string.Format(AisRes.GetString("SpoolerServices.ExecuteProcess.Failed"), processInfo.Name, methodName), ex, processInfo.GetPath(".", "Name"));
				return null;
			}

			// This is the same instance that was queued; AddSpoolerUnit has set its ProcessId,
			// which callers use with GetProcessState, AbortProcess and the like.
			return spoolerProcessInfo;
		}
		#endregion

		#region Process State
		//
		// Process State methods
		//
		internal ProcessState GetProcessState(SpoolerProcessIdInfo processId, out ProcessExecutionProgress executionProgress)
		{
			// Callers get an empty progress object, not null, when nothing is known about the id.
			executionProgress = new ProcessExecutionProgress();
			ProcessState processState;
			// The id is checked in three places in order under one lock: running instances, then
			// the queue, then the execution history.
			lock (this)
			{
				// The lookup uses only the hash string; the Equals check below confirms that the
				// found process carries the same full id.
				SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances.GetByProcessId(processId.HashId);
				if (spoolerExecutionInstanceInfo != null
					&& spoolerExecutionInstanceInfo.SpoolerProcess != null
					&& spoolerExecutionInstanceInfo.SpoolerProcess.ProcessId.Equals(processId))
				{
					if (spoolerExecutionInstanceInfo.SpoolerProcess.ProcessExecutionProgress != null)
						executionProgress = (ProcessExecutionProgress)spoolerExecutionInstanceInfo.SpoolerProcess.ProcessExecutionProgress;
					// Running unit: Executing and Suspended map directly, Stopping and Stopped
					// report Aborted, and any other state, such as Suspending, reports NotQueued.
					switch (spoolerExecutionInstanceInfo.SpoolerUnit.ExecutionState)
					{
						case ExecutionState.Executing:
							processState = ProcessState.Executing;
							break;
						case ExecutionState.Suspended:
							processState = ProcessState.Suspended;
							break;
						case ExecutionState.Stopped:
							processState = ProcessState.Aborted;
							break;
						case ExecutionState.Stopping:
							processState = ProcessState.Aborted;
							break;
						default:
							processState = ProcessState.NotQueued;
							break;
					}
				}
				else 
				{
					// A queued unit that never started (None) or waits to resume (Resuming) counts
					// as Queued; a suspended unit counts as Suspended, Stopped as Aborted, and
					// anything else as NotQueued.
					if (spoolerInfo.ContainsProcess(processId))
					{
						SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnitForProcess(processId);
						SpoolerProcessInfo spoolerProcessInfo = spoolerInfo.GetSpoolerProcess(processId);
						if (spoolerProcessInfo.ProcessExecutionProgress != null)
							executionProgress = (ProcessExecutionProgress)spoolerProcessInfo.ProcessExecutionProgress;
						if (spoolerUnitInfo.ExecutionState == ExecutionState.Suspended)
							processState = ProcessState.Suspended;
						else if (spoolerUnitInfo.ExecutionState == ExecutionState.Resuming)
							processState = ProcessState.Queued;
						else if (spoolerUnitInfo.ExecutionState == ExecutionState.Stopped)
							processState = ProcessState.Aborted;
						else if (spoolerUnitInfo.ExecutionState == ExecutionState.None)
							processState = ProcessState.Queued;
						else 
							processState = ProcessState.NotQueued;
					}
					else
					{
						// Finished processes are looked up in the history; a failure that was not
						// a user abort reports FinishedWithError.
						SpoolerProcessRunningInfo spoolerProcessRunningInfo = spoolerInfo.ExecutionHistory.Get(processId);
						if (spoolerProcessRunningInfo != null)
						{
							executionProgress = spoolerProcessRunningInfo.ExecutionProgress;
							if (spoolerProcessRunningInfo.FinishedSuccessfully)
								processState = ProcessState.FinishedSuccessfully;
							else if (spoolerProcessRunningInfo.AbortedOnUserRequest)
								processState = ProcessState.Aborted;
							else
								processState = ProcessState.FinishedWithError;
						}
						else
						{
							// An id found nowhere, including an id that was never issued, reports
							// NotQueued.
							processState = ProcessState.NotQueued;
						}
					}
				}
			}
			return processState;
		}
		#endregion

		#region AbortProcess/SuspendProcess/ResumeProcess
		//
		// AbortProcess/SuspendProcess/ResumeProcess methods
		//
		internal void AbortProcess(SpoolerProcessIdInfo processId)
		{
			// A unit counts as executing only while its entry has both a process server and a
			// unit. A suspended unit has been removed from executionInstances, so it takes the
			// queued path.
			lock (this)
			{
				SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances.GetByProcessId(processId.HashId);
				if (spoolerExecutionInstanceInfo != null
					&& spoolerExecutionInstanceInfo.ProcessServer != null
					&& spoolerExecutionInstanceInfo.SpoolerUnit != null)
				{
					AbortExecutingInstance(spoolerExecutionInstanceInfo);
				}
				else
				{
					// If the id is neither running nor queued, nothing happens.
					SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnitForProcess(processId);
					if (spoolerUnitInfo != null)
						AbortQueuedInstance(spoolerUnitInfo);
				}
			}
		}

		internal void SuspendProcess(SpoolerProcessIdInfo processId)
		{
			// Same routing as AbortProcess: a running unit is suspended through its process
			// server, and a queued one by changing its state.
			lock (this)
			{
				SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances.GetByProcessId(processId.HashId);
				if (spoolerExecutionInstanceInfo != null
					&& spoolerExecutionInstanceInfo.ProcessServer != null
					&& spoolerExecutionInstanceInfo.SpoolerUnit != null)
				{
					SuspendExecutingInstance(spoolerExecutionInstanceInfo);
				}
				else
				{
					SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnitForProcess(processId);
					if (spoolerUnitInfo != null)
						SuspendQueuedInstance(spoolerUnitInfo);
				}
			}
		}

		internal void ResumeProcess(SpoolerProcessIdInfo processId)
		{
			// Same routing as AbortProcess; a suspended, started unit is found in the queue and
			// resumed from there.
			lock (this)
			{
				SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances.GetByProcessId(processId.HashId);
				if (spoolerExecutionInstanceInfo != null
					&& spoolerExecutionInstanceInfo.ProcessServer != null
					&& spoolerExecutionInstanceInfo.SpoolerUnit != null)
				{
					ResumeExecutingInstance(spoolerExecutionInstanceInfo);
				}
				else
				{
					SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnitForProcess(processId);
					if (spoolerUnitInfo != null)
						ResumeQueuedInstance(spoolerUnitInfo);
				}
			}
		}
		#endregion

		#region Generating from string input
		/// <summary>
		/// Turns string arguments into typed objects, one per non-return parameter of the method,
		/// in declaration order.
		/// </summary>
		private object[] CreateParameters(string[] parameters, ProcessInfo processInfo, string methodName, bool throwException)
		{
			object[] objectParameters;
			int index = 0;
			// A null argument array is treated as no arguments.
			if (parameters == null)
				objectParameters = new object[0];
			else
				objectParameters = new object[parameters.Length];

			IntegrationMethodInfo integrationMethodInfo = processInfo.IntegrationMethodInfos[methodName];
			if (integrationMethodInfo == null)
				throw new ArgumentException(string.Format("The method '{0}' does not exist in the process '{1}'.", methodName, processInfo.Name));

			IntegrationParameterInfos integrationParameterInfos = integrationMethodInfo.IntegrationParameterInfos;
			// Counts only inputs; for example, a method with two inputs and a return value needs
			// exactly two strings.
			foreach (IntegrationParameterInfo integrationParameterInfo in integrationParameterInfos)
			{
				if (!integrationParameterInfo.IsRetval)
					index ++;
			}
			if (index != objectParameters.Length)
				throw new ArgumentException("The number of parameters is not correct.");

			index = 0;
			foreach (IntegrationParameterInfo integrationParameterInfo in integrationParameterInfos)
			{
				if (!integrationParameterInfo.IsRetval)
				{
					// Each string is converted by the process info into the type named by the
					// parameter's assembly-qualified name.
					objectParameters[index] = processInfo.ConvertProcessParameterToInstance(parameters[index], Type.GetType(integrationParameterInfo.TypeAssemblyQualifiedName));
					index ++;
				}
			}
			return objectParameters;
		}
		#endregion

		#region Log methods
		//
		// Log functions
		//

		internal virtual void AppendLogEntry(LogLevel logLevel, string message, string path)
		{
			// These overloads forward unchanged to the collaboration server's log manager; they
			// are virtual so a subclass can redirect logging.
			coreCollaborationServer.LogManager.Append(logLevel, message, path);
		}

		internal virtual void AppendLogEntry(LogLevel logLevel, string message, string path, StringDictionary attributes)
		{
			coreCollaborationServer.LogManager.Append(logLevel, message, path, attributes);
		}

		internal virtual void AppendLogEntry(LogLevel logLevel, string message, Exception exception, string path)
		{
			// The log manager takes the exception before the message, so the order is swapped
			// here.
			coreCollaborationServer.LogManager.Append(logLevel, exception, message, path);
		}

		internal virtual void AppendLogEntry(LogLevel logLevel, string message, Exception exception, string path, StringDictionary attributes)
		{
			coreCollaborationServer.LogManager.Append(logLevel, exception, message, path, attributes);
		}

		internal virtual void AppendLogEntry(Exception exception, string message, string path)
		{
			coreCollaborationServer.LogManager.Append(exception, message, path);
		}

		internal virtual void AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			coreCollaborationServer.LogManager.Append(exception, message, path, attributes);
		}
		#endregion

		#region ISpoolerService implementations
		//
		// ISpoolerService implementations
		//
		SpoolerProcessInfo ISpoolerServices.ExecuteProcessAsynch(string processName, string methodName, params string[] parameters)
		{
			// A string[] binds directly to the object[] params parameter through array covariance,
			// so the strings are passed on unconverted.
			return ExecuteProcessAsynch(processName, methodName, parameters);
		}

		SpoolerProcessInfo ISpoolerServices.ExecuteProcessSynch(string processName, string methodName, params string[] parameters)
		{
			return ExecuteProcessSynch(processName, methodName, parameters);
		}

		/// <summary>
		/// The remaining ISpoolerServices members forward to the internal methods of the same name.
		/// </summary>
		ProcessState ISpoolerServices.GetProcessState(SpoolerProcessIdInfo processId, out ProcessExecutionProgress executionProgress)
		{
			return GetProcessState(processId, out executionProgress);
		}

		void ISpoolerServices.AbortProcess(SpoolerProcessIdInfo processId)
		{
			AbortProcess(processId);
		}

		void ISpoolerServices.SuspendProcess(SpoolerProcessIdInfo processId)
		{
			SuspendProcess(processId);
		}

		void ISpoolerServices.ResumeProcess(SpoolerProcessIdInfo processId)
		{
			ResumeProcess(processId);
		}

		void ISpoolerServices.AbortSpoolerUnit(string name)
		{
			AbortSpoolerUnit(name);
		}

		void ISpoolerServices.SuspendSpoolerUnit(string name)
		{
			SuspendSpoolerUnit(name);
		}

		void ISpoolerServices.ResumeSpoolerUnit(string name)
		{
			ResumeSpoolerUnit(name);
		}

		void ISpoolerServices.Start()
		{
			Start();
		}

		void ISpoolerServices.Resume()
		{
			Resume();
		}

		void ISpoolerServices.Suspend()
		{
			Suspend();
		}

		void ISpoolerServices.Stop()
		{
			Stop();
		}

		SpoolerInfo ISpoolerServices.GetSpoolerInfo()
		{
			return spoolerInfo;
		}
		#endregion

		#region IInfoService implementations
		//
		// IInfoService implementations
		//
		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path)
		{
			// The cast keeps the numeric value, so LogEntryType and LogLevel must keep matching
			// underlying values.
			AppendLogEntry((LogLevel)logEntryType, message, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, path, attributes);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path);
		}

		void IInfoServices.AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, string path, StringDictionary attributes)
		{
			AppendLogEntry((LogLevel)logEntryType, message, exception, path, attributes);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path)
		{
			AppendLogEntry(exception, message, path);
		}

		void IInfoServices.AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
		{
			AppendLogEntry(exception, message, path, attributes);
		}
		#endregion

		#region Start Next SpoolerUnit
		//
		// Start Next SpoolerUnit
		//
		private SpoolerUnitInfo[] GetExecutableItems()
		{
			// Collects the units that may start now: at most one non-threadsafe unit placed first,
			// then every startable threadsafe unit in queue order.
			SpoolerUnitInfo spoolerUnitInfo;
			SpoolerUnitInfo blockingSpoolerUnitInfo = null;
			SpoolerUnitInfo[] executableItems;
			ArrayList otherExecutableItems = new ArrayList();
			int i;
			int j;
			// Additional lock to ensure that there is only one call per time
			lock (this)
			{
				// The count is re-read on each pass because expired units are removed while
				// iterating.
				for (j = 0; j < spoolerInfo.GetNumberOfSpoolerUnits(); j++)
				{
					spoolerUnitInfo = spoolerInfo.GetSpoolerUnit(j);
					// An expired unit is dropped from the queue and the scheduler is told it
					// finished. A scheduler failure is only logged, so the scan continues.
					if (spoolerUnitInfo.ExpirationDate < DateTime.UtcNow)
					{
						spoolerInfo.RemoveSpoolerUnit(spoolerUnitInfo);
						LogDebug("Removed SpoolerUnit {0} since it has expired", spoolerUnitInfo.DisplayName);
						try
						{
							coreCollaborationServer.ScheduleServices.SpoolerUnitFinished(spoolerUnitInfo);
						}
						catch (Exception ex)
						{
							LogError(ex, "Error informing the scheduler about finished spooler unit '{0}'.", spoolerUnitInfo.DisplayName);
						}
						// Stepping back makes the loop read the same index again after the
						// removal.
						j--;
						continue;
					}
					// A unit can start if it never ran (None), is waiting to resume (Resuming), or
					// was asked to abort while suspended (Stopping with no running instance). In
					// the last case it must be resumed so the abort can go through its process
					// server.
					if (spoolerUnitInfo.ExecutionState.Equals(ExecutionState.None)
						|| spoolerUnitInfo.ExecutionState.Equals(ExecutionState.Resuming)
						|| (spoolerUnitInfo.ExecutionState.Equals(ExecutionState.Stopping)
							&& executionInstances[spoolerUnitInfo.Name] == null))
					{
						// Only the first non-threadsafe unit in the queue is taken; later ones
						// wait for a later pass.
						if (spoolerUnitInfo.IsThreadsafe == false)
						{
							if (blockingSpoolerUnitInfo == null)
								blockingSpoolerUnitInfo = spoolerUnitInfo;
						}
						else
							otherExecutableItems.Add(spoolerUnitInfo);
					}
				}
			}
			// Example: a queue [A non-threadsafe, B threadsafe, C non-threadsafe, D threadsafe]
			// yields [A, B, D].
			i = 0;
			if (blockingSpoolerUnitInfo != null)
			{
				executableItems = new SpoolerUnitInfo[otherExecutableItems.Count + 1];
				executableItems[i++] = blockingSpoolerUnitInfo;
			}
			else 
				executableItems = new SpoolerUnitInfo[otherExecutableItems.Count];
			foreach (SpoolerUnitInfo spoolerUnit in otherExecutableItems)
				executableItems[i++] = spoolerUnit;
			return executableItems;
		}

		internal SpoolerProcessIdInfo AddSpoolerUnit(SpoolerUnitInfo spoolerUnit)
		{
			// Every process gets a fresh GUID id and a reset result, even if the caller set them
			// before.
			SpoolerProcessIdInfo returnValue = null;
			// Add ProcessId
			foreach (SpoolerProcessInfo spoolerProcess in spoolerUnit.ProcessesToExecute)
			{
				spoolerProcess.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.None;
				spoolerProcess.ProcessId = CreateNewProcessId();
			}
			// The first process's id is returned; a unit with no processes returns null.
			if (spoolerUnit.ProcessesToExecute.Count > 0)
				returnValue = spoolerUnit.ProcessesToExecute[0].ProcessId;

			spoolerUnit.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.None;
			// Only the queue insertion is locked; the start attempt below takes its own locks.
			lock (this)
			{
				spoolerInfo.AddSpoolerUnit(spoolerUnit);
			}
			LogDebug("SpoolerUnit '{0}' added with {1} processes to execute", spoolerUnit.DisplayName, spoolerUnit.ProcessesToExecute.Count);
			// The queue change is announced before the start attempt. An empty unit is finished
			// straight away by StartNextSpoolerProcess once it starts.
			OnQueueChanged();
			StartNextSpoolerUnit();
			return returnValue;
		}

		internal string GenerateSpoolerUnitCaption(string defaultValue)
		{
			// Appends an increasing counter until the name is free; for example, with "Job" and
			// "Job1" queued, the result is "Job2".
			SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnit(defaultValue);
			string result = defaultValue;
			int index = 0;
			while (spoolerUnitInfo != null)
			{
				index ++;
				result = defaultValue + index;
				spoolerUnitInfo = spoolerInfo.GetSpoolerUnit(result);
			}
			return result;
		}

		private SpoolerProcessIdInfo CreateNewProcessId()
		{
			// The GUID string is the HashId that process server events and the GetByProcessId
			// lookups use.
			SpoolerProcessIdInfo id = new SpoolerProcessIdInfo();
			id.HashId = Guid.NewGuid().ToString();
			return id;
		}
		#endregion

		#region AbortSpoolerProcess/AbortSpoolerUnit
		void AbortExecutingInstance(SpoolerExecutionInstanceInfo executionInstance)
		{
			// Nothing happens unless the process server is Executing. The unit is set to Stopping
			// first, so the Stopped event later makes SpoolerProcessFinished mark the unit
			// Aborted.
			if (executionInstance.ProcessServer.ExecutionState == ExecutionState.Executing)
			{
				executionInstance.SpoolerUnit.SetExecutionState(ExecutionState.Stopping);
				try
				{
					executionInstance.ProcessServer.AbortProcess();
				}
				catch
				{
					// If the abort call throws, the unit goes back to Executing and the exception
					// reaches the caller.
					executionInstance.SpoolerUnit.SetExecutionState(ExecutionState.Executing);
					throw;
				}
			}
		}

		void AbortQueuedInstance(SpoolerUnitInfo spoolerUnit)
		{
			// The outcome depends on whether the unit ever started, that is, whether a suspended
			// process server is parked on it.
			switch (spoolerUnit.ExecutionState)
			{
				case ExecutionState.None:
					// A unit that never started has no process server, so it is stopped and
					// removed from the queue at once.
					spoolerUnit.SetExecutionState(ExecutionState.Stopped);
					// Remove SpoolerUnitInfo from Queue
					lock (this)
						spoolerInfo.RemoveSpoolerUnit(spoolerUnit);
					OnQueueChanged();
					break;
				case ExecutionState.Resuming:
				case ExecutionState.Suspended:
					// A started, suspended unit keeps its process server, so it is only set to
					// Stopping. GetExecutableItems then selects it, and StartNextSpoolerUnit
					// resumes and aborts it.
					if (spoolerUnit.Unstarted)
					{
						spoolerUnit.SetExecutionState(ExecutionState.Stopped);
						// Remove SpoolerUnitInfo from Queue
						lock (this)
							spoolerInfo.RemoveSpoolerUnit(spoolerUnit);
						OnQueueChanged();
					}
					else
					{
						spoolerUnit.SetExecutionState(ExecutionState.Stopping);
						OnExecutionStateChanged(spoolerUnit.Name, ExecutionState.Stopping);
					}
					break;
				case ExecutionState.Executing:
				case ExecutionState.Suspending:
				default:
					// In these states there is no running instance to abort directly, so only the
					// state is set to Stopping and announced.
					spoolerUnit.SetExecutionState(ExecutionState.Stopping);
					OnExecutionStateChanged(spoolerUnit.Name, ExecutionState.Stopping);
					break;
			}
			// The unit's result is Aborted in every branch.
			spoolerUnit.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.Aborted;
			// A start attempt follows because a slot may be free or a Stopping unit may now be
			// startable. The lock(this) calls above re-enter the caller's lock, which Monitor
			// allows.
			StartNextSpoolerUnit();
		}
		#endregion

		#region SuspendSpoolerProcess/SuspendSpoolerUnit
		void SuspendExecutingInstance(SpoolerExecutionInstanceInfo executionInstance)
		{
			// Same pattern as AbortExecutingInstance; the Suspended event that follows is handled
			// by SpoolerProcessSuspended, which parks the process server on the unit.
			if (executionInstance.ProcessServer.ExecutionState == ExecutionState.Executing)
			{
				executionInstance.SpoolerUnit.SetExecutionState(ExecutionState.Suspending);
				try
				{
					executionInstance.ProcessServer.SuspendProcess();
				}
				catch
				{
					executionInstance.SpoolerUnit.SetExecutionState(ExecutionState.Executing);
					throw;
				}
			}
		}

		void SuspendQueuedInstance(SpoolerUnitInfo spoolerUnit)
		{
			// Units that are already suspending, suspended, stopping or stopped are left as they
			// are.
			switch (spoolerUnit.ExecutionState)
			{
				case ExecutionState.Suspending:
				case ExecutionState.Suspended:
				case ExecutionState.Stopping:
				case ExecutionState.Stopped:
					break;
				default:
					// Any other state becomes Suspended, which GetExecutableItems does not select,
					// so the unit stays in the queue.
					spoolerUnit.SetExecutionState(ExecutionState.Suspended);
					OnExecutionStateChanged(spoolerUnit.Name, ExecutionState.Suspended);
					break;
			}
		}
		#endregion

		#region ResumeSpoolerProcess/ResumeSpoolerUnit
		void ResumeExecutingInstance(SpoolerExecutionInstanceInfo executionInstance)
		{
			// The process server is resumed first and the unit is marked Executing only after the
			// call returns; if it throws, the unit state is unchanged.
			if (executionInstance.ProcessServer.ExecutionState.Equals(ExecutionState.Suspending)
				|| executionInstance.ProcessServer.ExecutionState.Equals(ExecutionState.Suspended))
			{
				executionInstance.ProcessServer.ResumeProcess();
				executionInstance.SpoolerUnit.SetExecutionState(ExecutionState.Executing);
			}
		}

		void ResumeQueuedInstance(SpoolerUnitInfo spoolerUnit)
		{
			switch (spoolerUnit.ExecutionState)
			{
				// Only Suspended units are handled. An unstarted unit goes back to None and starts
				// fresh; a started one becomes Resuming, so StartNextSpoolerUnit reattaches its
				// parked process server.
				case ExecutionState.Suspended:
					if (spoolerUnit.Unstarted)
					{
						spoolerUnit.SetExecutionState(ExecutionState.None);
						OnExecutionStateChanged(spoolerUnit.Name, ExecutionState.None);
					}
					else
					{
						spoolerUnit.SetExecutionState(ExecutionState.Resuming);
						OnExecutionStateChanged(spoolerUnit.Name, ExecutionState.Resuming);
					}
					break;
			}
			// The start attempt runs whatever the state was, so a resumed unit is picked up right
			// away while the spooler is Executing.
			StartNextSpoolerUnit();
		}
		#endregion

		#region (Abort/Suspend/Resume)SpoolerUnit
		void AbortSpoolerUnit(string name)
		{
			lock (this)
			{
				// Same routing as AbortProcess, but by unit name: the indexer finds a running
				// unit, and GetSpoolerUnit finds a queued one.
				SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances[name];
				if (spoolerExecutionInstanceInfo != null 
					&& spoolerExecutionInstanceInfo.ProcessServer != null
					&& spoolerExecutionInstanceInfo.SpoolerUnit != null)
				{
					AbortExecutingInstance(spoolerExecutionInstanceInfo);
				}
				else
				{
					SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnit(name);
					if (spoolerUnitInfo != null)
						AbortQueuedInstance(spoolerUnitInfo);
				}
			}
		}

		void SuspendSpoolerUnit(string name)
		{
			lock (this)
			{
				// Same routing as SuspendProcess, by unit name.
				SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances[name];
				if (spoolerExecutionInstanceInfo != null 
					&& spoolerExecutionInstanceInfo.ProcessServer != null
					&& spoolerExecutionInstanceInfo.SpoolerUnit != null)
				{
					SuspendExecutingInstance(spoolerExecutionInstanceInfo);
				}
				else
				{
					SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnit(name);
					if (spoolerUnitInfo != null)
						SuspendQueuedInstance(spoolerUnitInfo);
				}
			}
		}

		void ResumeSpoolerUnit(string name)
		{
			lock (this)
			{
				// Same routing as ResumeProcess, by unit name.
				SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances[name];
				if (spoolerExecutionInstanceInfo != null 
					&& spoolerExecutionInstanceInfo.ProcessServer != null
					&& spoolerExecutionInstanceInfo.SpoolerUnit != null)
				{
					ResumeExecutingInstance(spoolerExecutionInstanceInfo);
				}
				else
				{
					SpoolerUnitInfo spoolerUnitInfo = spoolerInfo.GetSpoolerUnit(name);
					if (spoolerUnitInfo != null)
						ResumeQueuedInstance(spoolerUnitInfo);
				}
			}
		}
		#endregion

		#region Non threadsafe methods
		private bool IsNonThreadsafeUnitRunning()
		{
			// Uses the same lock as the adds and removes on executionInstances. Entries whose unit
			// is null are skipped, because FinishSpoolerUnit clears the unit before removing the
			// entry.
			lock (executionInstances)
			{
				foreach (SpoolerExecutionInstanceInfo spoolerUnitExecItem in executionInstances)
				{
					if (spoolerUnitExecItem.SpoolerUnit != null && spoolerUnitExecItem.SpoolerUnit.IsThreadsafe == false)
						return true;
				}
			}
			return false;
		}
		#endregion
		private void StartNextSpoolerUnit()
		{
			// Only the spooler-wide state gates starting here; Stop and Suspend work through this
			// check.
			if (!spoolerInfo.ExecutionState.Equals(ExecutionState.Executing))
				// no more executions for the collaboration server instance.
				return;

			SpoolerUnitInfo[] executableItems = GetExecutableItems();
			// Raised after the scan, since GetExecutableItems may have removed expired units.
			OnQueueChanged();

			foreach (SpoolerUnitInfo spoolerUnit in executableItems)
			{
				// Threadsafe units always qualify. A non-threadsafe unit qualifies only if no
				// non-threadsafe unit is currently in executionInstances.
				if (spoolerUnit.IsThreadsafe
					|| (!spoolerUnit.IsThreadsafe && !IsNonThreadsafeUnitRunning()))
				{
					ExecutionState oldState;
					// The state is checked again under the lock, because another thread may have
					// started or changed the unit since the snapshot. A unit already in
					// executionInstances is skipped.
					lock (this)
					{
						oldState = spoolerUnit.ExecutionState;
						if (!(oldState.Equals(ExecutionState.None)
							|| oldState.Equals(ExecutionState.Resuming)
							|| oldState.Equals(ExecutionState.Stopping))
							|| executionInstances[spoolerUnit.Name] != null)
							continue;
						// The unit is marked Executing while the lock is still held, so a
						// concurrent caller's recheck skips it.
						spoolerUnit.SetExecutionState(ExecutionState.Executing);
					}
					spoolerUnit.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.Executing;

					SpoolerExecutionInstanceInfo newSpoolerExecutionInstance = new SpoolerExecutionInstanceInfo(spoolerUnit);
					lock (executionInstances)
					{
						if (!executionInstances.Contains(newSpoolerExecutionInstance))
							executionInstances.Add(newSpoolerExecutionInstance);
					}

					// A parked CoreProcessServer means the unit was suspended mid-process, so that
					// process is resumed. Otherwise the unit starts from its first process and
					// gets its StartDate.
					if (newSpoolerExecutionInstance.SpoolerUnit.CoreProcessServer != null)
					{
						LogDebug("Resume Spooler Unit '{0}'", newSpoolerExecutionInstance.SpoolerUnit.DisplayName);
						ResumeSpoolerProcess(newSpoolerExecutionInstance);
					}
					else
					{
						newSpoolerExecutionInstance.SpoolerUnit.StartDate = DateTime.UtcNow;
						LogDebug("Start SpoolerUnit '{0}'", newSpoolerExecutionInstance.SpoolerUnit.DisplayName);
						StartNextSpoolerProcess(newSpoolerExecutionInstance);
					}

					// A unit selected while Stopping was a suspended unit asked to abort. It is
					// resumed and then aborted at once, so its process server reports Stopped and
					// SpoolerProcessFinished closes the unit as Aborted.
					if (oldState.Equals(ExecutionState.Stopping))
						AbortExecutingInstance(newSpoolerExecutionInstance);
				}
			}
		}

		void FinishSpoolerUnit(SpoolerExecutionInstanceInfo executionInstance)
		{
			// Every step up to the removal runs under lock(this). A failed history save, scheduler
			// notice or queueChanged handler is logged and does not stop the unit from finishing.
			lock (this)
			{
				spoolerInfo.RemoveSpoolerUnit(executionInstance.SpoolerUnit);
				// The parked process server is dropped so the unit recorded in history holds no
				// server reference.
				executionInstance.SpoolerUnit.CoreProcessServer = null;
				executionInstance.SpoolerUnit.EndDate = DateTime.UtcNow;
				coreCollaborationServer.SpoolerHistoryInfos.Add(executionInstance.SpoolerUnit);
				// Save History
				try
				{
					coreCollaborationServer.SaveHistory();
				}
				catch (Exception ex)
				{
					LogWarning(ex, "Error writing history after spooler unit '{0}' finished.", executionInstance.SpoolerUnit.DisplayName);
				}

				// Inform Scheduler of spooler unit end when it was scheduled
				if (!String.IsNullOrEmpty(executionInstance.SpoolerUnit.ScheduleName))
				{
					try
					{
						coreCollaborationServer.ScheduleServices.SpoolerUnitFinished(executionInstance.SpoolerUnit);
					}
					catch (Exception ex)
					{
						LogError(ex, "Error informing the scheduler about finished spooler unit '{0}'.", executionInstance.SpoolerUnit.DisplayName);
					}
				}

				try
				{
					OnQueueChanged();
				}
				catch (Exception ex)
				{
					LogWarning(ex, "Error in queueChanged event handler after spooler unit '{0}' finished.", executionInstance.SpoolerUnit.DisplayName);
				}

				LogDebug("Finished execution of Spooler Unit '{0}'", executionInstance.SpoolerUnit.DisplayName);

				// The entry is cleared before it is removed from executionInstances, so
				// IsNonThreadsafeUnitRunning ignores it in the meantime.
				executionInstance.SpoolerUnit = null;
				executionInstance.SpoolerProcess = null;
				lock (executionInstances)
					executionInstances.Remove(executionInstance);
			}
			// The start attempt runs after the lock is released, and it may start a unit that was
			// waiting for this one's slot.
			StartNextSpoolerUnit();
		}

		#region StartNextSpoolerProcess()
		private void StartNextSpoolerProcess(SpoolerExecutionInstanceInfo executionInstance)
		{
			// A unit with no processes left finishes immediately.
			if (executionInstance.SpoolerUnit.ProcessesToExecute.Count == 0)
			{
				FinishSpoolerUnit(executionInstance);
				return;
			}

			ScheduleInfo scheduleInfo;
			ProcessInfo processInfo;

			// Sometimes the process has been deleted and some problem occur
			// therefore the missing process will be catched and produce a
			// meaningful log message. Hence the core will disable the process
			// rather than hanging in and not completing the spooler unit.
			foreach (SpoolerProcessInfo sp in executionInstance.SpoolerUnit.ProcessesToExecute)
			{
				try
				{
					// Search process info
					processInfo = coreCollaborationServer.ProcessInfoServices.GetProcessInfo(sp.Process);
					// Is process configuted?
					if (!processInfo.IsConfigured)
						throw new ArgumentException(string.Format("Process {0} is not configured.", sp.Process));
				}
				catch (ArgumentException)
				{
					//
					// schedule
					//
					scheduleInfo = coreCollaborationServer.CollaborationInfo.ScheduleInfos[executionInstance.SpoolerUnit.Name];
					if (scheduleInfo != null)
					{
						// Schedule exists then disable it!
						AppendLogEntry(LogLevel.Error, string.Format("Process '{0}' may be deleted or not configured. Schedule '{1}' will be disabled.", sp.Process, scheduleInfo.Name), scheduleInfo.GetPath(".", "Name"));
						FinishSpoolerUnit(executionInstance);
						coreCollaborationServer.ScheduleServices.RemoveAndDisableSchedule(scheduleInfo);
					}
					else
					{
						AppendLogEntry(LogLevel.Error, string.Format("Process '{0}' may be deleted or not configured.", sp.Process), executionInstance.SpoolerUnit.GetPath(".", "Name"));
						FinishSpoolerUnit(executionInstance);
					}
					// The unit ends here without running any of its remaining processes.
					return;
				}
			}

			// The head of the list is the current process; it stays in the list until
			// SpoolerProcessFinished removes it.
			executionInstance.SpoolerProcess = executionInstance.SpoolerUnit.ProcessesToExecute[0];
			executionInstance.SpoolerProcess.StartDate = DateTime.UtcNow;
			executionInstance.SpoolerProcess.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.Executing;
			// Each process gets its own CoreProcessServer, built from the stored call settings.
			executionInstance.ProcessServer = new CoreProcessServer(coreCollaborationServer, executionInstance.SpoolerProcess.Process, executionInstance.SpoolerUnit.Name, executionInstance.SpoolerProcess.SynchCall, executionInstance.SpoolerProcess.ExecutionApartmentState);
			executionInstance.ProcessServer.MethodName = executionInstance.SpoolerProcess.MethodName;
			executionInstance.ProcessServer.Parameters = executionInstance.SpoolerProcess.Parameters;
			// The id hash is how the state and progress events are matched back to this instance
			// through GetByProcessId.
			executionInstance.ProcessServer.ProcessId = executionInstance.SpoolerProcess.ProcessId.HashId;
			// These handlers are removed in SpoolerProcessFinished; they stay attached while the
			// unit is suspended.
			executionInstance.ProcessServer.ExecutionStateChanged += new ProcessExecutionStateChangedHandler(ProcessServerExecutionStateChanged);
			executionInstance.ProcessServer.ExecutionProgressChanged += new ProcessExecutionProgressChangedHandler(ProcessServerExecutionProgressChanged);
			executionInstance.ProcessServer.AbortTimeoutReached += new AbortTimeoutReachedHandler(ProcessServerAbortTimeoutReached);
			LogDebug("About to start executing process '{0}' from spooler unit '{1}'", executionInstance.SpoolerProcess.Process, executionInstance.SpoolerUnit.DisplayName);
			executionInstance.ProcessServer.StartProcess();
		}
		#endregion

		#region ResumeSpoolerProcess()
		private void ResumeSpoolerProcess(SpoolerExecutionInstanceInfo executionInstance)
		{
			// The parked server still has its event handlers attached, and its process is still
			// the head of ProcessesToExecute.
			executionInstance.ProcessServer = executionInstance.SpoolerUnit.CoreProcessServer as CoreProcessServer;
			executionInstance.SpoolerProcess = executionInstance.SpoolerUnit.ProcessesToExecute[0];
			LogDebug("About to resume process '{0}' from spooler unit '{1}'", executionInstance.SpoolerProcess.Process, executionInstance.SpoolerUnit.DisplayName);
			executionInstance.ProcessServer.ResumeProcess();
		}

		private void SpoolerProcessSuspended(SpoolerExecutionInstanceInfo executionInstance)
		{
			// A Suspended event for an unknown id gives null; in that case no unit is parked, but
			// a start attempt still follows.
			if (executionInstance != null)
			{
				executionInstance.SpoolerUnit.SetExecutionState(ExecutionState.Suspended);
				// The process server is parked on the unit for a later resume, and the unit's
				// result stays Executing.
				executionInstance.SpoolerUnit.CoreProcessServer = executionInstance.ProcessServer;
				executionInstance.SpoolerUnit.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.Executing;
				executionInstance.SpoolerUnit = null;
				executionInstance.SpoolerProcess = null;
				executionInstance.ProcessServer = null;
				// Removing the entry frees the slot, so a waiting non-threadsafe unit can start
				// while this one is suspended.
				lock (executionInstances)
					executionInstances.Remove(executionInstance);
			}
			StartNextSpoolerUnit();
		}
		#endregion

		#region SpoolerProcessFinished()
		private void SpoolerProcessFinished(SpoolerExecutionInstanceInfo executionInstance)
		{
			// The finished process moves from the head of ProcessesToExecute to ProcessesExecuted,
			// together with its result, description, exception and progress.
			executionInstance.SpoolerUnit.ProcessesToExecute.RemoveFirst(1);
			executionInstance.SpoolerProcess.EndDate = DateTime.UtcNow;
			executionInstance.SpoolerProcess.ExecutionDescription = executionInstance.ProcessServer.ExecutionDescription;
			executionInstance.SpoolerProcess.ExecutionException = executionInstance.ProcessServer.ExecutionException;
			executionInstance.SpoolerProcess.ExecutionResult = executionInstance.ProcessServer.ExecutionResult;
			executionInstance.SpoolerProcess.ProcessExecutionProgress = executionInstance.ProcessServer.ExecutionProgress;
			executionInstance.SpoolerUnit.ProcessesExecuted.Add(executionInstance.SpoolerProcess);
			ExecutionResult executionResult = (ExecutionResult)executionInstance.ProcessServer.ExecutionResult;
			// The handlers and the disposed server are dropped before the next process gets a new
			// server.
			executionInstance.ProcessServer.ExecutionStateChanged -= new ProcessExecutionStateChangedHandler(ProcessServerExecutionStateChanged);
			executionInstance.ProcessServer.ExecutionProgressChanged -= new ProcessExecutionProgressChangedHandler(ProcessServerExecutionProgressChanged);
			executionInstance.ProcessServer.AbortTimeoutReached -= new AbortTimeoutReachedHandler(ProcessServerAbortTimeoutReached);
			executionInstance.ProcessServer.Dispose();
			executionInstance.ProcessServer = null;

			// An abort request takes priority over the process's own result. Any non-successful
			// result ends the unit and leaves later processes unrun. For example, if the second of
			// three processes fails, two are recorded as executed, the third stays queued, and the
			// unit result is FinishedWithError.
			if (executionInstance.SpoolerUnit.ExecutionState.Equals(ExecutionState.Stopping)
				|| executionInstance.SpoolerUnit.ExecutionState.Equals(ExecutionState.Stopped))
			{
				executionInstance.SpoolerUnit.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.Aborted;
				FinishSpoolerUnit(executionInstance);
			}
			else if (executionResult != LANSANIA.Server.Definition.ExecutionResult.FinishedSuccessfully)
			{
				executionInstance.SpoolerUnit.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.FinishedWithError;
				FinishSpoolerUnit(executionInstance);
			}
			else if (executionInstance.SpoolerUnit.ProcessesToExecute.Count.Equals(0))
			{
				executionInstance.SpoolerUnit.ExecutionResult = (int)LANSANIA.Server.Definition.ExecutionResult.FinishedSuccessfully;
				FinishSpoolerUnit(executionInstance);
			}
			else	
				StartNextSpoolerProcess(executionInstance);
		}
		#endregion

		#region ProcessServer event handlers
		private void ProcessServerExecutionStateChanged(string processId, ExecutionState executionState)
		{
			// The id is the HashId string set on the process server; listeners get the unit name,
			// or null when no running unit matches.
			SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances.GetByProcessId(processId);
			OnExecutionStateChanged((spoolerExecutionInstanceInfo != null && spoolerExecutionInstanceInfo.SpoolerUnit != null) ? spoolerExecutionInstanceInfo.SpoolerUnit.Name : null, executionState);
			// Stopped leads to the finish path and Suspended to the parking path; other states are
			// only forwarded.
			switch (executionState)
			{
				case ExecutionState.Stopped:
					SpoolerProcessFinished(spoolerExecutionInstanceInfo);
					break;
				case ExecutionState.Suspended:
					SpoolerProcessSuspended(spoolerExecutionInstanceInfo);
					break;
			}
		}

		private void ProcessServerExecutionProgressChanged(string processId, ProcessExecutionProgress processExecutionProgress)
		{
			SpoolerExecutionInstanceInfo spoolerExecutionInstanceInfo = executionInstances.GetByProcessId(processId);
			// The latest progress is stored on the process so GetProcessState can report it.
			if (spoolerExecutionInstanceInfo != null && spoolerExecutionInstanceInfo.SpoolerProcess != null)
				spoolerExecutionInstanceInfo.SpoolerProcess.ProcessExecutionProgress = processExecutionProgress;
			OnExecutionProgressChanged(processId, processExecutionProgress);
		}

		private bool ProcessServerAbortTimeoutReached()
		{
			// With no subscriber, the answer to the process server is true.
			if (abortTimeoutReached == null)
				return true;
			return abortTimeoutReached();
		}
		#endregion

		#region ExecutionStateChanged/ProcessExecutionProgressChanged/QueueChanged event invocation
		private void OnExecutionStateChanged(string spoolerUnitName, ExecutionState newExecutionState)
		{
			if (executionStateChanged != null)
				executionStateChanged(spoolerUnitName, newExecutionState);
		}

		private void OnExecutionProgressChanged(string processName, ProcessExecutionProgress processExecutionProgress)
		{
			if (processExecutionProgressChanged != null)
				processExecutionProgressChanged(processName, processExecutionProgress);
		}
		#endregion

		#region OnQueueChanged()
		private void OnQueueChanged()
		{
			// Listeners receive this spooler as sender and empty arguments.
			if (queueChanged != null)
				queueChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Private log methods
		//
		// Log Methods
		//
		private void LogDebug(string format, params object[] parameter)
		{
			// The message is built with string.Format, so braces in the format must match the
			// supplied arguments.
			string message = string.Format(format, parameter);
			coreCollaborationServer.LogManager.Append(LogLevel.Debug, message);
		}
		
		private void LogDebug(Exception exception, string format, params object[] parameter)
		{
			string message = string.Format(format, parameter);
			// These exception overloads log with an empty path.
			coreCollaborationServer.LogManager.Append(LogLevel.Debug, exception, message, string.Empty);
		}

		private void LogWarning(Exception exception, string format, params object[] parameter)
		{
			string message = string.Format(format, parameter);
			coreCollaborationServer.LogManager.Append(LogLevel.Warning, exception, message, string.Empty);
		}

		private void LogError(Exception exception, string format, params object[] parameter)
		{
			string message = string.Format(format, parameter);
			coreCollaborationServer.LogManager.Append(LogLevel.Error, exception, message, string.Empty);
		}
		#endregion
	}
}
