/*
 * Runs one process of a collaboration on a dedicated execution thread and moves it through
 * execution states, reporting each change to subscribers and to the process info. The constructor
 * looks up the process info by name, builds the execution thread without starting it and
 * subscribes to the process info's progress and suspend-accepted events. StartProcess starts that
 * thread once, from Undefined, and in synchronous mode blocks until it ends. The thread runs
 * Execute, which calls the process method, records a result code, description and exception, logs,
 * sends a notification mail and saves the collaboration. Abort and suspend requests set the state
 * and start one observer thread that escalates after a timeout; the execution and observer threads
 * share the thread fields and the state, and each clears the fields as it finishes.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;

using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;

using LANSANIA.Diagnostics.Logging;

using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Toolkit;

using LANSANIA.Server.Resources;

namespace LANSANIA.Server.Core.Execution
{
	/// <summary>
	/// Derives from MarshalByRefObject so remote callers work through a proxy, and
	/// InitializeLifetimeService returning null keeps that proxy from expiring by lease.
	/// </summary>
	public class CoreProcessServer : MarshalByRefObject, IDisposable, INotificationServices
	{
		/// <summary>
		/// Created in the constructor and set to null when execution ends or is given up, so every
		/// later use checks it for null first.
		/// </summary>
		private Thread executionThread = null;
		private ThreadStart processExecution = null;
		private string processName;
		/// <summary>
		/// In seconds. An abort that never finishes is waited out three times: the observer sleeps
		/// this long, AbortRequestTimeoutReached joins for it, then AbortExecutionThread sleeps for
		/// it again; with the default 20 that is about 60 seconds.
		/// </summary>
		private int abortTimeout = 20;
		/// <summary>
		/// In seconds; ObserveSuspendRequest polls once a second until this many seconds have
		/// passed.
		/// </summary>
		private int suspendTimeout = 10;
		/// <summary>
		/// At most one observer runs at a time, because AbortProcess and SuspendProcess only start
		/// one while this is null.
		/// </summary>
		private Thread observerThread = null;
		private ThreadStart observerExecution = null;
		private ProcessInfo processInfo = null;

		private ExecutionState executionState = ExecutionState.Undefined;
		/// <summary>
		/// Last snapshot reported by the process; its four counters go into every log entry written
		/// at the end of a run.
		/// </summary>
		private ProcessExecutionProgress executionProgress;

		/// <summary>
		/// Backing delegates of the public events; each is invoked only after a null check.
		/// </summary>
		private ProcessExecutionStateChangedHandler processExecutionStateChanged = null;
		private ProcessExecutionProgressChangedHandler processExecutionProgressChanged = null;
		private AbortTimeoutReachedHandler processAbortTimeoutReached = null;

		private CoreCollaborationServer coreCollaborationServer;
		private string methodName;
		private object[] parameters;
		/// <summary>
		/// Exists only while a synchronous StartProcess is waiting; ProcessExecution sets it in its
		/// finally block to release that caller.
		/// </summary>
		private AutoResetEvent processExecutionAutoEvent;
		/// <summary>
		/// When true, StartProcess blocks the caller until the execution thread has finished.
		/// </summary>
		private bool synchCall;
		private ApartmentState processApartmentState;

		// the process id used for logging
		private string processId = null;

		// result
		private int executionResult = 0;
		/// <summary>
		/// Stays null or empty on success and cancellation, and holds the failure message after an
		/// exception.
		/// </summary>
		private string executionDescription = null;
		private Exception executionException = null;

		private event ProcessExecutionStateChangedHandler executionStateChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				processExecutionStateChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				processExecutionStateChanged -= value;
			}
		}

		private event ProcessExecutionProgressChangedHandler progressChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				processExecutionProgressChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				processExecutionProgressChanged -= value;
			}
		}

		private event AbortTimeoutReachedHandler abortTimeoutReached
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				processAbortTimeoutReached += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				processAbortTimeoutReached -= value;
			}
		}

		/// <summary>
		/// Expects processName to be a key of the collaboration's ProcessInfos. The execution
		/// thread is created here but only started by StartProcess.
		/// </summary>
		public CoreProcessServer(CoreCollaborationServer coreCollaborationServer,
			string processName, string spoolerUnitName, bool synchCall, ApartmentState processApartmentState)
		{
			// store reference for later use
			this.coreCollaborationServer = coreCollaborationServer;
			this.synchCall = synchCall;
			this.processApartmentState = processApartmentState;
			this.executionResult = 0;
			this.executionDescription = null;
			this.executionException = null;
			executionProgress = new ProcessExecutionProgress();

			// Priority and name are set on the thread calling the constructor, not on the new
			// execution thread.
			System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
			// A managed thread's Name can be assigned only once, so an existing name is kept.
			if (System.Threading.Thread.CurrentThread.Name == null)
				System.Threading.Thread.CurrentThread.Name = this.coreCollaborationServer.CollaborationInfo.Name + "::ProcessServerThread";

			// retrieve the process info
			this.processInfo = this.coreCollaborationServer.CollaborationInfo.ProcessInfos[processName];
			// From here on the name is taken from the process info rather than from the argument.
			this.processName = this.ProcessInfo.Name;

			// create execution thread
			processExecution = new ThreadStart(this.ProcessExecution);
			executionThread = new Thread(processExecution);
			// Apartment state must be set before Start; Unknown leaves the runtime default.
			if (ProcessApartmentState != ApartmentState.Unknown)
				executionThread.SetApartmentState(ProcessApartmentState);
			// For collaboration C, spooler unit U and process P this gives "C::ExecutionThread::
			// U.P".
			executionThread.Name = this.coreCollaborationServer.CollaborationInfo.Name + "::ExecutionThread:: " + spoolerUnitName + "." + processName.ToString();
			// Both subscriptions are removed again in Dispose.
			this.processInfo.ExecutionProgressChanged += new ExecutionProgressChangedHandler(process_ExecutionProgressChanged);
			this.processInfo.SuspendRequestAccepted += new EventHandler(process_SuspendRequestAccepted);
			methodName = string.Empty; 
			SetExecutionState(ExecutionState.Undefined);
		}

		#region Properties

		public ProcessInfo ProcessInfo
		{
			get
			{
				return this.processInfo;
			}
		}

		public ExecutionState ExecutionState
		{
			get
			{
				return executionState;
			}
		}

		/// <summary>
		/// Reads and writes the execution thread directly by numeric cast between the two enums, so
		/// it needs that thread field to be set.
		/// </summary>
		public Definition.Priority Priority
		{
			get
			{
				return (Definition.Priority)executionThread.Priority;
			}
			set
			{
				executionThread.Priority = (ThreadPriority)value;
			}
		}


		/// <summary>
		/// Handlers are called with ProcessId rather than the process name, so they get null until
		/// ProcessId is set.
		/// </summary>
		public event ProcessExecutionStateChangedHandler ExecutionStateChanged
		{
			add
			{
				processExecutionStateChanged += value;
			}
			remove
			{
				processExecutionStateChanged -= value;
			}
		}

		public event ProcessExecutionProgressChangedHandler ExecutionProgressChanged
		{
			add
			{
				processExecutionProgressChanged += value;
			}
			remove
			{
				processExecutionProgressChanged -= value;
			}
		}

		public event AbortTimeoutReachedHandler AbortTimeoutReached
		{
			add
			{
				processAbortTimeoutReached = value;
			}
			remove
			{
				processAbortTimeoutReached -= value;
			}
		}

		/// <summary>
		/// In seconds; see abortTimeout for how often it is waited.
		/// </summary>
		public int AbortRequestTimeout
		{
			get
			{
				return this.abortTimeout;
			}
			set
			{
				this.abortTimeout = value;
			}
		}


		public int SuspendRequestTimeout
		{
			get
			{
				return this.suspendTimeout;
			}
			set
			{
				this.suspendTimeout = value;
			}
		}

		/// <summary>
		/// Read by the execution thread when it calls the process, so it and Parameters must be set
		/// before StartProcess.
		/// </summary>
		public string MethodName
		{
			get
			{
				return this.methodName;
			}

			set
			{
				this.methodName = value;
			}
		}

		public object[] Parameters
		{
			get
			{
				return this.parameters;
			}

			set
			{
				this.parameters = value;
			}
		}
		/// <summary>
		/// Passed to event handlers and, when not null, put into the call context in Execute for
		/// the logging framework.
		/// </summary>
		public string ProcessId
		{
			get
			{
				return this.processId;
			}

			set
			{
				this.processId = value;
			}
		}

		public ApartmentState ProcessApartmentState
		{
			get
			{
				return processApartmentState;
			}
		}


		/// <summary>
		/// Written by the execution thread in Execute and by the observer in AbortExecutionThread.
		/// </summary>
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

		public string ExecutionDescription
		{
			get
			{
				return executionDescription;
			}

			set
			{
				executionDescription = value;
			}
		}

		public Exception ExecutionException
		{
			get
			{
				return this.executionException;
			}

			set
			{
				this.executionException = value;
			}
		}

		public ProcessExecutionProgress ExecutionProgress
		{
			get
			{
				return this.executionProgress;
			}
		}

		
		#endregion

		// Start the process execution
		public void StartProcess()
		{
			// the process has to be loadable
			if (this.executionState.Equals(ExecutionState.Undefined))
			{
				// update execution state
				SetExecutionState(ExecutionState.Ready);

				// start execution thread
				if (synchCall)
				{
					// The event is created before Start so the thread's finally block always finds
					// it to Set; WaitOne then returns only after the whole run, including the
					// final save. The state switch to Ready just above makes any second call do
					// nothing.
					try {
						this.processExecutionAutoEvent = new AutoResetEvent(false);
						executionThread.Start();
						processExecutionAutoEvent.WaitOne();
					}
					finally {
						this.processExecutionAutoEvent = null;
					}
				}
				else {
					executionThread.Start();
				}
			}
		}

		// A mesage to async abort (stop) the process execution
		public void AbortProcess()
		{
			// update execution state
			SetExecutionState(ExecutionState.AbortRequested);

			// start observer thread
			if (observerThread == null)
			{
				// If a suspend observer is already running no abort observer starts; that observer
				// then reaches SuspendRequestTimeoutReached with state AbortRequested and does not
				// suspend.
				observerExecution = new ThreadStart(this.ObserveAbortRequest);
				observerThread = new Thread(observerExecution);
				observerThread.Name = "ObserveAbortRequest";
				observerThread.Start();
			}
		}

		// A message to async suspend the process execution
		public void SuspendProcess()
		{
			// update execution state
			SetExecutionState(ExecutionState.SuspendRequested);
			
			// start observer thread
			if (observerThread == null)
			{
				// If an abort observer is already running, this call only changes the state and
				// that observer keeps its abort timing.
				observerExecution = new ThreadStart(this.ObserveSuspendRequest);
				observerThread = new Thread(observerExecution);
				observerThread.Name = "ObserveSuspendRequest";
				observerThread.Start();
			}
		}

		// Resume the execution of a process from suspended state
		public void ResumeProcess()
		{
			// stop the observer thread if running
			if (observerThread != null)
			{
				// Abort makes the observer reset the abort and leave through its finally block.
				observerThread.Abort();
				observerThread = null;
				observerExecution = null;
			}

			// With the thread already finished there is nothing to resume, so the state is closed
			// as TransitionCompleted.
			if (executionThread == null || !executionThread.IsAlive)
			{
				SetExecutionState(ExecutionState.TransitionCompleted);
				return;
			}

			// update execution state
			SetExecutionState(ExecutionState.Ready);

			try
			{
				// Same lock as SuspendRequestTimeoutReached, so a suspend and a resume of the
				// thread cannot interleave.
				lock(this)
				{
					// A flag test: a thread that is suspended is resumed even when other state
					// flags are also set.
					if ((executionThread.ThreadState & ThreadState.Suspended) != 0)
					{
						executionThread.Resume();
					}
				}
			}
			catch (System.Threading.ThreadStateException e)
			{
				// The thread may change state between the flag test and Resume; the exception is
				// logged and not rethrown.
				AppendLogEntry(e, "error in resuming execution thread.", string.Empty);
			}
		}

		/// <summary>
		/// Order matters: the field is set first so handlers and the process info both see the new
		/// state; a handler's exception reaches the caller.
		/// </summary>
		[OneWay()]
		private void SetExecutionState(ExecutionState executionState)
		{

			this.executionState = executionState;

			// Propagate the state change to the process info object model
			this.processInfo.SetExecutionHint(executionState);

			// raise event
			if (processExecutionStateChanged != null)
				processExecutionStateChanged(ProcessId, executionState);
		}

		/// <summary>
		/// Keeps the latest snapshot for the log attributes and forwards it keyed by ProcessId.
		/// </summary>
		[OneWay()]
		private void process_ExecutionProgressChanged(string processName, ProcessExecutionProgress processExecutionProgress)
		{
			this.executionProgress = processExecutionProgress;

			// raise event
			if (processExecutionProgressChanged != null)
				processExecutionProgressChanged(ProcessId, processExecutionProgress);
		}

		/// <summary>
		/// Aborting the suspend observer runs its finally block at once, which suspends the thread
		/// if the state is still SuspendRequested, instead of waiting the full suspend timeout.
		/// </summary>
		[OneWay()]
		private void process_SuspendRequestAccepted(object sender, EventArgs e)
		{
			if (observerThread != null && observerThread.IsAlive)
				observerThread.Abort();
		}

		// Method to be executed by the execution thread
		private void ProcessExecution()
		{
			// initiate process finishing procedure
			try
			{
				// Every way out of Execute ends in TransitionCompleted.
				try
				{
					Execute();

					// update execution state
					SetExecutionState(ExecutionState.TransitionCompleted);
				}
				catch (ThreadInterruptedException)
				{
					SetExecutionState(ExecutionState.TransitionCompleted);
				}
				catch (ThreadAbortException)
				{
					// reset process execution Thread
					Thread.ResetAbort();

					// update execution state
					SetExecutionState(ExecutionState.TransitionCompleted);
				}
			}
			finally 
			{
				// reset execution thread
				this.executionThread = null;
				// Clearing the fields is how the observers and ResumeProcess learn that execution
				// has finished.
				this.processExecution = null;

				// break the suspend / abort observers
				if (observerThread != null)
					observerThread.Abort();
				this.observerThread = null;
				this.observerExecution = null;

				// Releases the caller blocked in StartProcess.
				if (this.synchCall)
					this.processExecutionAutoEvent.Set();
			}
		}

		// The process execution procedure
		protected virtual void Execute()
		{
			// if there is process run info, it's context has to made available for the logging framework
			if (this.ProcessId != null)
			{
				// Puts the process id into the call context under "Diagnostics::ProcessId" so log
				// entries written on this thread carry it.
				ProcessRunCallContextData processRunContextData = new ProcessRunCallContextData(this.ProcessId);
				CallContext.SetData("Diagnostics::ProcessId", processRunContextData);
			}

			// A missing or non-ProcessBase reference leads to the ReferenceException below,
			// handled by the general catch with result 4.
			ProcessBase process = this.ProcessInfo.Reference as ProcessBase;
			try
			{
				AppendLogEntry (LogLevel.Information, String.Format("Starting process '{0}'.", this.ProcessInfo.DisplayName), ProcessInfo.GetPath (".", "Name"));


				if (process == null)
					throw new ReferenceException (ComponentType.Process, this.ProcessInfo.Name, "The process '" + ProcessInfo.DisplayName + "' could not be instantiated.");

				// test for correct configuration
				if (this.ProcessInfo.HasConfiguration && !this.ProcessInfo.IsConfigured)
					throw new ConfigurationException (ComponentType.Process, ProcessInfo.GetPath(".", "Name"), "Configuration",
						"The process '" + this.ProcessInfo.GetPath(".", "Name") + "' is not configured correctly.");

				// invoke method
				process.Execute(MethodName, Parameters); 

				// the process may have ended up in execution state aborted or suspended, so Test for thread abort and ignore the rest
				if (executionState.Equals(ExecutionState.AbortRequested) || executionState.Equals(ExecutionState.TransitionCompleted))
					Thread.CurrentThread.Abort();
				else this.ExecutionResult = 3; 

				// write log message and send email
				this.ExecutionDescription = String.Empty;
				// After the process returns, a state of AbortRequested or TransitionCompleted
				// makes the thread abort itself into the catch below; this success path therefore
				// runs only for other states, with ExecutionResult 3.
				string logMessage = string.Format("The process '{0}' finished successfully.", ProcessInfo.DisplayName);
				// The same four progress counters are attached on every outcome.
				StringDictionary attributes = new StringDictionary();
				attributes.Add("CurrentItem", Convert.ToString (this.ExecutionProgress.CurrentItem));
				attributes.Add("CurrentStep", Convert.ToString (this.ExecutionProgress.CurrentStep));
				attributes.Add("TotalItems", Convert.ToString (this.ExecutionProgress.TotalItems));
				attributes.Add("TotalSteps", Convert.ToString (this.ExecutionProgress.TotalSteps));

				AppendLogEntry (LogLevel.Information, logMessage, ProcessInfo.GetPath (".", "Name"), attributes);

				// Goes to the collaboration's Email address with subject and body from the message
				// resources; a missing resource yields an error text instead of an exception.
				SendNotification(coreCollaborationServer.CollaborationInfo.Email,
					String.Format(AisRes.GetString("Process.Success.MailSubject"),ProcessInfo.DisplayName),
					String.Format(AisRes.GetString("Process.Success.MailBody"),ProcessInfo.DisplayName),
					ProcessInfo.GetPath (".", "Name"));
			}
			catch (ThreadAbortException)
			{
				// Result 5 when an abort was requested or the state was already closed, 6 for an
				// abort with any other state, such as Ready.
				if (executionState.Equals(ExecutionState.AbortRequested) ||
					executionState.Equals(ExecutionState.TransitionCompleted))
				{
					this.ExecutionResult = 5;
				}
				else
				{
					this.ExecutionResult = 6;
				}

				// write log message and send email
				this.ExecutionDescription = String.Empty;
				string logMessage = string.Format("The process '{0}' was cancelled.",ProcessInfo.DisplayName);
				StringDictionary attributes = new StringDictionary();
				attributes.Add("CurrentItem", Convert.ToString (this.ExecutionProgress.CurrentItem));
				attributes.Add("CurrentStep", Convert.ToString (this.ExecutionProgress.CurrentStep));
				attributes.Add("TotalItems", Convert.ToString (this.ExecutionProgress.TotalItems));
				attributes.Add("TotalSteps", Convert.ToString (this.ExecutionProgress.TotalSteps));
				AppendLogEntry (LogLevel.Information, logMessage, ProcessInfo.GetPath (".", "Name"), attributes);

				SendNotification(coreCollaborationServer.CollaborationInfo.Email,
					String.Format(AisRes.GetString("Process.Canceled.MailSubject"),ProcessInfo.DisplayName),
					String.Format(AisRes.GetString("Process.Canceled.MailBody"),ProcessInfo.DisplayName),
					ProcessInfo.GetPath (".", "Name"));
			}
			catch (TargetInvocationException e)
			{
				// Description, exception and log use the wrapped inner exception when present,
				// while the mail body uses the outer message.
				ExecutionResult = 4;

				// write log message and send email
				if (e.InnerException != null)
				{
					ExecutionDescription = e.InnerException.Message;
					executionException = e.InnerException;
					string logMessage = string.Format(
						"Execution of process '{0}' failed.",ProcessInfo.DisplayName);
					StringDictionary attributes = new StringDictionary();
					attributes.Add("CurrentItem", Convert.ToString (this.ExecutionProgress.CurrentItem));
					attributes.Add("CurrentStep", Convert.ToString (this.ExecutionProgress.CurrentStep));
					attributes.Add("TotalItems", Convert.ToString (this.ExecutionProgress.TotalItems));
					attributes.Add("TotalSteps", Convert.ToString (this.ExecutionProgress.TotalSteps));
					AppendLogEntry (e.InnerException, logMessage, ProcessInfo.GetPath (".", "Name"), attributes);
				}
				else
				{
					ExecutionDescription = e.Message;
					executionException = e;
					string logMessage = string.Format(
						"Execution of process '{0}' failed.",ProcessInfo.DisplayName);
					StringDictionary attributes = new StringDictionary();
					attributes.Add("CurrentItem", Convert.ToString (this.ExecutionProgress.CurrentItem));
					attributes.Add("CurrentStep", Convert.ToString (this.ExecutionProgress.CurrentStep));
					attributes.Add("TotalItems", Convert.ToString (this.ExecutionProgress.TotalItems));
					attributes.Add("TotalSteps", Convert.ToString (this.ExecutionProgress.TotalSteps));
					AppendLogEntry (e, logMessage, ProcessInfo.GetPath (".", "Name"), attributes);
				}

				SendNotification(coreCollaborationServer.CollaborationInfo.Email,
					String.Format(AisRes.GetString("Process.Failure.MailSubject"),ProcessInfo.DisplayName),
					String.Format(AisRes.GetString("Process.Failure.MailBody"),ProcessInfo.DisplayName, e.Message),
					ProcessInfo.GetPath (".", "Name"));

			}
			catch (Exception e)
			{
				// Also receives the ReferenceException and ConfigurationException thrown above.
				ExecutionResult = 4;

				// write log message and send email
				this.ExecutionDescription = e.Message;
				this.executionException = e;

				string logMessage = string.Format("Execution of process '{0}' failed.",ProcessInfo.DisplayName);
				StringDictionary attributes = new StringDictionary();
				attributes.Add("CurrentItem", Convert.ToString (this.ExecutionProgress.CurrentItem));
				attributes.Add("CurrentStep", Convert.ToString (this.ExecutionProgress.CurrentStep));
				attributes.Add("TotalItems", Convert.ToString (this.ExecutionProgress.TotalItems));
				attributes.Add("TotalSteps", Convert.ToString (this.ExecutionProgress.TotalSteps));
				AppendLogEntry (e, logMessage, ProcessInfo.GetPath (".", "Name"), attributes);

				SendNotification(coreCollaborationServer.CollaborationInfo.Email,
					String.Format(AisRes.GetString("Process.Failure.MailSubject"),ProcessInfo.DisplayName),
					String.Format(AisRes.GetString("Process.Failure.MailBody"),ProcessInfo.DisplayName, e.Message),
					ProcessInfo.GetPath (".", "Name"));

			}
			finally
			{
				// write back some changes do to the process info
				this.ProcessInfo.DateModified = DateTime.UtcNow;
				// Runs on every outcome, including an abort, and stores the process's current
				// configuration encrypted before saving the collaboration.
				ComponentConfigurator cfg = new ComponentConfigurator (process, null, false);
				if (cfg.HasConfiguration)
					this.ProcessInfo.Configuration =
						this.coreCollaborationServer.CoreContext.EncryptConfiguration(cfg.Configuration);
				this.coreCollaborationServer.Save();
			}
		}

		// The action taken if the process is not ready to abort in a reasonable time
		private void AbortExecutionThread()
		{
			// wait a definite amount of time to let process stop execution
			if (executionThread != null && executionThread.IsAlive)
			{
				// Sleeps the full timeout even if the thread ends earlier.
				Thread.Sleep(abortTimeout * 1000);
			}

			// if it's still alive, ...
			if (executionThread != null && executionThread.IsAlive)
			{
				ProcessBase process = ProcessInfo.Reference as ProcessBase;

				if (executionState.Equals(ExecutionState.AbortRequested) ||
					executionState.Equals(ExecutionState.TransitionCompleted))
				{
					// Same 5 or 6 rule as the abort catch in Execute.
					ExecutionResult = 5;
				}
				else
				{
					ExecutionResult = 6;
				}
				ProcessInfo.DateModified = DateTime.UtcNow;
				// Marks the process unconfigured, so if it has a configuration the next Execute
				// fails its configuration check.
				ProcessInfo.IsConfigured = false;

				// write log message and send email
				string logMessage = string.Format("The process was not able to abort in a reasonable time. The process '{0}' was cancelled.", ProcessInfo.DisplayName);
				StringDictionary attributes = new StringDictionary();
				attributes.Add("CurrentItem", Convert.ToString (this.ExecutionProgress.CurrentItem));
				attributes.Add("CurrentStep", Convert.ToString (this.ExecutionProgress.CurrentStep));
				attributes.Add("TotalItems", Convert.ToString (this.ExecutionProgress.TotalItems));
				attributes.Add("TotalSteps", Convert.ToString (this.ExecutionProgress.TotalSteps));
				AppendLogEntry (LogLevel.Warning, logMessage, ProcessInfo.GetPath (".", "Name"), attributes);
				this.ExecutionDescription = String.Empty;

				SendNotification(coreCollaborationServer.CollaborationInfo.Email,
					String.Format(AisRes.GetString("Process.Canceled.MailSubject"),ProcessInfo.DisplayName),
					String.Format(AisRes.GetString("Process.Canceled.MailBody"),ProcessInfo.DisplayName),
					ProcessInfo.GetPath (".", "Name"));
				
				// write back some changes do to the process info
				ProcessInfo.DateModified = DateTime.UtcNow;
				ComponentConfigurator cfg = new ComponentConfigurator (process, null, false);
				if (cfg.HasConfiguration)
					this.ProcessInfo.Configuration =
						this.coreCollaborationServer.CoreContext.EncryptConfiguration(cfg.Configuration);
				this.coreCollaborationServer.Save();

				// update execution state
				SetExecutionState(ExecutionState.TransitionCompleted);
				// The thread is not aborted here; clearing the fields makes all later checks treat
				// it as gone.
				executionThread = null;
				processExecution = null;
			}
		}

		// Method to run after the abort timer intervall elapsed and process execution is still ongoing
		protected virtual void AbortRequestTimeoutReached()
		{
			// check the thread
			if (executionThread != null && executionThread.IsAlive)
			{
				// resume, if suspended
				if ((executionThread.ThreadState & System.Threading.ThreadState.Suspended) != 0)
				{
					// A suspended thread must be resumed first, or it could not reach its end
					// within the Join.
					executionThread.Resume();
				}
				// wait an amount of time
				executionThread.Join(this.abortTimeout * 1000);
				// take additional action if still alive
				AbortExecutionThread();
			}
		}

		// Method to run after the suspend timer intervall elapsed and process execution is still ongoing
		// meanwhile the process must have reached a point to suspend
		protected virtual void SuspendRequestTimeoutReached()
		{
			// The state check means a resume or abort arriving before the timeout cancels the
			// suspend.
			lock(this)
			{
				if (executionState.Equals(ExecutionState.SuspendRequested))
				{
					SetExecutionState(ExecutionState.Suspended);

					if (executionThread != null && executionThread.IsAlive)
					{
						executionThread.Suspend();
					}
				}
			}
		}

		// observes the time to expire before process execution is suspended
		private void ObserveSuspendRequest()
		{
			// prepare the thread to have
			System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

			// With the default 10 this polls about ten times, leaving early once the execution
			// thread reports Suspended.
			DateTime  timeoutTime = DateTime.UtcNow.AddSeconds(this.suspendTimeout);

			try
			{
				// loop until execution thread suspended or time expired
				while (DateTime.UtcNow < timeoutTime)
				{
					// break loop, if process suspended
					if (executionThread != null &&
						(executionThread.ThreadState & System.Threading.ThreadState.Suspended) != 0)
						break;

					Thread.Sleep(1000);
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Resetting lets the finally block run and the observer end normally when
				// ResumeProcess or a suspend acceptance aborts it.
				Thread.ResetAbort();
			}
			finally
			{
				observerThread = null;
				observerExecution = null;

				if (executionThread != null && executionThread.IsAlive)
				{
					// take appropriate action if time expired
					SuspendRequestTimeoutReached();
				}
			}

		}

		// observes the time to expire before process execution is aborted
		private void ObserveAbortRequest()
		{
			// The loop repeats only while the handler returns false; with no handler it sleeps
			// once and then escalates.
			bool break_execution = false;

			// prepare the thread to have
			System.Threading.Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

			try
			{
				// loop until break_execution
				while (!break_execution)
				{
					// set default
					break_execution = true;

					// next sleep
					Thread.Sleep(abortTimeout * 1000);

					// take appropriate action, if process is alive
					if (executionThread != null && executionThread.IsAlive)
					{
						// ask if to break process execution
						if (processAbortTimeoutReached != null)
							break_execution = processAbortTimeoutReached();

						// break, if appropriate
						if (break_execution)
							AbortRequestTimeoutReached();
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Reset so an abort from ResumeProcess or ProcessExecution ends the observer
				// quietly.
				Thread.ResetAbort();
			}
			finally
			{
				observerThread = null;
				observerExecution = null;
			}

		}

		// The lifetime service for this MarshalByRef
		public override object InitializeLifetimeService() 
		{
			// indefinite life!
			return null;
		}


		/// <summary>
		/// A new delegate with the same target and method removes the earlier subscription; running
		/// threads are not touched.
		/// </summary>
		public void Dispose()
		{
			ProcessInfo.ExecutionProgressChanged-= new ExecutionProgressChangedHandler(process_ExecutionProgressChanged);
			this.processInfo.SuspendRequestAccepted-= new EventHandler(process_SuspendRequestAccepted);
		}

		#region Internal Logging methods

		/// <summary>
		/// Each overload forwards to the collaboration's log manager; the exception overloads pass
		/// the exception before the message.
		/// </summary>
		internal virtual void AppendLogEntry(LogLevel logLevel, string message, string path)
		{
			coreCollaborationServer.LogManager.Append(logLevel, message, path);
		}

		internal virtual void AppendLogEntry(LogLevel logLevel, string message, string path, StringDictionary attributes)
		{
			coreCollaborationServer.LogManager.Append(logLevel, message, path, attributes);
		}

		internal virtual void AppendLogEntry(LogLevel logLevel, string message, Exception exception, string path)
		{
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

		/// <summary>
		/// Forwards to the collaboration server; calls in this file ignore the result.
		/// </summary>
		public bool SendNotification(string to, string subject, string body, string path)
		{
			return coreCollaborationServer.SendNotification(to, subject, body, path);
		}
	}
}
