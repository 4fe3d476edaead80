namespace LANSANIA.Server.Core
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Threading;
	using System.Diagnostics;
	using System.Security.Principal;
	using System.Runtime.Remoting.Messaging;
	using System.Net.Sockets;

	using LANSANIA.Server.Definition;
	using LANSANIA.Server.Toolkit;
	using LANSANIA.Diagnostics;
	using LANSANIA.Diagnostics.Base;
	using LANSANIA.Diagnostics.Logging;
	using LANSANIA.Diagnostics.Logging.Publishing;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Models.Base;
	using DispatcherHost = LANSANIA.Server.Toolkit.DispatcherHost;

	#region CoreExecution

	/// <summary>
	/// Contains the link between the kernel and the host
	/// </summary>
	public sealed class CoreExecution
	{
		#region Fields

		private string instanceName;
		private string fileName;
		private bool disableInternalLog;
		private DispatcherHost dispatcherHost;
		private ExecutionState state;
		private LogManager externalLogmanager;
		private LogManager logManager;
		private CoreExecutionInfo coreExecutionInfo;
		private CoreContext coreContext;
		private CoreServer coreServer;
		/// <summary>
		/// Static, so every instance shares one event; each constructor call replaces it with a new
		/// unsignalled event, and the property hands out whichever was created last.
		/// </summary>
		private static ManualResetEvent stopRequestedEvent;

		#endregion

		#region Constructors

		public CoreExecution() : this("AIS")
		{}

		/// <summary>
		/// Both bool overloads chain to the instanceName constructor, so disableInternalLog is set
		/// only after configuration has been loaded or written; that constructor never reads the
		/// flag.
		/// </summary>
		public CoreExecution(bool disableInternalLog) : this("AIS")
		{
			this.disableInternalLog = disableInternalLog;
		}

		public CoreExecution(string instanceName, bool disableInternalLog) : this(instanceName)
		{
			this.disableInternalLog = disableInternalLog;
		}

		public CoreExecution(string instanceName)
		{
			// for inner WindowsPrincipal otherwise there will be an darwin error :-(
			AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

			Assembly currentAssembly = Assembly.GetExecutingAssembly();
			stopRequestedEvent = new ManualResetEvent(false);
			this.instanceName = instanceName;
			// The settings file sits next to the executing assembly and is named after the
			// instance, e.g. instance "AIS" uses "AIS.xml" in the binary folder.
			fileName = Path.Combine(Path.GetDirectoryName(currentAssembly.Location), instanceName + ".xml");
			// Runs before any handler can be attached from outside, so on first construction no
			// subscriber sees Initializing.
			ChangeExecutionState(ExecutionState.Initializing); // for reload
			if (File.Exists(fileName))
			{
				// noch nicht erstellte Files konnen auch nicht gepatched werden (Initialerstellung)!
				LoadConfiguration();
			}
			else
			{
				// With no settings file yet, defaults are written at once so the next start takes
				// the load branch.
				coreExecutionInfo = new CoreExecutionInfo();
				coreExecutionInfo.InstanceName = instanceName;
				SaveConfiguration();
			}
			// An external log manager is created only when the dispatcher is enabled and named; a
			// null or empty name leaves it null, and Start and Stop both branch on that.
			if (coreExecutionInfo.UseExternalDispatcher)
			{
				if (coreExecutionInfo.ExternalDispatcher != null && coreExecutionInfo.ExternalDispatcher.Length > 0)
				{
					string procId = Process.GetCurrentProcess().Id.ToString();
					externalLogmanager = new LogManager(coreExecutionInfo.ExternalDispatcher);
					externalLogmanager.Source = string.Format("{0} instance  with PID {1}", instanceName, procId);
					externalLogmanager.AddPublisher(coreExecutionInfo.ExternalPublisherName, coreExecutionInfo.ExternalPublisherType, coreExecutionInfo.ExternalPublisherAssembly, coreExecutionInfo.ExternalPublisherConfig);
					externalLogmanager.Append(string.Format("Starting an AIS instance with name {0} and process ID {1}", instanceName, procId));
					// state is still Initializing here.
					externalLogmanager.Append(string.Format("Set state to {0}", state.ToString()));
				}
			}
		}

		#endregion

		#region Events

		public event ExecutionStateChangedHandler ExecutionStateChanged
		{
			add
			{
				executionStateChanged += value;
			}
			remove
			{
				executionStateChanged -= value;
			}
		}

		private ExecutionStateChangedHandler executionStateChanged;

		#endregion

		#region Start/Stop Core

		/// <summary>
		/// Start the kernel. This method is called from the TCP-Listener or via Console
		/// </summary>
		public void Start()
		{
			// InitializeLogging must run before anything below, because logManager is created
			// there and used right after.
			if(externalLogmanager != null)
			{
				externalLogmanager.Append(string.Format
					("Trying to Start the internal dispatcher at channel {0}", coreExecutionInfo.ChannelSchema));
				InitializeLogging();
				externalLogmanager.Append("Internal dispatcher started successfully");
			}
			else
			{
				// now the internal logmanager is initialized
				InitializeLogging();
			}

			logManager.Append("Setting up Core Context and begin to start internal logging services");
			// start the core context
			coreContext = new CoreContext(coreExecutionInfo, logManager);
			// after start, they can write into the eventfile
			AppendPublisher(coreExecutionInfo.EventLogEntries);

			logManager.Append(string.Format("Setting up Core Server and begin to start configuration services"));
			// now start the core server
			coreServer = new CoreServer(this);
			// State moves to Running only after the server started; if Start throws, state stays
			// Initializing and Stop returns without doing anything.
			coreServer.Start();

			// Change the State => now I'm running
			ChangeExecutionState(ExecutionState.Running);
			logManager.Append(string.Format("Set state to {0}", state.ToString()));
		}

		/// <summary>
		/// Stop the kernel. This method is called via TCP-Listener or by an Infocontroller
		/// </summary>
		public void Stop()
		{
			// Stop is a no-op unless Running, so a second call or a call after a failed Start does
			// nothing.
			if (state != ExecutionState.Running) 
				return;

			// Tell all clients, that the kernel is stopping
			ChangeExecutionState(ExecutionState.Stopping);
			logManager.Append(string.Format("Set state to {0}", state.ToString()));
			
			// now stop and unregister all services
			coreServer.Stop();
			// Services are stopped and the channel unregistered before logging shuts down, so
			// their final messages can still be logged.
			coreServer.UnregisterChannel();

			if(externalLogmanager != null)
			{
				// Detaches the external manager first so the internal flush does not forward into
				// the external manager, which is flushed and dropped separately below.
				logManager.NextLogManager = null;
				externalLogmanager.Append(string.Format("Shutting down the internal dispatcher at channel {0}", 
					coreExecutionInfo.ChannelSchema));
				ShutDownLogging();
				ChangeExecutionState(ExecutionState.ShutDown);
				// Settings are saved on every stop, so changes made while running are written back
				// to the instance file.
				SaveConfiguration();
				externalLogmanager.Append(string.Format("Shutting down an AIS instance with name {0} and process ID {1}", 
					instanceName, Process.GetCurrentProcess().Id.ToString()));
				ChangeExecutionState(ExecutionState.Stopped);
				externalLogmanager.Append(string.Format("Set state to {0}", state.ToString()));
				externalLogmanager.Flush();
				externalLogmanager = null;
			}
			else
			{
				ShutDownLogging();
				// the hosts wait for ShutDown (console) and then for Stopped (service)
				ChangeExecutionState(ExecutionState.ShutDown);

				// store database configuration
				SaveConfiguration();

				// change execution state to "Stopped"
				ChangeExecutionState(ExecutionState.Stopped);
			}
		}

		public void Suspend()
		{
			coreServer.Suspend();
		}

		public void Resume()
		{
			coreServer.Resume();
		}

		#endregion

		#region  Properties

		public ExecutionState State
		{
			get 
			{ 
				return state; 
			}
		}

		public CoreContext CoreContext
		{
			get 
			{ 
				return coreContext;
			}
		}

		public CoreServer CoreServer
		{
			get 
			{ 
				return coreServer;
			}
		}

		public ManualResetEvent StopRequestedEvent
		{
			get 
			{ 
				return stopRequestedEvent; 
			}
		}

		#endregion

		#region Methods/Functions

		private void LoadConfiguration()
		{
			coreExecutionInfo = new CoreExecutionInfo();
			// Locks the instance itself; external code that locks the same CoreExecution object
			// can block loading and saving.
			lock(this) coreExecutionInfo.ImportXml(fileName);

		}

		private void SaveConfiguration()
		{
			lock(this) coreExecutionInfo.WriteXml(fileName);
		}

		/// <summary>
		///  Start from the kernel
		/// </summary>
		private void InitializeLogging()
		{
			// With the internal log disabled, no dispatcher host is started and logManager is
			// created without a configuration.
			if(this.disableInternalLog == true)
			{
				logManager = new LogManager();
				if(externalLogmanager != null)
				{
					logManager.NextLogManager = externalLogmanager;
					logManager.Append("The external LogMananger was append to the internal Logmanager instance");
				}
			}
			else
			{
				StartDispatcherHost();
				if(externalLogmanager != null)
				{
					externalLogmanager.Append(string.Format("Trying to Start the LogManager for Channel {0}", coreExecutionInfo.ChannelSchema));
				}

				DispatcherConfiguration config = new DispatcherConfiguration();
				config.ApplicationName = instanceName;
				// The schema is compared case-insensitively; only "tcp" and "pipe" are accepted
				// and anything else throws before logManager is assigned.
				if (coreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
				{
					// TCP always targets the dispatcher on the local machine at the configured
					// port.
					config.HostName = "localhost";
					config.Port = coreExecutionInfo.DispatcherPort;
				}
				else if (coreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
				{
					// is set in the pipe dispatcher init ...
				}
				else
				{
					throw new NotSupportedException(string.Format("Channel {0} not yet supported", coreExecutionInfo.ChannelSchema));
				}
				// Must come after StartDispatcherHost so the dispatcher this manager connects to
				// already exists.
				logManager = new LogManager(config.GetConfiguration());
				logManager.Source = string.Format("{0} instance  with PID {1}", instanceName, Process.GetCurrentProcess().Id.ToString());
				if(externalLogmanager != null)
				{
					logManager.NextLogManager = externalLogmanager;
					logManager.Append("The external LogMananger was append to the internal Logmanager instance");
				}
			}
		}

		private void AppendPublisher(int numberOfEventEntries)
		{
			EventFilePublisherConfig eventFilePublisherConfig = new EventFilePublisherConfig();
			// Requires coreContext, so this can only run after the CoreContext has been created in
			// Start.
			eventFilePublisherConfig.Url = coreContext.ServerEventLogFile();
			// immer echt rausscheiben
			eventFilePublisherConfig.FlushAfterEntries = 1;
			// Zero or a negative count keeps the publisher's default buffer size.
			if (numberOfEventEntries > 0)
			{
				eventFilePublisherConfig.BufferSize = numberOfEventEntries;
			}

			Type publisherType = typeof(EventFileBlockPublisher);
			logManager.AddPublisher(instanceName, publisherType.ToString(), publisherType.Assembly.FullName, eventFilePublisherConfig.GetConfiguration()); // publishers
		}

		private void ShutDownLogging()
		{
			logManager.Flush(); // Logs entleeren und Publishers beenden
			// Flush first so pending entries reach the dispatcher before its host is disposed.
			ShutDownDispatcherHost();
		}

		/// <summary>
		/// Start up the DispatcherHost to get Logging in the external dispatcher
		/// depending on the way a new host process is created or not
		/// </summary>
		private void StartDispatcherHost()
		{

			if (coreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
			{
				dispatcherHost = new DispatcherHost(coreExecutionInfo.DispatcherPort, coreExecutionInfo.InstanceName);
			}
            else if (coreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
            {
                dispatcherHost = new DispatcherHost(coreExecutionInfo.DispatcherPipe, coreExecutionInfo.InstanceName);
            }
            else
            {
                throw new NotSupportedException(
                    string.Format("Channel {0} not yet supported", coreExecutionInfo.ChannelSchema));
            }
        }

		/// <summary>
		/// Delete the logging host used from external logging application
		/// </summary>
		private void ShutDownDispatcherHost()
		{
            try
            {
			    // dispatcherHost is null when internal logging is disabled, hence the
			    // null-conditional call.
			    dispatcherHost?.Dispose();
            }
            catch (SocketException)
            {
                // hide known dispose bug - may be fixed in .NET 7.0 see https://github.com/dotnet/runtime/issues/26034
            }
		}

		private void ChangeExecutionState(ExecutionState newState)
		{
			state = newState;
			// Subscribers get this object's ToString() as sender text and the new state; the state
			// is assigned before they are called.
			executionStateChanged?.Invoke(ToString(), state);
		}

		#endregion
	}

	#endregion

}
