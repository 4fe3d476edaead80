/*
 * Hosts the server side of a remoting setup: on Start it builds its service objects, loads the
 * server settings, registers a TCP or pipe channel, publishes itself, then creates one
 * assembly-source server and one server per stored collaboration, each in its own AppDomain. The
 * serverInfo object is the shared state; its two reference-info lists hold each child's service
 * proxy, AppDomain and URL, and most operations look entries up by name under a lock on the
 * collaboration list. Initialize fixes the order: settings before channel registration, and the
 * assembly source before any collaboration, because collaboration creation reads the first
 * assembly-source entry. The IServerService members let callers add, import, fetch, refresh,
 * delete and copy data between collaborations, and a stopped collaboration is recreated on demand.
 * Stop halts the children but leaves the channels registered; UnregisterChannel removes them
 * separately.
 */
namespace LANSANIA.Server.Core
{
    using System;
    using System.Collections;
    using System.Data;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Policy;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Serialization.Formatters;
    using LANSANIA.Diagnostics.Logging;
    using LANSANIA.Remoting.Channels.Pipe;
    using LANSANIA.Server.Definition;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Server.Definition.Models.Contexts;
    using LANSANIA.Server.Definition.Services;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Definition.Services.Exceptions;
    using LANSANIA.Server.Services;
    using LANSANIA.Server.Services.Common;
    using LANSANIA.Server.Services.Config;
    using LANSANIA.Server.Resources;
    using LogLevel=LANSANIA.Diagnostics.Logging.LogLevel;

    /// <summary>
    /// Represents the core server instance that is responsible for hosting collaborations.
    /// </summary>
    public class CoreServer : MarshalByRefObject, IServerService
    {
        #region Private Constants.

        private const int startDelay = 2000;			// 2000 msec.

        #endregion Private Constants.

        #region Private Fields.

        // Common.
        private CoreExecution coreExecution;
        /// <summary>
        /// Shared context taken from the execution object; it supplies the log manager, the
        /// collaboration paths, the instance name and the encryption helpers used throughout.
        /// </summary>
        private CoreContext coreContext;
        /// <summary>
        /// Lifecycle state read by Start and Stop to decide whether a request is acted on, and
        /// returned through IServerService.ExecutionState.
        /// </summary>
        private ExecutionState state;

        // Remoting.
        private PipeChannel pipeChannel;
        /// <summary>
        /// RegisterChannel creates at most one of these two channels, chosen by the configured
        /// channel schema; the other stays null.
        /// </summary>
        private TcpChannel tcpChannel;

        // Default.
        private ServerInfo serverInfo;

        // Services.
        private ComponentServices componentServices;
        /// <summary>
        /// The service objects below are created in Initialize, so they are null until Start has
        /// run, and members that use them must not be called before then.
        /// </summary>
        private WebServerServices webServerServices;
        private ServerInfoServices serverInfoServices;
        /// <summary>
        /// Created last in Initialize; UnregisterChannel calls into it, so that method relies on a
        /// completed Start.
        /// </summary>
        private ServerConfigServices serverConfigServices;

        /// <summary>
        /// First URL that the receiving channel reports for the server URI; it is set in
        /// StartListening and stays null when no receiving channel is found.
        /// </summary>
        private string aisServerUrl;

        #endregion Private Fields.

        #region Constructors and Destructor.

        /// <summary>
        /// Initializes a new instance of the <see cref="CoreServer"/> class.
        /// </summary>
        public CoreServer(CoreExecution coreExecution)
        {
            // The constructor only stores references; no service, channel or AppDomain exists
            // until Start calls Initialize.
            this.coreExecution = coreExecution;
            this.coreContext = coreExecution.CoreContext;
            // Initialized is one of the two states from which Start will proceed.
            this.state = ExecutionState.Initialized;
        }

        #endregion Constructors and Destructor.

        #region Private Methods.

        /// <summary>
        /// Brings the server up in a fixed order, and each step relies on the ones before it; any
        /// exception thrown here reaches Start's caller, and Start then leaves the state as it was.
        /// </summary>
        private void Initialize()
        {
            // Component services.
            this.componentServices = new ComponentServices(this.coreContext);

            // WebServer services.
            this.webServerServices = new WebServerServices(this.coreContext);

            // Server settings are loaded before the channel is registered, because RegisterChannel
            // reads the port or pipe name from them.
            this.serverInfoServices = new ServerInfoServices(this);
            this.serverInfo = this.serverInfoServices.GetServerInfo();

            // Register remote channel.
            this.RegisterChannel();

            //  Loading  assemblies of assembly server.
            IAssemblySourceService assemblyServer;
            // The assembly source must exist before any collaboration is created, because
            // CreateCoreCollaborationServer reads entry 0 of the assembly-source list and hands
            // its service to every collaboration server.
            try
            {
                // AddAssemblySource clears any earlier entries and builds a fresh server in a new
                // AppDomain, and CreateAssemblySourceServer already calls Start on it, so the
                // check below only starts it again if it reports a state other than Started.
                assemblyServer = ((IServerService)this).AddAssemblySource();
                if (assemblyServer.ExecutionState != ExecutionState.Started)
                {
                    assemblyServer.Start();
                }
            }
            catch (Exception e)
            {
                // Any failure here stops startup; collaborations are never loaded without an
                // assembly source.
                throw new ApplicationException("Assembly Server could not be created.", e);
            }

            // This object is published before any collaboration server exists; each of those
            // servers receives this object as a constructor argument.
            this.StartListening();

            // Loading collaborations.
            CollaborationReferenceInfos collaborationRefInfos = this.serverInfo.CollaborationReferenceInfos;

            // A limit of zero or less means no limit. With a limit of 5, six stored collaborations
            // abort startup, while five pass.
            if (this.serverInfo.MaxCollaborationsCount > 0
                && this.serverInfo.MaxCollaborationsCount <  this.serverInfo.CollaborationReferenceInfos.Count)
            {
                // Startup stops here, before any collaboration is started.
                throw new LicenseException(AisRes.GetString("License.CollaborationCountLimited"));
            }

            // Iterates by index rather than foreach because failed entries are removed from the
            // collection inside the loop.
            for (int i = 0; i < collaborationRefInfos.Count; i++)
            {
                CollaborationReferenceInfo collaborationRefInfo = collaborationRefInfos[i];
                try
                {
                    // An entry may already carry a service object; only when it has none is a
                    // server created through GetCollaboration.
                    ICollaborationService collaboration = collaborationRefInfo.Service as  ICollaborationService;
                    if (collaboration == null)
                    {
                        // GetCollaboration returns null for a name it cannot find, so the
                        // ExecutionState access below then throws, and the catch removes the
                        // entry.
                        collaboration = ((IServerService)this).GetCollaboration(collaborationRefInfo.Name);
                    }
                    if (collaboration.ExecutionState != ExecutionState.Started)
                    {
                        collaboration.Start();
                    }
                    // Stored back so that Stop and the copy operations find the running service on
                    // the entry.
                    collaborationRefInfo.Service = collaboration;
                }
                catch (Exception e)
                {
                    // One failing collaboration is logged and dropped instead of aborting startup,
                    // so the server starts with the remaining ones.
                    this.CoreContext.LogManager.Append(
                        e, "Collaboration '" + collaborationRefInfo.Name + "' could not be created.");
                    // The failed entry is taken out of the in-memory list only; nothing on disk is
                    // touched here.
                    collaborationRefInfos.Remove(collaborationRefInfo);
                    // Decrementing i makes the loop revisit slot i, which after the removal holds
                    // the next entry if the collection closes the gap. With three entries and a
                    // failure at index 1, i drops to 0, is incremented to 1, and the former third
                    // entry is processed.
                    i--;
                }
            }

            // Built only after all collaborations are loaded, and it receives both the execution
            // object and this server.
            this.serverConfigServices = new ServerConfigServices(this.coreExecution, this);
        }

        #endregion Private Methods.

        #region Public Properties.

        /// <summary>
        /// Gets the current core context of this instance.
        /// </summary>
        /// <value><c>CoreContext</c>.</value>
        public CoreContext CoreContext
        {
            get
            {
                return this.coreContext;
            }
        }

        #endregion Public Properties.

        #region Public and Internal Methods.

        /// <summary>
        /// Acts only from Initialized or Stopped; in any other state the request is logged and
        /// ignored, so a second Start on a running server does nothing.
        /// </summary>
        internal void Start()
        {
            if (this.state == ExecutionState.Initialized || this.state == ExecutionState.Stopped)
            {
                this.coreContext.LogManager.Append("Start request received");
                // Handle Unhandled Exceptions.
                AppDomain.CurrentDomain.UnhandledException +=
                    new UnhandledExceptionEventHandler(UnhandledExceptionHandler);

                // Calling Initialize again after a Stop rebuilds the service objects and replaces
                // the assembly-source entry; RegisterChannel keeps a TCP channel that already
                // exists.
                this.Initialize();
                // The state becomes Started only if Initialize returns without throwing.
                this.state = ExecutionState.Started;
            }
            else
            {
                this.coreContext.LogManager.Append(string.Format(
                    "Start request received while current execution state was set to {0}. Can't continue to process current request.",
                    this.state.ToString()));
            }
        }

        /// <summary>
        /// Only the recorded state changes; running collaborations and the assembly source are not
        /// touched, and no state check is made first.
        /// </summary>
        internal void Suspend()
        {
            this.coreContext.LogManager.Append("Suspend request received");
            this.state = ExecutionState.Suspending;
            this.state = ExecutionState.Suspended;
        }

        /// <summary>
        /// Sets Started whatever the current state is; nothing else is restarted here.
        /// </summary>
        internal void Resume()
        {
            this.coreContext.LogManager.Append("Resume request received");
            this.state = ExecutionState.Started;
        }

        /// <summary>
        /// Repeated calls return early once stopping has begun or finished, so the shutdown below
        /// runs at most once per start.
        /// </summary>
        internal void Stop()
        {
            this.coreContext.LogManager.Append("Stop request received");
            if (this.state == ExecutionState.Stopping || this.state == ExecutionState.Stopped)
            {
                return;
            }

            // Marked as stopping first, so a Stop arriving while children are being halted returns
            // at once.
            this.state = ExecutionState.Stopping;

            // Stop all active collaborations.
            foreach (CollaborationReferenceInfo collaborationRefInfo in this.serverInfo.CollaborationReferenceInfos)
            {
                // Entries without a service object, or with one already stopped, are skipped.
                if (collaborationRefInfo.Service is ICollaborationService &&
                    ((ICollaborationService)collaborationRefInfo.Service).ExecutionState != ExecutionState.Stopped)
                {
                    ((ICollaborationService)collaborationRefInfo.Service).Stop();
                }
            }

            // Stop all active assembly sources.
            foreach (AssemblySourceReferenceInfo asmSrcRefInfo in this.serverInfo.AssemblySourceReferenceInfos)
            {
                // Collaborations are stopped before the assembly source that each of them was
                // given when created. Assembly sources are stopped without a state check.
                if (asmSrcRefInfo.Service is IAssemblySourceService)
                {
                    ((IAssemblySourceService)asmSrcRefInfo.Service).Stop();
                }
            }

            // The channels and the published object stay registered; UnregisterChannel has to be
            // called for those.
            this.state = ExecutionState.Stopped;

            // Remove Unhandled Exceptions handler.
            AppDomain.CurrentDomain.UnhandledException -=
                new UnhandledExceptionEventHandler(UnhandledExceptionHandler);
        }
        #endregion Public and Internal Methods.

        #region Explicit IServerService Implementations.

        /// <summary>
        /// The explicit IServerService members are what callers holding the interface reach; the
        /// lifecycle ones just forward to the internal methods above.
        /// </summary>
        void IServerService.Start()
        {
            this.Start();
        }

        void IServerService.Suspend()
        {
            this.Suspend();
        }

        void IServerService.Resume()
        {
            this.Resume();
        }

        void IServerService.Stop()
        {
            this.Stop();
        }

        /// <summary>
        /// Reports the same state field that Start and Stop check.
        /// </summary>
        ExecutionState IServerService.ExecutionState
        {
            get { return this.state; }
        }

        // Common.
        IComponentServices IServerService.ComponentServices
        {
            get { return this.componentServices; }
        }
        IServerInfoServices IServerService.ServerInfoServices
        {
            get { return this.serverInfoServices; }
        }
        IWebServerServices IServerService.WebServerServices
        {
            get { return this.webServerServices; }
        }

        /// <summary>
        /// Creates a brand-new collaboration: checks the license and the name, creates its folder
        /// and config file, registers a reference entry, then starts its server in a new AppDomain.
        /// </summary>
        ICollaborationService IServerService.AddCollaboration(string name, string displayName)
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' add requested.");

            // License modes are compared by their numeric value, and any mode numbered above Full
            // refuses the operation.
            if ((int) this.serverInfo.LicenseMode > (int) LicenseType.Full)
            {
                throw new LicenseException(AisRes.GetString("License.OperationNotLicensed"));
            }

            // The add is refused once the count reaches the limit; with a limit of 5 and five
            // entries, a sixth add throws. A limit of zero or less never refuses.
            if (this.serverInfo.MaxCollaborationsCount > 0 &&
                this.serverInfo.MaxCollaborationsCount == this.serverInfo.CollaborationReferenceInfos.Count)
            {
                throw new LicenseException(AisRes.GetString("License.CollaborationCountLimited"));
            }

            // Name validation is delegated to the component services, so this requires a completed
            // Initialize.
            if (!ValidateComponentName(name))
            {
                throw new NamingConflictException(name, NamingConflictType.Reserved, NameType.Collaboration,
                    "The name '" + name + "' is not valid.");
            }

            CollaborationReferenceInfo collaborationRefInfo;
            // The duplicate check, folder creation and insertion happen under one lock, so two
            // concurrent adds of the same name cannot both pass the check.
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                // The list is indexed by name and yields null for an unknown name.
                if (this.serverInfo.CollaborationReferenceInfos[name] != null)
                {
                    throw new NamingConflictException(name,
                        NamingConflictType.DuplicateObject, NameType.Collaboration,
                        "A collaboration with the name '" + name + "' already exists.");
                }
                try
                {
                    string collaborationFolder = this.coreContext.CollaborationPath(name);
                    // An existing folder is refused even when no registered collaboration uses
                    // that name, so a leftover folder blocks the name.
                    if (!Directory.Exists(collaborationFolder))
                    {
                        Directory.CreateDirectory(collaborationFolder);
                    }
                    else
                    {
                        throw new NamingConflictException(name, NamingConflictType.Reserved, NameType.Collaboration,
                            "The name '" + name + "' is not valid for the collaboration. A directory with the same name already exists.");
                    }
                }
                catch (NamingConflictException e)
                {
                    // Rethrown as is, so the general catch below does not wrap this exception in a
                    // second one.
                    throw e;
                }
                catch (Exception e)
                {
                    // Any other folder-creation failure, such as characters that are not allowed
                    // in a path, is reported as an invalid name with the original exception
                    // attached.
                    throw new NamingConflictException(name, NamingConflictType.Reserved, NameType.Collaboration,
                        "'" + name + "' is not a valid name for a collaboration.", e);
                }

                // Create the collaboration info and save it to file system.
                this.CreateCollaborationInfo(name, displayName);

                // Create the collaboration reference info.
                collaborationRefInfo = new CollaborationReferenceInfo();
                collaborationRefInfo.Name = name;
                collaborationRefInfo.DisplayName = displayName;
                // ComponentName holds the path of the collaboration's config file.
                collaborationRefInfo.ComponentName = this.coreContext.CollaborationConfigFile(name);

                // Inserted in display-name order; the entry exists before its server does, so a
                // concurrent duplicate add is already refused.
                this.serverInfo.CollaborationReferenceInfos.AddSorted(
                    collaborationRefInfo, "DisplayName");
            }
            // Server creation runs outside the list lock; it builds a new AppDomain and starts the
            // server there.
            ICollaborationService collaborationServer;
            try
            {
                // Create the collaboration server instance.
                collaborationServer = this.CreateCoreCollaborationServer(collaborationRefInfo);
            }
            catch
            {
                // On failure the entry is taken out again so the list holds no collaboration
                // without a server; the bare throw passes the original exception on unchanged.
                lock (this.serverInfo.CollaborationReferenceInfos)
                {
                    this.serverInfo.CollaborationReferenceInfos.Remove(collaborationRefInfo);
                }
                throw;
            }

            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' added.");

            return collaborationServer;
        }

        /// <summary>
        /// Registers a collaboration from its name alone, taking the config path from the context;
        /// unlike AddCollaboration it makes no license, name or duplicate checks and takes no lock.
        /// </summary>
        ICollaborationService IServerService.ImportCollaboration(string name)
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' import requested.");

            // Create the collaboration reference info.
            CollaborationReferenceInfo collaborationRefInfo = new CollaborationReferenceInfo();
            collaborationRefInfo.Name = name;
            collaborationRefInfo.ComponentName = this.coreContext.CollaborationConfigFile(name);

            // Create the collaboration server instance.
            ICollaborationService collaborationServer =
                this.CreateCoreCollaborationServer(collaborationRefInfo);

            // Inserted only after the server has started; by then UpdateCollaborationReferenceInfo
            // has copied the display name from the running collaboration, which this sorted
            // insertion orders by.
            this.serverInfo.CollaborationReferenceInfos.AddSorted(collaborationRefInfo, "DisplayName");

            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' imported.");

            return collaborationServer;
        }

        /// <summary>
        /// Returns null for an unknown name, the existing service if one is attached and not
        /// Stopped, and otherwise a newly created server.
        /// </summary>
        ICollaborationService IServerService.GetCollaboration(string name)
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' requested.");

            CollaborationReferenceInfo collaborationRefInfo;
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                // Only the lookup is locked; the entry is then used outside the list lock, and
                // creation locks the entry itself.
                collaborationRefInfo = this.serverInfo.CollaborationReferenceInfos[name];
            }
            if (collaborationRefInfo == null)
            {
                return null;
            }

            if (collaborationRefInfo.Service is ICollaborationService &&
                ((ICollaborationService)collaborationRefInfo.Service).ExecutionState != ExecutionState.Stopped)
            {
                this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' returned.");
                return collaborationRefInfo.Service as ICollaborationService;
            }

            // Create the collaboration server instance (in place of a stopped one).
            collaborationRefInfo.Service = null;
            ICollaborationService collaborationServer =
                this.CreateCoreCollaborationServer(collaborationRefInfo);

            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' returned.");

            return collaborationServer;
        }

        /// <summary>
        /// Refreshes the cached entry from the collaboration's own context after that collaboration
        /// has changed.
        /// </summary>
        void IServerService.CollaborationUpdated(string name)
        {
            CollaborationReferenceInfo collaborationRefInfo = null;
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                collaborationRefInfo = this.serverInfo.CollaborationReferenceInfos[name];
            }
            if (collaborationRefInfo == null)
            {
                // An unknown name throws here, unlike GetCollaboration, which returns null.
                throw new NamingConflictException(name,
                    NamingConflictType.DuplicateObject, NameType.Collaboration,
                    "The collaboration name '" + name + "' does not exist.");
            }
            // Locks the same entry object that CreateCoreCollaborationServer locks, so a refresh
            // cannot overlap a server being created for it.
            lock (collaborationRefInfo)
            {
                if (!(collaborationRefInfo.Service is ICollaborationService))
                {
                    // Without a running service there is no context to read, so the call returns
                    // silently.
                    return;
                }

                this.UpdateCollaborationReferenceInfo(collaborationRefInfo);
            }
        }

        /// <summary>
        /// Removes a collaboration completely: stops its server, deletes its config file and
        /// folder, then drops its entry.
        /// </summary>
        void IServerService.DeleteCollaboration(string name)
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' delete requested.");

            CollaborationReferenceInfo collaborationRefInfo;
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                collaborationRefInfo = this.serverInfo.CollaborationReferenceInfos[name];
            }

            if (collaborationRefInfo == null)
            {
                throw new NamingConflictException(name,
                    NamingConflictType.DuplicateObject, NameType.Collaboration,
                    "The collaboration name '" + name + "' does not exist.");
            }

            // Stopped without checking its current state; an entry without a service skips this
            // step.
            if (collaborationRefInfo.Service is ICollaborationService)
            {
                ((ICollaborationService)collaborationRefInfo.Service).Stop();
            }
            try
            {
                // The config file is expected as the name plus .xml inside the collaboration's
                // folder.
                string configFile = Path.Combine(this.coreContext.CollaborationPath(name), name + ".xml");
                if (File.Exists(configFile))
                {
                    File.Delete(configFile);
                }
                // Recursive delete, so everything under the folder goes.
                Directory.Delete(this.coreContext.CollaborationPath(name), true);
            }
            catch (Exception e)
            {
                // Any delete failure propagates before the entry is removed, so the entry stays
                // listed with its service already stopped.
                throw e;
            }

            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                // The entry leaves the list only after the files are gone.
                this.serverInfo.CollaborationReferenceInfos.Remove(collaborationRefInfo);
            }

            this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + name + "' deleted.");
        }

        /// <summary>
        /// Copies the stored data of one correlation into another, possibly in a different
        /// collaboration, after checking that both collaborations and both correlations exist.
        /// </summary>
        void IServerService.CopyCorrelationData(
            string sourceCollaborationName, string sourceCorrelationName,
            string destinationCollaborationName, string destinationCorrelationName)
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace,
                "Copy Correlation data '" + sourceCorrelationName + "' from '" + sourceCollaborationName + "' to '" +
                destinationCorrelationName + "' in '" + destinationCollaborationName + "' requested.");

            #region Checks.

            // Null checks come before name validation, so a null argument raises
            // ArgumentNullException rather than reaching the validator.
            if (sourceCollaborationName == null)
            {
                throw new ArgumentNullException("sourceCollaborationName");
            }
            if (destinationCollaborationName == null)
            {
                throw new ArgumentNullException("destinationCollaborationName");
            }
            if (sourceCorrelationName == null)
            {
                throw new ArgumentNullException("sourceCorrelationName");
            }
            if (destinationCorrelationName == null)
            {
                throw new ArgumentNullException("destinationCorrelationName");
            }
            if (!ValidateComponentName(sourceCollaborationName))
            {
                throw new NamingConflictException(sourceCollaborationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + sourceCollaborationName + "' is not valid.");
            }
            if (!ValidateComponentName(destinationCollaborationName))
            {
                throw new NamingConflictException(destinationCollaborationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + destinationCollaborationName + "' is not valid.");
            }
            if (!ValidateComponentName(sourceCorrelationName))
            {
                throw new NamingConflictException(sourceCorrelationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + sourceCorrelationName + "' is not valid.");
            }
            if (!ValidateComponentName(destinationCorrelationName))
            {
                throw new NamingConflictException(destinationCorrelationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + destinationCorrelationName + "' is not valid.");
            }

            // Each list lookup is locked on its own; the entries are used after the lock is
            // released.
            CollaborationReferenceInfo sourceCollaborationRefInfo;
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                sourceCollaborationRefInfo = this.serverInfo.CollaborationReferenceInfos[sourceCollaborationName];
            }

            if (sourceCollaborationRefInfo == null)
            {
                throw new NamingConflictException(sourceCollaborationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The collaboration name '" + sourceCollaborationName + "' does not exist.");
            }

            // The collaboration must have a service object attached; being listed is not enough.
            ICollaborationService sourceCollaborationService = sourceCollaborationRefInfo.Service as ICollaborationService;
            if (sourceCollaborationService == null)
            {
                throw new ApplicationException("Could not get the sourceCollaborationService.");
            }
            if (sourceCollaborationService.CorrelationInfoServices == null)
            {
                throw new ApplicationException("Could not get the source CorrelationInfoServices.");
            }
            if (sourceCollaborationService.CorrelationDataServices == null)
            {
                throw new ApplicationException("Could not get the source CorrelationDataServices.");
            }

            CollaborationReferenceInfo destinationCollaborationRefInfo;
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                destinationCollaborationRefInfo = this.serverInfo.CollaborationReferenceInfos[destinationCollaborationName];
            }

            if (destinationCollaborationRefInfo == null)
            {
                throw new NamingConflictException(destinationCollaborationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The collaboration name '" + destinationCollaborationName + "' does not exist.");
            }

            ICollaborationService destinationCollaborationService = destinationCollaborationRefInfo.Service as ICollaborationService;
            if (destinationCollaborationService == null)
            {
                throw new ApplicationException("Could not get the destinationCollaborationService.");
            }
            if (destinationCollaborationService.CorrelationInfoServices == null)
            {
                throw new ApplicationException("Could not get the destination CorrelationInfoServices.");
            }
            if (destinationCollaborationService.CorrelationDataServices == null)
            {
                throw new ApplicationException("Could not get the destination CorrelationDataServices.");
            }

            // Both correlation definitions are looked up before any data moves, so a missing one
            // aborts the call with nothing copied.
            CorrelationInfo sourceCorrelationInfo =
                sourceCollaborationService.CorrelationInfoServices.GetCorrelationInfo(sourceCorrelationName);
            if (sourceCorrelationInfo == null)
            {
                throw new NamingConflictException(sourceCorrelationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The source correlation '" + sourceCorrelationName + "' does not exist.");
            }

            CorrelationInfo destinationCorrelationInfo =
                destinationCollaborationService.CorrelationInfoServices.GetCorrelationInfo(destinationCorrelationName);
            if (destinationCorrelationInfo == null)
            {
                throw new NamingConflictException(destinationCorrelationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The destination correlation '" + destinationCorrelationName + "' does not exist.");
            }

            #endregion Checks.

            // The source gives out a data provider and the destination reads from it, so the data
            // goes straight from one collaboration to the other.
            ICorrelationDataProvider correlationDataProvider =
                sourceCollaborationService.CorrelationDataServices.GetCorrelationDataProvider(sourceCorrelationName);
            destinationCollaborationService.CorrelationDataServices.RetrieveCorrelationData(correlationDataProvider, destinationCorrelationName);

            this.CoreContext.LogManager.Append(LogLevel.Trace,
                "Copy Correlation data '" + sourceCorrelationName + "' from '" + sourceCollaborationName + "' to '" +
                destinationCorrelationName + "' in '" + destinationCollaborationName + "' done.");
        }

        /// <summary>
        /// Copies the two sync logs behind one transformation into the two sync logs behind
        /// another: source log to source log and target log to target log.
        /// </summary>
        void IServerService.CopyTransformationSyncLogData(
            string sourceCollaborationName, string sourceTransformationName,
            string destinationCollaborationName, string destinationTransformationName)
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace,
                "CopyTransformationSyncLogData '" + sourceTransformationName + "' from '" + sourceCollaborationName + "' to '" +
                destinationTransformationName + "' in '" + destinationCollaborationName + "' requested.");

            #region Checks.

            if (sourceCollaborationName == null)
            {
                throw new ArgumentNullException("sourceCollaborationName");
            }
            if (destinationCollaborationName == null)
            {
                throw new ArgumentNullException("destinationCollaborationName");
            }
            if (sourceTransformationName == null)
            {
                throw new ArgumentNullException("sourceTransformationName");
            }
            if (destinationTransformationName == null)
            {
                throw new ArgumentNullException("destinationTransformationName");
            }
            if (!ValidateComponentName(sourceCollaborationName))
            {
                throw new NamingConflictException(sourceCollaborationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + sourceCollaborationName + "' is not valid.");
            }
            if (!ValidateComponentName(destinationCollaborationName))
            {
                throw new NamingConflictException(destinationCollaborationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + destinationCollaborationName + "' is not valid.");
            }
            if (!ValidateComponentName(sourceTransformationName))
            {
                throw new NamingConflictException(sourceTransformationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + sourceTransformationName + "' is not valid.");
            }
            if (!ValidateComponentName(destinationTransformationName))
            {
                throw new NamingConflictException(destinationTransformationName, NamingConflictType.Reserved,
                    NameType.Collaboration, "The name '" + destinationTransformationName + "' is not valid.");
            }

            CollaborationReferenceInfo sourceCollaborationRefInfo;
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                sourceCollaborationRefInfo = this.serverInfo.CollaborationReferenceInfos[sourceCollaborationName];
            }

            if (sourceCollaborationRefInfo == null)
            {
                throw new NamingConflictException(sourceCollaborationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The collaboration name '" + sourceCollaborationName + "' does not exist.");
            }

            ICollaborationService sourceCollaborationService = sourceCollaborationRefInfo.Service as ICollaborationService;
            if (sourceCollaborationService == null)
            {
                throw new ApplicationException("Could not get the sourceCollaborationService.");
            }

            CollaborationReferenceInfo destinationCollaborationRefInfo;
            lock (this.serverInfo.CollaborationReferenceInfos)
            {
                destinationCollaborationRefInfo = this.serverInfo.CollaborationReferenceInfos[destinationCollaborationName];
            }

            if (destinationCollaborationRefInfo == null)
            {
                throw new NamingConflictException(destinationCollaborationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The collaboration name '" + destinationCollaborationName + "' does not exist.");
            }

            ICollaborationService destinationCollaborationService = destinationCollaborationRefInfo.Service as ICollaborationService;
            if (destinationCollaborationService == null)
            {
                throw new ApplicationException("Could not get the destinationCollaborationService.");
            }

            // Any exception during the lookup, including one caused by missing transformation
            // services, is reported as the transformation not existing, and the original exception
            // is not attached.
            TransformationInfo sourceTransformationService;
            try
            {
                sourceTransformationService =
                    sourceCollaborationService.TransformationInfoServices.GetTransformationInfo(sourceTransformationName);
            }
            catch
            {
                throw new NamingConflictException(sourceTransformationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The source transformation '" + sourceTransformationName + "' does not exist.");
            }

            TransformationInfo destinationTransformationService;
            try
            {
                destinationTransformationService =
                    destinationCollaborationService.TransformationInfoServices.GetTransformationInfo(destinationTransformationName);
            }
            catch
            {
                throw new NamingConflictException(destinationTransformationName,
                    NamingConflictType.ObjectNotFound, NameType.Collaboration,
                    "The destination transformation '" + destinationTransformationName + "' does not exist.");
            }

            // Each transformation names a source sync log and a target sync log; both are resolved
            // for the source transformation here.
            SyncLogInfo sourceTransformationSourceSyncLogInfo, source2TransformationTargetSyncLogInfo;
            try
            {
                sourceTransformationSourceSyncLogInfo =
                    sourceCollaborationService.SyncLogInfoServices.GetSyncLogInfo(sourceTransformationService.SourceSyncLogName);
                source2TransformationTargetSyncLogInfo =
                    sourceCollaborationService.SyncLogInfoServices.GetSyncLogInfo(sourceTransformationService.TargetSyncLogName);
            }
            catch (Exception e)
            {
                // Unlike the transformation lookups, failures here keep the original exception as
                // the inner one.
                throw new ApplicationException("Error getting the source sync logs.", e);
            }

            SyncLogInfo destinationTransformationSourceSyncLogInfo, destinationTransformationTargetSyncLogInfo;
            try
            {
            destinationTransformationSourceSyncLogInfo =
                destinationCollaborationService.SyncLogInfoServices.GetSyncLogInfo(
                destinationTransformationService.SourceSyncLogName);
            destinationTransformationTargetSyncLogInfo =
                destinationCollaborationService.SyncLogInfoServices.GetSyncLogInfo(destinationTransformationService.TargetSyncLogName);
            }
            catch (Exception e)
            {
                throw new ApplicationException("Error getting the destination sync logs.", e);
            }

            #endregion Checks.


            // First pass: the source transformation's source log fills the destination
            // transformation's source log.
            ISyncLogDataProvider syncLogDataProvider =
                sourceCollaborationService.SyncLogDataServices.GetSyncLogDataProvider(sourceTransformationSourceSyncLogInfo.Name);
            // If this pass succeeds and the second fails, the destination's source log has already
            // been replaced.
            destinationCollaborationService.SyncLogDataServices.RetrieveSyncLogData(syncLogDataProvider, destinationTransformationSourceSyncLogInfo.Name);

            // Second pass: target log to target log, reusing the same variable for the new
            // provider.
            syncLogDataProvider =
                sourceCollaborationService.SyncLogDataServices.GetSyncLogDataProvider(source2TransformationTargetSyncLogInfo.Name);
            destinationCollaborationService.SyncLogDataServices.RetrieveSyncLogData(syncLogDataProvider, destinationTransformationTargetSyncLogInfo.Name);

            this.CoreContext.LogManager.Append(LogLevel.Trace,
                "CopyTransformationSyncLogData '" + sourceTransformationName + "' from '" + sourceCollaborationName + "' to '" +
                destinationTransformationName + "' in '" + destinationCollaborationName + "' done.");
        }

        /// <summary>
        /// Keeps at most one assembly-source entry: earlier entries are removed from the list
        /// without being stopped, and a new server is created.
        /// </summary>
        IAssemblySourceService IServerService.AddAssemblySource()
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace, "AssemblyServer add requested.");

            if (this.serverInfo.AssemblySourceReferenceInfos.Count > 0)
            {
                this.serverInfo.AssemblySourceReferenceInfos.Clear();
            }
            // Create the assembly source reference info.
            AssemblySourceReferenceInfo assemblySourceRefInfo = new AssemblySourceReferenceInfo();
            // This combined name also becomes the name of the new AppDomain.
            assemblySourceRefInfo.ComponentName = this.coreContext.InstanceName + this.coreContext.AssemblyServerBaseName();

            // Create the assembly source server instance.
            IAssemblySourceService assemblyService = this.CreateAssemblySourceServer(assemblySourceRefInfo);

            // Added only after creation succeeds, so a failed creation leaves the list empty.
            this.serverInfo.AssemblySourceReferenceInfos.AddSorted(
                assemblySourceRefInfo, "DisplayName");

            this.CoreContext.LogManager.Append(LogLevel.Trace, "AssemblyServer added.");

            return assemblyService;
        }

        /// <summary>
        /// Returns null when no assembly source was ever added; otherwise it works with entry 0
        /// only.
        /// </summary>
        IAssemblySourceService IServerService.GetAssemblySource()
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace, "AssemblyServer requested.");

            if (this.serverInfo.AssemblySourceReferenceInfos.Count == 0)
            {
                return null;
            }
            AssemblySourceReferenceInfo assemblySourceRefInfo = this.serverInfo.AssemblySourceReferenceInfos[0];
            // An entry whose service is attached is returned as is, whatever its execution state.
            if (assemblySourceRefInfo.Service is IAssemblySourceService)
            {
                this.CoreContext.LogManager.Append(LogLevel.Trace, "AssemblyServer returned.");
                return assemblySourceRefInfo.Service as IAssemblySourceService;
            }

            // Create the assembly source server instance.
            IAssemblySourceService assemblyServer =
                this.CreateAssemblySourceServer(assemblySourceRefInfo);

            this.CoreContext.LogManager.Append(LogLevel.Trace, "AssemblyServer returned.");

            return assemblyServer;
        }
        #endregion Explicit IServerService Implementations.

        /// <summary>
        /// Obtains a lifetime service object to control the lifetime policy for this instance.
        /// </summary>
        /// <returns>Always <c>null</c>, so that this instance lives as long as its application domain.</returns>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Registers one remoting channel chosen by the channel schema, compared without regard to
        /// case; an unknown schema throws, which aborts startup.
        /// </summary>
        private void RegisterChannel()
        {
            if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
            {
                // Channel services.
                if (this.tcpChannel == null)
                {
                    // The TCP channel is created only once per instance, so a restart reuses it.
                    Hashtable clientProperties = new Hashtable();
                    clientProperties.Add("machineName", "localhost");
                    clientProperties.Add("name", this.coreContext.InstanceName + "Server");
                    // The port comes from the server settings, so GetServerInfo must have run
                    // first.
                    clientProperties.Add("port", this.serverInfo.Port);
                    // The channel is told to reject requests from other machines, so it serves
                    // local callers only.
                    clientProperties.Add("rejectRemoteRequests", true);

                    BinaryClientFormatterSinkProvider clientProvider =
                        new BinaryClientFormatterSinkProvider();
                    BinaryServerFormatterSinkProvider serverProvider =
                        new BinaryServerFormatterSinkProvider();
                    // Low is the restricted deserialization level of the binary formatter,
                    // limiting which types incoming calls may carry.
                    serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
                    this.tcpChannel = new TcpChannel(
                        clientProperties, clientProvider, serverProvider);
                    // Registered with security disabled, as the second argument states.
                    ChannelServices.RegisterChannel(this.tcpChannel, false);
                }
            }
            else if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
            {
                // Skipped when this AppDomain already has a channel named pipe, even one
                // registered by other code; StartListening then falls back to that channel.
                if (ChannelServices.GetChannel("pipe") == null && this.pipeChannel == null)
                {
                    Hashtable clientProperties = new Hashtable();
                    clientProperties.Add("pipe", this.serverInfo.Pipe);

                    BinaryClientFormatterSinkProvider clientProvider =
                        new BinaryClientFormatterSinkProvider();
                    BinaryServerFormatterSinkProvider serverProvider =
                        new BinaryServerFormatterSinkProvider();
                    serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
                    this.pipeChannel =
                        new PipeChannel(clientProperties, clientProvider, serverProvider);
                    ChannelServices.RegisterChannel(this.pipeChannel, false);
                }
            }
            else
            {
                // Thrown from Initialize, so Start fails before anything else is created.
                throw new NotSupportedException(
                    string.Format("Channel {0} not yet supported", this.coreContext.CoreExecutionInfo.ChannelSchema));
            }
        }

        /// <summary>
        /// Tears down what Start set up for remote access, in order: the config service's channel,
        /// this published object, then the channels.
        /// </summary>
        internal void UnregisterChannel()
        {
            this.serverConfigServices.UnregisterChannel();
            // Disconnect this remote object.
            RemotingServices.Disconnect(this);
            if (this.pipeChannel != null)
            {
                ChannelServices.UnregisterChannel(this.pipeChannel);
                // Fields are cleared so that a later RegisterChannel builds new channels instead
                // of skipping creation.
                this.pipeChannel = null;
            }
            if (this.tcpChannel != null)
            {
                ChannelServices.UnregisterChannel(this.tcpChannel);
                this.tcpChannel = null;
            }
        }

        /// <summary>
        /// Publishes this object at the server URI and records the URL that clients use to reach
        /// it.
        /// </summary>
        private void StartListening()
        {
            // Marshalled under its class (not the interface), so that Mono can pass it on to the
            // constructor of a collaboration server in another AppDomain.
            RemotingServices.Marshal(this, this.serverInfo.ServerURI);

            // TCP wins when present; otherwise this instance's pipe channel, or else any channel
            // registered under the name pipe, which covers the case where RegisterChannel skipped
            // creating one.
            IChannelReceiver receiver = this.tcpChannel != null
                ? (IChannelReceiver)this.tcpChannel
                : (this.pipeChannel as IChannelReceiver ?? ChannelServices.GetChannel("pipe") as IChannelReceiver);
            if (receiver != null)
            {
                string[] uris;
                uris = receiver.GetUrlsForUri(this.serverInfo.ServerURI);
                // Only the first URL reported is kept.
                this.aisServerUrl = uris[0];
            }
        }

        /// <summary>
        /// Builds the assembly-source server in a fresh AppDomain, starts it, and fills the given
        /// entry with its proxy, domain and URL.
        /// </summary>
        private IAssemblySourceService CreateAssemblySourceServer(AssemblySourceReferenceInfo assemblySourceReferenceInfo)
        {
            this.CoreContext.LogManager.Append(LogLevel.Trace, "AssemblyServer instantiation started.");

            // Prepare new AppDomain.
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationName = assemblySourceReferenceInfo.ComponentName;
            // Same base directory and private bin path as this domain, so the new domain can load
            // the same assemblies.
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            setup.PrivateBinPath = AppDomain.CurrentDomain.SetupInformation.PrivateBinPath;
            AppDomain appDomain = AppDomain.CreateDomain(setup.ApplicationName, null, setup);

            // Create and initialize assemblyServer in loaded AppDomain.
            Type type = typeof(CoreAssemblySourceServer);
            // Constructs CoreAssemblySourceServer inside the new domain with the execution info as
            // its only argument; what comes back is a proxy to that object.
            IAssemblySourceService assemblyServer =
                appDomain.CreateInstanceAndUnwrap(
                type.Assembly.GetName().Name,
                type.FullName, false,
                BindingFlags.Default, null,
                new object[] { this.coreContext.CoreExecutionInfo },
                null, null, null) 
                as IAssemblySourceService;
            // Get the URL where the proxy for the AssemblyServer Object.
            string serverUrl = (string)appDomain.GetData("URL");

            // Started before the entry is filled in, so if Start throws the entry is left without
            // a service.
            assemblyServer.Start();

            // GetData returns whatever the new domain stored under URL, or null if nothing was
            // stored.
            assemblySourceReferenceInfo.Url = serverUrl;
            assemblySourceReferenceInfo.AppDomain = appDomain;
            assemblySourceReferenceInfo.HasReference = true;
            assemblySourceReferenceInfo.IsReferencing = true;
            assemblySourceReferenceInfo.Service = assemblyServer;

            this.CoreContext.LogManager.Append(LogLevel.Trace, "AssemblyServer instantiation finished.");

            return assemblyServer;
        }

        /// <summary>
        /// Builds the default settings for a new collaboration, writes them to its config file and
        /// returns them.
        /// </summary>
        private CollaborationInfo CreateCollaborationInfo(string name, string displayName)
        {
            CollaborationInfo collaborationInfo = new CollaborationInfo();
            collaborationInfo.Name = name;
            collaborationInfo.DisplayName = displayName;
            collaborationInfo.ComponentName = "Collaboration";
            // MinValue is stored as the expiration date.
            collaborationInfo.ExpirationDate = DateTime.MinValue;

            // Server Info.
            collaborationInfo.SmtpServer = this.serverInfo.SmtpServer;

            // Service Info.
            collaborationInfo.HasConfiguration = false;
            // Marked as configured although it has no configuration.
            collaborationInfo.IsConfigured = true;
            collaborationInfo.Configuration = null;

            collaborationInfo.Version = "1.0.0.0";
            collaborationInfo.RootPath = this.coreContext.CollaborationPath(name);
            collaborationInfo.LogFile = this.coreContext.CollaborationEventLogFile(name);
            collaborationInfo.HistoryFile = this.coreContext.CollaborationHistoryFile(name);

            // Collaboration Info.
            collaborationInfo.ApplicationInfos = new ApplicationInfos();
            collaborationInfo.ProcessInfos = new ProcessInfos();
            collaborationInfo.CompositeReportletInfos = new CompositeReportletInfos();
            collaborationInfo.TransformationInfos = new TransformationInfos();
            collaborationInfo.CorrelationInfos = new CorrelationInfos();
            collaborationInfo.CorrelationStoreInfos = new CorrelationStoreInfos();
            collaborationInfo.SyncLogInfos = new SyncLogInfos();
            collaborationInfo.SyncLogStoreInfos = new SyncLogStoreInfos();
            collaborationInfo.FunctoidInfos = new FunctoidInfos();
            collaborationInfo.ScheduleInfos = new ScheduleInfos();

            // The new collaboration refers to nothing and is not referring to another one.
            collaborationInfo.HasReference = true;
            collaborationInfo.Reference = null;
            collaborationInfo.IsReferencing = false;

            collaborationInfo.AssemblyName = "LANSANIA.Adapter.dll";
            collaborationInfo.AssemblyType = AssemblyType.Core.ToString();
            collaborationInfo.TypeFullName = "LANSANIA.Adapter.Integration.CollaborationBase";

            // Stored in UTC, and the modified time starts equal to the created time.
            collaborationInfo.DateCreated = DateTime.UtcNow;
            collaborationInfo.DateModified = collaborationInfo.DateCreated;

            // The passwords are encrypted only for the write below and decrypted straight after
            // it, so the file holds the encrypted form while the returned object holds plain text.
            collaborationInfo.AdminPassword = this.coreContext.Encrypting(collaborationInfo.AdminPassword);
            collaborationInfo.UserPassword = this.coreContext.Encrypting(collaborationInfo.UserPassword);

            // Added in 5.0.4
            collaborationInfo.UseErrorLogging = coreContext.CoreExecutionInfo.DefaultCollaborationErrorLogging;

            // Write down immediately. Fixed ver 5.0 - 15/01/2012
            collaborationInfo.WriteXml(this.coreContext.CollaborationConfigFile(collaborationInfo.Name));

            // Encryption and decryption must stay paired around the write; removing this step
            // would return encrypted values.
            collaborationInfo.AdminPassword = this.coreContext.Decrypting(collaborationInfo.AdminPassword);
            collaborationInfo.UserPassword = this.coreContext.Decrypting(collaborationInfo.UserPassword);

            return collaborationInfo;
        }

        /// <summary>
        /// Creates and starts a collaboration server for an entry unless one is already attached,
        /// in which case that one is returned.
        /// </summary>
        private ICollaborationService CreateCoreCollaborationServer(CollaborationReferenceInfo collaborationReferenceInfo)
        {
            ICollaborationService collaborationServImport;

            // The whole check-and-create runs under the entry's lock, so concurrent callers for
            // the same entry wait and then receive the same instance.
            lock (collaborationReferenceInfo)
            {
                collaborationServImport =
                    collaborationReferenceInfo.Service as ICollaborationService;
                if (collaborationServImport == null)
                {
                    string collaborationName = collaborationReferenceInfo.Name;

                    // Everything from here on runs only when the entry had no service.
                    this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + collaborationName + "' instantiation started.");

                    // Create server.
                    IServerService server = this as IServerService;

                    // Create asm server.
                    AssemblySourceReferenceInfo assemblySourceServRefInfo =
                        this.serverInfo.AssemblySourceReferenceInfos[0];
                    // Entry 0 of the assembly-source list must exist, so AddAssemblySource has to
                    // have run first; its service is handed to the new collaboration.
                    IAssemblySourceService assemblySourceServImport =
                        assemblySourceServRefInfo.Service as IAssemblySourceService;

                    // Prepare new AppDomain.
                    AppDomainSetup setup = new AppDomainSetup();
                    // Each collaboration gets its own AppDomain, named after the collaboration.
                    setup.ApplicationName = string.Format("CollaborationServer: {0}", collaborationName);
                    setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
                    setup.PrivateBinPath = AppDomain.CurrentDomain.SetupInformation.PrivateBinPath;

                    AppDomain appDomain = AppDomain.CreateDomain(setup.ApplicationName, null, setup);

                    // Create and initialize collaborationServer in loaded AppDomain.
                    Type type = typeof(CoreCollaborationServer);
                    // Constructs CoreCollaborationServer in the new domain with four arguments:
                    // the name, the execution info, this server and the assembly-source service;
                    // the server argument reaches that domain as a remoting reference.
                    collaborationServImport =
                        appDomain.CreateInstanceAndUnwrap(
                        type.Assembly.GetName().Name,
                        type.FullName, false,
                        BindingFlags.Default, null,
                        new object[] { collaborationName, this.coreContext.CoreExecutionInfo, server, assemblySourceServImport },
                        null, null, null) 
                        as ICollaborationService;
                    // Get the URL where the proxy for the CollaborationServer Object.
                    string appDomUrl = (string)appDomain.GetData("URL");

                    // Started before the entry is filled in, so a failure here leaves the entry
                    // without a service.
                    collaborationServImport.Start();

                    collaborationReferenceInfo.Service = collaborationServImport;
                    collaborationReferenceInfo.AppDomain = appDomain;
                    collaborationReferenceInfo.Url = appDomUrl;

                    // Runs only after Service is set, because it reads the context through that
                    // service.
                    this.UpdateCollaborationReferenceInfo(collaborationReferenceInfo);

                    this.CoreContext.LogManager.Append(LogLevel.Trace, "Collaboration '" + collaborationName + "' instantiation finished.");
                }
            }

            return collaborationServImport;
        }

        /// <summary>
        /// Copies the display name, expiration date and reference flags from the running
        /// collaboration's context into the cached entry; the entry's service must already be
        /// attached.
        /// </summary>
        private void UpdateCollaborationReferenceInfo(CollaborationReferenceInfo collaborationReferenceInfo)
        {
            // Service instance.
            ICollaborationService collaborationService =
                collaborationReferenceInfo.Service as ICollaborationService;

            // Context.
            CollaborationContext context =
                collaborationService.CollaborationInfoServices.GetCollaborationContext();

            // Default
            collaborationReferenceInfo.DisplayName = context.DisplayName;
            collaborationReferenceInfo.ExpirationDate = context.ExpirationDate;

            // Reference

            collaborationReferenceInfo.IsConfigured = context.IsConfigured;
            collaborationReferenceInfo.HasReference = context.HasReference;
            collaborationReferenceInfo.IsReferencing = context.IsReferencing;
        }

        /// <summary>
        /// Delegates to the component services, so it needs a completed Initialize.
        /// </summary>
        private bool ValidateComponentName(string componentName)
        {
            return ((IServerService)this).ComponentServices.ValidateComponentName(componentName);
        }

        /// <summary>
        /// Logs an exception that nothing else handled in this AppDomain as Fatal; it is attached
        /// in Start and detached in Stop.
        /// </summary>
        private void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            // Does nothing when the context, the log manager or the event arguments are missing.
            if (this.coreContext != null && this.coreContext.LogManager != null && e != null)
            {
                try
                {
                    // The cast throws when the thrown object is not an Exception; that case also
                    // ends up in the catch below.
                    this.coreContext.LogManager.Append(
                        LogLevel.Fatal, (Exception) e.ExceptionObject, "Unhandled exception caught", "");
                }
                catch
                {
                    // If logging fails, the object goes to the console instead, and the empty
                    // catch keeps the handler itself from throwing.
                    try
                    {
                        Console.WriteLine(e.ExceptionObject);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
