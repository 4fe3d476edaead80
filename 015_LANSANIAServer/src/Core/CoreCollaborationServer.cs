/*
 * Hosts one collaboration and exposes it over .NET Remoting as an ICollaborationService. The
 * constructor hooks domain-level exception, assembly and unload handlers, builds a
 * per-collaboration LogManager chained to the core one, and marshals the object on a TCP or pipe
 * channel. Start loads the collaboration's XML configuration and spooler history, creates the
 * per-area service objects, which receive this instance as their owner, starts spooling and
 * scheduling, saves the configuration and attaches file publishers for the event and error logs.
 * Stop undoes this in a fixed order and drops the loaded state. The executionState field and
 * lock(this) keep Start, Stop and Save from interleaving.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Threading;
using System.Collections;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Runtime.Remoting;
using LANSANIA.Server.Resources;
using LANSANIA.Remoting.Channels.Pipe;
using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Publishing;
using LANSANIA.Diagnostics.Logging.Reader;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.SpoolerSource;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Services;
using LANSANIA.Server.Services.Common;
using LANSANIA.Server.ConfigServices;
using LANSANIA.Server.Services.Config;
using System.Net.Sockets;
using LANSANIA.Remoting;
using LANSANIA.Clients.Spi.Helpers;
using ExecutionState = LANSANIA.Server.Definition.ExecutionState;

namespace LANSANIA.Server.Core
{
    /// <summary>
    /// Derives from MarshalByRefObject, so remote callers hold a proxy to this single instance. The
    /// explicit ICollaborationService members below forward to the internal ones or hand out the
    /// service fields, and those fields stay null until Start has run Load.
    /// </summary>
    public class CoreCollaborationServer : System.MarshalByRefObject, ICollaborationService
    {
        /// <summary>
        /// Supplies paths, encryption helpers and the core log manager to every method here; it is
        /// created once in the constructor from the execution info.
        /// </summary>
        private CoreContext coreContext;
        /// <summary>
        /// Set only when the channel schema is tcp and RegisterChannel creates the channel;
        /// UnregisterChannel clears it again.
        /// </summary>
        private System.Runtime.Remoting.Channels.Tcp.TcpChannel tcpChannel;
        /// <summary>
        /// Set only when the schema is pipe and no channel named "pipe" was already registered;
        /// UnregisterChannel clears it again.
        /// </summary>
        private PipeChannel pipeChannel;
        private string collaborationName;
        /// <summary>
        /// Holds the loaded configuration. It is null before Start, after Stop and after a failed
        /// Load, and most methods dereference it without a check, so they need a started
        /// collaboration.
        /// </summary>
        private CollaborationInfo collaborationInfo;
        private IServerService iserverService;
        private IAssemblySourceService iassemblySourceService;
        /// <summary>
        /// Fetched from the assembly source each time Start acts on a New instance.
        /// </summary>
        private AssembliesProxy assembliesProxy;

        /// <summary>
        /// Lifecycle is New at construction, Running after Start, Stopping while Stop runs and
        /// Stopped afterwards. Start acts only on New, and Stop acts only on states other than New
        /// and Stopped, so one instance runs at most once.
        /// </summary>
        private ExecutionState executionState;
        /// <summary>
        /// Also serves as the lock object for the history methods. It must therefore be non-null,
        /// which LoadHistory ensures during Load.
        /// </summary>
        private SpoolerUnitInfos spoolerHistoryInfos;
        private ComponentServices componentServices;
        private CollaborationInfoServices collaborationInfoServices;
        private ApplicationInfoServices applicationInfoServices;
        private IdentityInfoServices identityInfoServices;
        private EntityInfoServices entityInfoServices;
        private CorrelationInfoServices correlationInfoServices;
        private CorrelationStoreInfoServices correlationStoreInfoServices;
        private CorrelationDataServices correlationDataServices;
        private AssociationInfoServices associationInfoServices;
        private JournalInfoServices journalInfoServices;
        private QueryInfoServices queryInfoServices;
        private ReportletInfoServices reportletInfoServices;
        private ServiceInfoServices serviceInfoServices;
        private IntegrationMethodInfoServices integrationMethodInfoServices;
        private ProcessIntegrationMethodInfoServices processIntegrationMethodInfoServices;
        private CompositeReportletInfoServices compositeReportletInfoServices;
        private ReportInfoServices reportInfoServices;
        private ProcessInfoServices processInfoServices;
        private ScheduleInfoServices scheduleInfoServices;
        private TransformationInfoServices transformationInfoServices;
        private SyncLogInfoServices syncLogInfoServices;
        private SyncLogStoreInfoServices syncLogStoreInfoServices;
        private SyncLogDataServices syncLogDataServices;
        private FunctoidInfoServices functoidInfoServices;
        
        private WebServices webServices;
        private ScheduleServices scheduleServices;
        private SpoolerServices spoolerServices;

        private CollaborationConfigServices collaborationConfigServices;

        /// <summary>
        /// Collaboration-level logger. Its Source string doubles as the source filter of both file
        /// publishers.
        /// </summary>
        private LogManager logManager;
      
        #region constructor & initialize

        /// <summary>
        /// Logging is set up before RegisterChannel. RegisterChannel marshals the object while
        /// every service field is still null, so remote calls that arrive before Start see null
        /// services.
        /// </summary>
        public CoreCollaborationServer(string collaborationName, CoreExecutionInfo coreExecutionInfo, IServerService iServerService, IAssemblySourceService iAssemblySourceService) : base()
        {
            // These handlers are attached to the current AppDomain and are not removed here, so
            // they live as long as the domain.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(this.UnhandledExceptionHandler);
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(AssemblyLoader.LoadHandler);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyLoader.ResolveHandler);
            AssemblyLoader.AppendBasePath(AppDomain.CurrentDomain.BaseDirectory);

            this.collaborationName = collaborationName;
            this.coreContext = new CoreContext(coreExecutionInfo);

            this.executionState = ExecutionState.New;
            this.InitializeLogging();

            this.RegisterChannel();
            this.iserverService = iServerService;
            this.iassemblySourceService = iAssemblySourceService;

            // DomainUnload unregisters the channels and disconnects the object, even if Stop was
            // never called.
            AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
        }

        /// <summary>
        /// The schema comparison goes through ToLower, so "TCP" or "Tcp" also match. For tcp, the
        /// dispatcher is reached on localhost at DispatcherPort. For pipe, the dispatcher
        /// configuration keeps its defaults. Any other schema throws NotSupportedException, which
        /// aborts construction.
        /// </summary>
        private void InitializeLogging()
        {
            DispatcherConfiguration dispatcherConfig = new DispatcherConfiguration();
            dispatcherConfig.ApplicationName = this.coreContext.CoreExecutionInfo.InstanceName;
            if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
            {
                dispatcherConfig.HostName = "localhost";
                dispatcherConfig.Port = this.coreContext.CoreExecutionInfo.DispatcherPort;
            }
            else if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
            {
            }
            else
            {
                throw new NotSupportedException(string.Format("Channel {0} not yet supported", this.coreContext.CoreExecutionInfo.ChannelSchema));
            }
            logManager = new LogManager(dispatcherConfig.GetConfiguration());
            // For a collaboration named Orders, Source becomes "Collaboration:Orders".
            // AppendPublisher uses the same string as each publisher's source filter, so only this
            // collaboration's entries reach its files.
            logManager.Source = "Collaboration:" + this.collaborationName;
            // Entries appended here are also handed on to the core context's log manager.
            logManager.NextLogManager = coreContext.LogManager;
        }
        /// <summary>
        /// Replaces the publishers rather than adding to them: both named publishers are removed
        /// first, so the two calls Start makes never leave duplicates. A numberOfEventEntries of
        /// zero or less keeps the default buffer size and does not touch the event file's entry
        /// limit. A positive value sets both to that number.
        /// </summary>
        private void AppendPublisher(int numberOfEventEntries)
        {
            this.RemovePublisher();

            EventFilePublisherConfig eventHandlerConfig = new EventFilePublisherConfig();
            eventHandlerConfig.Url = this.coreContext.CollaborationEventLogFile(this.collaborationName);
            eventHandlerConfig.SourceFilter = this.logManager.Source;
            // Flushing after every entry puts each event into the file as soon as it is logged.
            eventHandlerConfig.FlushAfterEntries = 1;

            if (numberOfEventEntries > 0)
            {
                eventHandlerConfig.BufferSize = numberOfEventEntries;
                EventFileBlockReader eventFileReader = new EventFileBlockReader(eventHandlerConfig.Url);
                eventFileReader.ChangeMaxNoOfEntries(numberOfEventEntries);
            }
            // The level filter is converted by name, so the configuration enum's ToString must
            // match a LogLevel member name, otherwise Enum.Parse throws. Before Load,
            // collaborationInfo is null and no level filter is set.
            if (collaborationInfo != null) eventHandlerConfig.LevelFilter = (LogLevel)Enum.Parse(typeof(LogLevel), this.collaborationInfo.EventLogLevelFilterEnum.ToString());
            
            Type eventHandlerType = typeof(EventFileBlockPublisher);
            logManager.AddPublisher(
                CreateEventLogPublisherName(collaborationName), eventHandlerType.ToString(),
                eventHandlerType.Assembly.FullName,
                eventHandlerConfig.GetConfiguration());

            // The error-log publisher is added only when the loaded configuration enables it, and
            // it passes only Error-level entries from this collaboration's source.
            if (collaborationInfo != null && collaborationInfo.UseErrorLogging == true)
            {
                LogFilePublisherConfig logFileHandlerConfig = new LogFilePublisherConfig();
                logFileHandlerConfig.Url = this.coreContext.CollaborationErrorLogFile(this.collaborationName);
                logFileHandlerConfig.SourceFilter = logManager.Source; ;
                logFileHandlerConfig.FlushAfterEntries = 1;
                logFileHandlerConfig.LevelFilter = LogLevel.Error;

                Type logFileHandlerType = typeof (LogFilePublisher);
                logManager.AddPublisher(
                    CreateErrorsPublisherName(collaborationName), logFileHandlerType.ToString(),
                    logFileHandlerType.Assembly.FullName,
                    logFileHandlerConfig.GetConfiguration());
            }
        }
        /// <summary>
        /// Removes both publisher names without checking, including the error publisher when it was
        /// never added. It does nothing while logManager is null.
        /// </summary>
        private void RemovePublisher()
        {
            if (logManager != null)
            {
                logManager.RemovePublisher(CreateEventLogPublisherName(this.collaborationName));
                logManager.RemovePublisher(CreateErrorsPublisherName(this.collaborationName));
            }
        }
        private string CreateEventLogPublisherName(string collaborationName)
        {
            return collaborationName;
        }
        /// <summary>
        /// For a collaboration named Orders, the two publishers are "Orders" and "Orders_Errors".
        /// The names must stay distinct and stable, because RemovePublisher finds the publishers by
        /// these names.
        /// </summary>
        private string CreateErrorsPublisherName(string collaborationName)
        {
            return collaborationName + "_Errors";
        }
        
        #endregion

        internal CoreContext CoreContext
        {
            get { return this.coreContext; }
        }

        internal CollaborationInfo CollaborationInfo
        {
            get { return this.collaborationInfo; }
        }
        internal AssembliesProxy Assemblies
        {
            get { return this.assembliesProxy; }
        }

        #region Interface
        /// <summary>
        /// The first AppendPublisher(0) runs outside the lock, so the start request is written to
        /// the event file in every state. After a successful start, the publishers are rebuilt with
        /// the configured entry count, level filter and optional error log. When the state is not
        /// New, Start only logs its two messages.
        /// </summary>
        internal void Start()
        {
            this.AppendPublisher(0);
            this.LogManager.Append(LogLevel.Information, "Collaboration " + collaborationName + ": Start request received");

            lock (this)
            {
                if (this.executionState == ExecutionState.New)
                {
                    // Any exception from here through Save propagates out of Start, and the state
                    // stays New.
                    this.assembliesProxy = this.iassemblySourceService.GetAssemblies();
                    this.Load();
                    // The spooler starts before the scheduler; Stop stops them in the opposite
                    // order.
                    this.spoolerServices.Start();
                    this.scheduleServices.Start();
                    // Forced save, because the state is not Running yet. Save takes lock(this)
                    // again, which the re-entrant monitor allows on the same thread.
                    this.Save(true);

                    this.executionState = ExecutionState.Running;
                    // A failed web-server notification is only logged; the collaboration still
                    // counts as Running.
                    try
                    {
                        this.WebServerServices.CollaborationStarted(this.collaborationName, this.collaborationInfo.WebServiceRootUrl);
                    }
                    catch (Exception ex)
                    {
                        this.LogManager.Append(ex, "Error occured while notifying WebServer with URL '" + this.collaborationInfo.WebServiceRootUrl + "' that collaboration started.");
                    }
                    // Now that the configuration is loaded, the publishers pick up
                    // EventlogEntries, the level filter and the error-log setting.
                    this.AppendPublisher(this.collaborationInfo.EventlogEntries);
                }
            }
            this.LogManager.Append(LogLevel.Information, "Collaboration " + collaborationName + ": Start request finished");
        }
        internal void Suspend()
        {
            this.LogManager.Append(LogLevel.Information, "Collaboration " + collaborationName + ": Suspend request received");
            this.spoolerServices.Suspend();

            throw new CollaborationException("Suspend is not implemented !");
        }
        internal void Resume()
        {
            this.LogManager.Append(LogLevel.Information, "Collaboration " + collaborationName + ": Resume request received");
            this.spoolerServices.Resume();

            throw new CollaborationException("Resume is not implemented !");
        }
        /// <summary>
        /// On a New or Stopped instance, Stop only logs the request. Save must run before Unload,
        /// because Unload sets collaborationInfo to null. RemovePublisher comes after the final log
        /// entry, so that entry still reaches the event file.
        /// </summary>
        internal void Stop()
        {
            this.LogManager.Append(LogLevel.Information, "Collaboration " + collaborationName + ": Stop request received");

            lock (this)
            {
                if (this.executionState != ExecutionState.Stopped && this.executionState != ExecutionState.New)
                {
                    // Stopping can be seen through the ExecutionState property, which reads the
                    // field without taking the lock, while shutdown is in progress.
                    this.executionState = ExecutionState.Stopping;
                    this.scheduleServices.Stop();
                    this.spoolerServices.Stop();

                    try
                    {
                        this.WebServerServices.CollaborationStopped(this.collaborationName, this.collaborationInfo.WebServiceRootUrl);
                    }
                    catch (Exception ex)
                    {
                        this.LogManager.Append(ex, "Error occured while notifying WebServer with URL '" + this.collaborationInfo.WebServiceRootUrl + "' that collaboration stopped.");
                    }
                    this.Save(true);
                    this.Unload();
                    this.LogManager.Append(LogLevel.Information, "Collaboration " + collaborationName + ": Stop request finished");

                    this.RemovePublisher();
                    this.executionState = ExecutionState.Stopped;
                }
            }
        }

        #endregion
        #region internas
        /// <summary>
        /// Read without the lock, so a caller may observe Stopping while Stop is still running.
        /// </summary>
        internal ExecutionState ExecutionState
        {
            get { return this.executionState; }
        }
        internal IAssemblySourceService AssemblySourceService
        {
            get { return this.iassemblySourceService; }
        }
        #region private services
        internal ComponentServices ComponentServices
        {
            get { return componentServices; }
        }

        internal CollaborationInfoServices CollaborationInfoServices
        {
            get { return this.collaborationInfoServices; }
        }
        internal ApplicationInfoServices ApplicationInfoServices
        {
            get { return this.applicationInfoServices; }
        }
        internal IdentityInfoServices IdentityInfoServices
        {
            get { return this.identityInfoServices; }
        }
        internal EntityInfoServices EntityInfoServices
        {
            get { return this.entityInfoServices; }
        }
        internal CorrelationInfoServices CorrelationInfoServices
        {
            get { return this.correlationInfoServices; }
        }
        internal CorrelationStoreInfoServices CorrelationStoreInfoServices
        {
            get { return this.correlationStoreInfoServices; }
        }
        internal CorrelationDataServices CorrelationDataServices
        {
            get { return this.correlationDataServices; }
        }
        internal AssociationInfoServices AssociationInfoServices
        {
            get { return this.associationInfoServices; }
        }
        internal JournalInfoServices JournalInfoServices
        {
            get { return this.journalInfoServices; }
        }
        internal QueryInfoServices QueryInfoServices
        {
            get { return this.queryInfoServices; }
        }
        internal ReportletInfoServices ReportletInfoServices
        {
            get { return this.reportletInfoServices; }
        }
        internal ServiceInfoServices ServiceInfoServices
        {
            get { return this.serviceInfoServices; }
        }
        internal IntegrationMethodInfoServices IntegrationMethodInfoServices
        {
            get { return this.integrationMethodInfoServices; }
        }
        internal ProcessIntegrationMethodInfoServices ProcessIntegrationMethodInfoServices
        {
            get { return this.processIntegrationMethodInfoServices; }
        }
        internal CompositeReportletInfoServices CompositeReportletInfoServices
        {
            get { return this.compositeReportletInfoServices; }
        }
        internal ReportInfoServices ReportInfoServices
        {
            get { return this.reportInfoServices; }
        }
        internal ProcessInfoServices ProcessInfoServices
        {
            get { return this.processInfoServices; }
        }
        internal TransformationInfoServices TransformationInfoServices
        {
            get { return this.transformationInfoServices; }
        }
        internal ScheduleInfoServices ScheduleInfoServices
        {
            get { return this.scheduleInfoServices; }
        }
        internal SyncLogInfoServices SyncLogInfoServices
        {
            get { return this.syncLogInfoServices; }
        }
        internal SyncLogStoreInfoServices SyncLogStoreInfoServices
        {
            get { return this.syncLogStoreInfoServices; }
        }
        internal SyncLogDataServices SyncLogDataServices
        {
            get { return this.syncLogDataServices; }
        }
        internal FunctoidInfoServices FunctoidInfoServices
        {
            get { return functoidInfoServices; }
        }
        internal WebServices WebServices
        {
            get { return this.webServices; }
        }
        internal SpoolerServices SpoolerServices
        {
            get { return this.spoolerServices; }
        }
        internal ScheduleServices ScheduleServices
        {
            get { return this.scheduleServices; }
        }
        #endregion
        /// <summary>
        /// Resolved through the server service on each access rather than cached.
        /// </summary>
        internal IWebServerServices WebServerServices
        {
            get { return this.iserverService.WebServerServices; }
        }
        internal IServerService ServerService
        {
            get { return this.iserverService; }
        }
        internal ICollaborationConfigServices CollaborationConfigService
        {
            get { return this.collaborationConfigServices; }
        }


        /// <summary>
        /// GetChild splits targetComponentPath on '/'. The method returns the decrypted
        /// configuration for a DocumentBase node, and null for a missing node or any other node
        /// type. It needs a loaded collaboration.
        /// </summary>
        internal string GetComponentConfiguration(string targetComponentPath)
        {
            ConfigurationModelBase configModelBase = this.collaborationInfo.GetChild(targetComponentPath, '/');
            if (configModelBase is DocumentBase)
            {
                return this.coreContext.DecryptConfiguration((configModelBase as DocumentBase).Configuration);
            }
            return null;
        }
        /// <summary>
        /// Stores the value encrypted. A path that does not resolve to a DocumentBase is silently
        /// ignored. The change lives in memory only until Save writes the configuration file.
        /// </summary>
        internal void SetComponentConfiguration(string targetComponentPath, string configuration)
        {
            ConfigurationModelBase configModelBase = this.collaborationInfo.GetChild(targetComponentPath, '/');
            if (configModelBase is DocumentBase)
            {
                (configModelBase as DocumentBase).Configuration = this.coreContext.EncryptConfiguration(configuration);
            }
        }
        /// <summary>
        /// True only for a DocumentBase node whose HasConfiguration is set; nothing is decrypted
        /// here.
        /// </summary>
        internal bool HasComponentConfiguration(string targetComponentPath)
        {
            ConfigurationModelBase configModelBase = this.collaborationInfo.GetChild(targetComponentPath, '/');
            return (configModelBase is DocumentBase && (configModelBase as DocumentBase).HasConfiguration);
        }

        internal SpoolerUnitInfos SpoolerHistoryInfos
        {
            get { return this.spoolerHistoryInfos; }
        }
        /// <summary>
        /// SaveHistory locks the same object again on this thread, which the re-entrant monitor
        /// permits. The cleared state is written to disk right away.
        /// </summary>
        internal void ClearSpoolerHistory()
        {
            lock (spoolerHistoryInfos)
            {
                spoolerHistoryInfos.Clear();
                this.SaveHistory();
            }
        }
        /// <summary>
        /// Trims in memory only; the file is written later by SaveHistory. Example: with
        /// HistoryEntries 100, adding the 101st entry gives Count 101 and scrollCount 1, and
        /// RemoveFirst(1) brings Count back to 100.
        /// </summary>
        internal void AddToSpoolerHistory(SpoolerUnitInfo spoolerUnitInfo)
        {
            lock (spoolerHistoryInfos)
            {
                this.spoolerHistoryInfos.Add(spoolerUnitInfo);
                if (this.spoolerHistoryInfos.Count > this.collaborationInfo.HistoryEntries)
                {
                    int scrollCount = this.spoolerHistoryInfos.Count - this.collaborationInfo.HistoryEntries;
                    spoolerHistoryInfos.RemoveFirst(scrollCount);
                }
            }
        }
        /// <summary>
        /// Trims with the same rule as AddToSpoolerHistory before writing, so a lowered
        /// HistoryEntries takes effect on the next save. The file name comes from the loaded
        /// configuration's Name, not from collaborationName.
        /// </summary>
        internal void SaveHistory()
        {
            lock (this.spoolerHistoryInfos)
            {
                if (this.spoolerHistoryInfos.Count > this.collaborationInfo.HistoryEntries)
                {
                    int scrollCount = this.spoolerHistoryInfos.Count - this.collaborationInfo.HistoryEntries;
                    this.spoolerHistoryInfos.RemoveFirst(scrollCount);
                }
                this.spoolerHistoryInfos.WriteXml(this.coreContext.CollaborationHistoryFile(this.collaborationInfo.Name));
            }
        }
        /// <summary>
        /// Always leaves a non-null history. It is empty when the file is missing, and cleared when
        /// the import fails, with the error logged to the core log. A damaged history file
        /// therefore does not stop Load.
        /// </summary>
        private void LoadHistory()
        {
            this.spoolerHistoryInfos = new SpoolerUnitInfos();
            if (File.Exists(this.coreContext.CollaborationHistoryFile(this.collaborationName)))
            {
                try
                {
                    this.spoolerHistoryInfos.ImportXml(this.coreContext.CollaborationHistoryFile(this.collaborationName));
                }
                catch (Exception ex)
                {
                    this.coreContext.LogManager.Append(ex);
                    this.spoolerHistoryInfos.Clear();
                }
            }
        }

        #endregion

        #region ICollaborationService Members

        /// <summary>
        /// These explicit interface members forward to the internal methods or return the fields
        /// directly. Remote callers therefore get the same null services before Start and after
        /// Stop.
        /// </summary>
        void ICollaborationService.Start()
        {
            this.Start();
        }
        void ICollaborationService.Suspend()
        {
            this.Suspend();
        }
        void ICollaborationService.Resume()
        {
            this.Resume();
        }
        void ICollaborationService.Stop()
        {
            this.Stop();
        }

        ExecutionState ICollaborationService.ExecutionState
        {
            get { return this.executionState; }
        }

        void ICollaborationService.ClearSpoolerHistory()
        {
            this.ClearSpoolerHistory();
        }
        SpoolerUnitInfos ICollaborationService.GetSpoolerHistory()
        {
            return this.SpoolerHistoryInfos;
        }

        IComponentServices ICollaborationService.ComponentServices
        {
            get { return this.componentServices; }
        }

        ICollaborationInfoServices ICollaborationService.CollaborationInfoServices
        {
            get { return this.collaborationInfoServices; }
        }
        IApplicationInfoServices ICollaborationService.ApplicationInfoServices
        {
            get { return this.applicationInfoServices; }
        }
        IIdentityInfoServices ICollaborationService.IdentityInfoServices
        {
            get { return this.identityInfoServices; }
        }
        IEntityInfoServices ICollaborationService.EntityInfoServices
        {
            get { return this.entityInfoServices; }
        }
        ICorrelationInfoServices ICollaborationService.CorrelationInfoServices
        {
            get { return this.correlationInfoServices; }
        }
        ICorrelationDataServices ICollaborationService.CorrelationDataServices
        {
            get { return this.correlationDataServices; }
        }
        ICorrelationStoreInfoServices ICollaborationService.CorrelationStoreInfoServices
        {
            get { return this.correlationStoreInfoServices; }
        }
        IAssociationInfoServices ICollaborationService.AssociationInfoServices
        {
            get { return this.associationInfoServices; }
        }
        IJournalInfoServices ICollaborationService.JournalInfoServices
        {
            get { return this.journalInfoServices; }
        }
        IQueryInfoServices ICollaborationService.QueryInfoServices
        {
            get { return this.queryInfoServices; }
        }
        IReportletInfoServices ICollaborationService.ReportletInfoServices
        {
            get { return this.reportletInfoServices; }
        }
        IServiceInfoServices ICollaborationService.ServiceInfoServices
        {
            get { return this.serviceInfoServices; }
        }
        IIntegrationMethodInfoServices ICollaborationService.IntegrationMethodInfoServices
        {
            get { return this.integrationMethodInfoServices; }
        }
        IProcessIntegrationMethodInfoServices ICollaborationService.ProcessIntegrationMethodInfoServices
        {
            get { return this.processIntegrationMethodInfoServices; }
        }
        ICompositeReportletInfoServices ICollaborationService.CompositeReportletInfoServices
        {
            get { return this.compositeReportletInfoServices; }
        }
        IReportInfoServices ICollaborationService.ReportInfoServices
        {
            get { return this.reportInfoServices; }
        }
        IProcessInfoServices ICollaborationService.ProcessInfoServices
        {
            get { return this.processInfoServices; }
        }
        ITransformationInfoServices ICollaborationService.TransformationInfoServices
        {
            get { return this.transformationInfoServices; }
        }
        IScheduleInfoServices ICollaborationService.ScheduleInfoServices
        {
            get { return this.scheduleInfoServices; }
        }
        ISyncLogInfoServices ICollaborationService.SyncLogInfoServices
        {
            get { return this.syncLogInfoServices; }
        }
        ISyncLogDataServices ICollaborationService.SyncLogDataServices
        {
            get { return this.syncLogDataServices; }
        }
        ISyncLogStoreInfoServices ICollaborationService.SyncLogStoreInfoServices
        {
            get { return this.syncLogStoreInfoServices; }
        }
        IFunctoidInfoServices ICollaborationService.FunctoidInfoServices
        {
            get { return this.functoidInfoServices; }
        }
        IWebServices ICollaborationService.WebServices
        {
            get { return this.webServices; }
        }
        ISpoolerServices ICollaborationService.SpoolerServices
        {
            get { return this.spoolerServices; }
        }

        IWebServerServices ICollaborationService.WebServerServices
        {
            get { return this.iserverService.WebServerServices; }
        }


        /// <summary>
        /// Dereferences collaborationConfigServices, which exists only between Load and Unload.
        /// </summary>
        string ICollaborationService.CollaborationConfigServicesUrl
        {
            get { return this.collaborationConfigServices.ConfigServicesUrl; }
        }		

		string ICollaborationService.GetComponentConfiguration(string targetComponentPath)
        {
            return this.GetComponentConfiguration(targetComponentPath);
        }
        void ICollaborationService.SetComponentConfiguration(string targetComponentPath, string configuration)
        {
            this.SetComponentConfiguration(targetComponentPath, configuration);
        }
        bool ICollaborationService.HasComponentConfiguration(string targetComponentPath)
        {
            return this.HasComponentConfiguration(targetComponentPath);
        }

        #endregion

        #region Logging
        public LogManager LogManager
        {
            get { return this.logManager; }
        }
        #endregion


        #region PublicInstance
        public void Save()
        {
            this.Save(false);
        }
        /// <summary>
        /// Without forceSave, only a Running collaboration is written. The current file is first
        /// moved to the backup path, after any older backup is deleted. Failures in that step are
        /// logged as warnings, and the write still happens.
        /// </summary>
        public void Save(bool forceSave)
        {
            if (!forceSave && this.executionState != ExecutionState.Running)
                return;
            
            lock (this)
            {
                string completeFileName = coreContext.CollaborationConfigFile(this.collaborationInfo.Name);
                string backupFile = coreContext.CollaborationConfigBackupFile(this.collaborationInfo.Name);
                try
                {
                    if (File.Exists(backupFile)) File.Delete(backupFile);
                    // Thread.Sleep(0) gives up the rest of the time slice between the file
                    // operations.
                    Thread.Sleep(0);
                    File.Move(completeFileName, backupFile);
                }
                catch (Exception ex)
                {
                    coreContext.LogManager.Append(LogLevel.Warning, ex);
                }

                Thread.Sleep(0);
                // Passwords are encrypted in place only for the write and decrypted again
                // afterwards. The in-memory configuration thus keeps them in plain form, while the
                // file holds the encrypted form.
                this.collaborationInfo.AdminPassword = this.coreContext.Encrypting(this.collaborationInfo.AdminPassword);
                this.collaborationInfo.UserPassword = this.coreContext.Encrypting(this.collaborationInfo.UserPassword);

                // Makes up to three write attempts and stops at the first success. If all three
                // fail, each failure is logged and Save returns normally without throwing.
                for (int attempt = 0; attempt < 3; attempt++)
                {
                    try
                    {
                        this.collaborationInfo.WriteXml(completeFileName);
                        break;
                    }
                    catch (Exception ex)
                    {
                        this.coreContext.LogManager.Append(ex, "Error saving the collaboration configurtion xml.");
                        Thread.Sleep(0);
                    }
                }
                this.collaborationInfo.AdminPassword = this.coreContext.Decrypting(this.collaborationInfo.AdminPassword);
                this.collaborationInfo.UserPassword = this.coreContext.Decrypting(this.collaborationInfo.UserPassword);
            }

        }

        /// <summary>
        /// Returns false without sending when there is no recipient. The sender is the
        /// collaboration's NotificationOriginator, or the core's when that is empty. Any send
        /// failure is logged together with the given path and reported as false rather than thrown.
        /// </summary>
        internal bool SendNotification(string to, string subject, string body, string path)
        {
            if (string.IsNullOrEmpty(to)) return false;
            string from = this.CollaborationInfo.NotificationOriginator;
            if (string.IsNullOrEmpty(from)) from = this.CoreContext.CoreExecutionInfo.NotificationOriginator;
            try
            {
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(this.CollaborationInfo.SmtpServer);
                // An empty host on the client falls back to localhost.
                if (string.IsNullOrEmpty(smtp.Host)) smtp.Host = "localhost";
                smtp.Send(from, to, subject, body);
                return true;
            }
            catch (Exception ex)
            {
                this.LogManager.Append(ex, AisRes.GetString("SendNotificationFailed"), path);
            }
            return false;
        }
        #endregion
        #region private

        /// <summary>
        /// Three checks run in order: already loaded, missing collaboration folder, then missing
        /// configuration file. Each throws CollaborationException before anything is read.
        /// </summary>
        private void Load()
        {
            if (this.collaborationInfo != null)
            {
                throw new CollaborationException("Collaboration already open");
            }
            if (!Directory.Exists(this.coreContext.CollaborationPath(this.collaborationName)))
            {
                throw new CollaborationException("Collaboration not found");
            }
            if (!File.Exists(this.coreContext.CollaborationConfigFile(this.collaborationName)))
            {
                throw new CollaborationException("Collaboration configuration not found");
            }
            try
            {
                this.collaborationInfo = new CollaborationInfo();
                this.collaborationInfo.ImportXml(this.coreContext.CollaborationConfigFile(this.collaborationName));
                // The root path, SMTP server and log and history file names from the core context
                // override whatever the XML holds.
                this.collaborationInfo.RootPath = this.coreContext.CollaborationPath(this.collaborationName);
                this.collaborationInfo.SmtpServer = this.coreContext.CoreExecutionInfo.SmtpServer;

                this.collaborationInfo.LogFile = this.coreContext.CollaborationEventLogFile(this.collaborationName);
                this.collaborationInfo.HistoryFile = this.coreContext.CollaborationHistoryFile(this.collaborationName);
                // Passwords stay decrypted in memory while loaded; Save re-encrypts them for each
                // write.
                this.collaborationInfo.AdminPassword = this.coreContext.Decrypting(this.collaborationInfo.AdminPassword);
                this.collaborationInfo.UserPassword = this.coreContext.Decrypting(this.collaborationInfo.UserPassword);
            }
            catch (Exception ex)
            {
                this.coreContext.LogManager.Append(ex);
                // Resetting to null lets a later Start pass the already-open check again, because
                // the state is still New.
                this.collaborationInfo = null;
                throw new CollaborationException("Collaboration configuration could not be read", ex);
            }
            this.LoadHistory();

            // ComponentServices is built from the core context alone. Every other service receives
            // this instance and reaches the configuration and the other services through the
            // internal properties.
            this.componentServices = new ComponentServices(this.coreContext);

            this.collaborationInfoServices = new CollaborationInfoServices(this);
            this.applicationInfoServices = new ApplicationInfoServices(this);
            this.identityInfoServices = new IdentityInfoServices(this);
            this.entityInfoServices = new EntityInfoServices(this);
            this.correlationInfoServices = new CorrelationInfoServices(this);
            this.correlationDataServices = new CorrelationDataServices(this);
            this.correlationStoreInfoServices = new CorrelationStoreInfoServices(this);
            this.associationInfoServices = new AssociationInfoServices(this);
            this.journalInfoServices = new JournalInfoServices(this);
            this.queryInfoServices = new QueryInfoServices(this);
            this.reportletInfoServices = new ReportletInfoServices(this);
            this.serviceInfoServices = new ServiceInfoServices(this);
            this.integrationMethodInfoServices = new IntegrationMethodInfoServices(this);
            this.processIntegrationMethodInfoServices = new ProcessIntegrationMethodInfoServices(this);
            this.compositeReportletInfoServices = new CompositeReportletInfoServices(this);
            this.reportInfoServices = new ReportInfoServices(this);
            this.processInfoServices = new ProcessInfoServices(this);
            this.transformationInfoServices = new TransformationInfoServices(this);
            this.scheduleInfoServices = new ScheduleInfoServices(this);
            this.syncLogInfoServices = new SyncLogInfoServices(this);
            this.syncLogStoreInfoServices = new SyncLogStoreInfoServices(this);
            this.syncLogDataServices = new SyncLogDataServices(this);
            this.functoidInfoServices = new FunctoidInfoServices(this);
            
            this.webServices = new WebServices(this);
            this.scheduleServices = new ScheduleServices(this);
            this.spoolerServices = new SpoolerServices(this);

            this.collaborationConfigServices = new CollaborationConfigServices(this);

            // ReloadInfo runs only after every service field has been assigned.
            this.CollaborationInfoServices.ReloadInfo();
        }
        /// <summary>
        /// Referenced info is unloaded first, while collaborationInfoServices still exists, and
        /// then the services are dropped. componentServices is replaced with a fresh instance
        /// instead of null, so ComponentServices stays non-null after Stop.
        /// </summary>
        private void Unload()
        {
            if (this.collaborationInfo != null && this.collaborationInfo.IsReferencing)
            {
                this.collaborationInfoServices.UnloadInfo();
            }

            this.componentServices = new ComponentServices(this.coreContext);
            this.collaborationInfoServices = null;
            this.applicationInfoServices = null;
            this.identityInfoServices = null;
            this.entityInfoServices = null;
            this.correlationInfoServices = null;
            this.correlationStoreInfoServices = null;
            this.associationInfoServices = null;
            this.journalInfoServices = null;
            this.queryInfoServices = null;
            this.reportletInfoServices = null;
            this.serviceInfoServices = null;
            this.integrationMethodInfoServices = null;
            this.processIntegrationMethodInfoServices = null;
            this.compositeReportletInfoServices = null;
            this.reportInfoServices = null;
            this.processInfoServices = null;
            this.transformationInfoServices = null;
            this.scheduleInfoServices = null;
            this.syncLogInfoServices = null;
            this.syncLogStoreInfoServices = null;
            this.functoidInfoServices = null;
            
            this.webServices = null;
            this.scheduleServices = null;
            this.spoolerServices = null;

            // The config services' channel is unregistered before the reference to them is
            // dropped.
            this.collaborationConfigServices.UnregisterChannel();
            this.collaborationConfigServices = null;

            this.collaborationInfo = null;
        }
		#endregion

		#region CoreCollaborationServer as remote object
        /// <summary>
        /// Called once from the constructor. It creates at most one channel per instance and
        /// publishes this object's URL in the domain data.
        /// </summary>
        private void RegisterChannel()
        {
            // Unique per start: remoting hands back a cached proxy for an object URI it has seen.
            string channelName = this.coreContext.InstanceName + "CollaborationServer" + this.collaborationName + "." + Guid.NewGuid().ToString("N");
            if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("tcp"))
            {
                if (tcpChannel == null)
                {
                    System.Collections.Hashtable properties = new System.Collections.Hashtable();
                    properties.Add("machineName", "localhost");
                    properties.Add("name", channelName);
                    // Port 0 lets the operating system pick a free port; the resulting URL is read
                    // back from the channel below.
                    properties.Add("port", 0);
                    // Only connections from the local machine are accepted.
                    properties.Add("rejectRemoteRequests", true);
                    System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider clientProv = new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider();
                    System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider serverProv = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
                    serverProv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                    // SOAP clients of the config services get this channel's URL first in its ObjRef.
                    serverProv.Next = new System.Runtime.Remoting.Channels.SoapServerFormatterSinkProvider();

                    this.tcpChannel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(properties, clientProv, serverProv);

                    System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(tcpChannel, false);
                    // Publishes this object under "<channelName>.ICollaborationService", typed as
                    // the interface.
                    System.Runtime.Remoting.RemotingServices.Marshal(this, channelName + ".ICollaborationService", typeof(ICollaborationService));

                    string[] urls = tcpChannel.GetUrlsForUri(channelName + ".ICollaborationService");
                    // The first channel URL goes into the domain data slot "URL", for code that
                    // reads it with AppDomain.GetData.
                    System.AppDomain.CurrentDomain.SetData("URL", urls[0]);
                }
            }
            else if (this.coreContext.CoreExecutionInfo.ChannelSchema.ToLower().Equals("pipe"))
            {
                // If a channel named "pipe" is already registered in this domain, this instance is
                // not marshaled and the URL slot is not set.
                if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel("pipe") == null)
                {
                    if (this.pipeChannel == null)
                    {
                        System.Collections.Hashtable properties = new System.Collections.Hashtable();
                        properties.Add("pipe", "Auto");
                        System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider clientProv = new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider();
                        System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider serverProv = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
                        serverProv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

                        this.pipeChannel = new PipeChannel(properties, clientProv, serverProv);

                        System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(pipeChannel, false);
                        System.Runtime.Remoting.RemotingServices.Marshal(this, channelName + ".ICollaborationService", typeof(ICollaborationService));

                        string[] urls = pipeChannel.GetUrlsForUri(channelName + ".ICollaborationService");
                        System.AppDomain.CurrentDomain.SetData("URL", urls[0]);
                    }
                }
            }
            else
            {
                throw new NotSupportedException(string.Format("Channel {0} not yet supported", this.coreContext.CoreExecutionInfo.ChannelSchema));
            }
        }
        /// <summary>
        /// Disconnect stops remoting from dispatching new calls to this object before its channels
        /// are removed. Each channel field is nulled after it is unregistered, so a repeated call
        /// does not unregister that channel a second time.
        /// </summary>
        private void UnregisterChannel()
        {
            System.Runtime.Remoting.RemotingServices.Disconnect(this);
            if (this.pipeChannel != null)
            {
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(this.pipeChannel);
                this.pipeChannel = null;
            }
            if (this.tcpChannel != null)
            {
                System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(this.tcpChannel);
                this.tcpChannel = null;
            }
        }
        private void CurrentDomain_DomainUnload(object sender, EventArgs e)
        {
            this.UnregisterChannel();
        }
        /// <summary>
        /// If ExceptionObject is not an Exception, the cast throws. That failure, like a logging
        /// failure, falls back to writing the object to the console, and nothing escapes the
        /// handler.
        /// </summary>
        private void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            if (this.LogManager != null && e != null)
            {
                try
                {
                    this.LogManager.Append(LogLevel.Error, (Exception)e.ExceptionObject, "Unhandled exception caught", "");
                }
                catch
                {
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

        /// <summary>
        /// A null lease keeps the marshaled object alive for the life of the domain, instead of
        /// letting it expire under the remoting lease manager.
        /// </summary>
        override public Object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }
}
