/*
 * Client-side model of one remote server. Connect builds a remoting URL from the
 * RemoteServerConfig, obtains an IServerService proxy, reads the ServerInfo and loads assemblies.
 * CheckServer polls the service's execution state, maps it onto ServerState and raises the
 * connected, disconnected and state-changed events. Update and LoadAssemblies call CheckServer
 * first and skip the server work when it reports the server is not running. Assembly loading loads
 * the DLLs beside the executing assembly, then fetches an assemblies proxy from each assembly
 * source reference and appends its folders to the AppDomain private path.
 */
using System;
using System.IO;
using System.Reflection;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.Diagnostics.Logging;
using System.Collections.Specialized;
using LANSANIA.Branding;
using LANSANIA.Clients.Spi.Helpers;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class ServerModel : BaseModel
    {
        private ServerInfo serverInfo;
        private IServerService serverService;
        /// <summary>
        /// Cached proxy returned by GetAssembliesProxy; LoadAssemblies overwrites it for every
        /// source reference it visits, so it ends up holding the last one fetched.
        /// </summary>
        private AssembliesProxy assembliesProxy;
        /// <summary>
        /// Starts as Disconnected; only Connect and CheckServer change it.
        /// </summary>
        private ServerState serverState;
        private RemoteServerConfig remoteServerConfig;

        /// <summary>
        /// Raised everytime the server state changes.
        /// </summary>
        private event EventHandler onServerStateChangedEvent;

        private event EventHandler onServerConnectedEvent;
        private event EventHandler onServerDisconnectedEvent;

        public ServerModel(LogManager logManager, RemoteServerConfig remoteServerConfig) : base(logManager)
        {
            this.remoteServerConfig = remoteServerConfig;
            this.serverState = ServerState.Disconnected;
            assembliesProxy = null;
        }

        /// <summary>
        /// Does nothing when the server is not running. Otherwise it sends the updates through the
        /// ServerInfo's own service, cast to IServerInfoServices, and replaces serverInfo with the
        /// object that call returns.
        /// </summary>
        public void Update(NameValueCollection serverInfoUpdates)
        {
            if (CheckServer())
            {
                IServerInfoServices serverInfoServices = serverInfo.Service as IServerInfoServices;
                serverInfo = serverInfoServices.UpdateServerInfo(serverInfoUpdates);
            }
        }

        public AssembliesProxy GetAssembliesProxy()
        {
            try
            {
                // Reading Name throws when no proxy is cached or the remote proxy cannot answer.
                // The catch then logs a warning and falls through to resolve a new proxy.
                string proxyName = assembliesProxy.Name;
                return assembliesProxy;
            }
            catch
            {
                LogManager.Append(LogLevel.Warning, "Could not resolve assembly server");
            }
            try
            {
                // Only the first assembly source reference is resolved again. An empty list or a
                // failing remote call is logged, and the previously cached value, possibly null,
                // is returned.
                AssemblySourceReferenceInfo info = serverInfo.AssemblySourceReferenceInfos[0];
                IAssemblySourceService service = serverService.GetAssemblySource();
                info.Service = service;
                info.AssembliesProxy = service.GetAssemblies();
                assembliesProxy = info.AssembliesProxy;
            }
            catch (Exception exc)
            {
                LogManager.Append(exc, "Could not resolve assembly server");
            }
            return assembliesProxy;
        }

        /// <summary>
        /// Local loading runs even when the server is down. Each DLL failure is logged per file so
        /// the remaining files are still tried, and a failure to list the directory is logged once.
        /// </summary>
        public void LoadAssemblies()
        {
            IAssemblySourceService assemblySourceService;
            try
            {
                // load local assemblies
                string nodeAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                foreach (string file in Directory.GetFiles(nodeAssemblyPath, "*.dll"))
                {
                    try
                    {
                        AssemblyLoader.Load(file);
                    }
                    catch (Exception exc)
                    {
                        LogManager.Append(exc);
                    }
                }
            }
            catch (Exception exc)
            {
                LogManager.Append(exc);
            }

            if (CheckServer())
            {
                foreach (AssemblySourceReferenceInfo info in serverInfo.AssemblySourceReferenceInfos)
                {
                    // A new assembly source service is requested only for references that have
                    // none; existing services are reused.
                    if (info.Service == null)
                    {
                        assemblySourceService = serverService.GetAssemblySource();
                        info.Service = assemblySourceService;
                    }
                    else
                    {
                        assemblySourceService = info.Service as IAssemblySourceService;
                    }
                    // Assemblies are fetched again for every reference, but a reference keeps the
                    // first proxy it was given. Private paths are therefore built from the
                    // reference's stored proxy, not from the newly fetched one.
                    assembliesProxy = assemblySourceService.GetAssemblies();
                    if (info.AssembliesProxy == null)
                        info.AssembliesProxy = assembliesProxy;
                    AppendPrivatePaths(serverInfo, info.AssembliesProxy);
                }
            }
        }

        /// <summary>
        /// Adds one relative probing path per folder of the proxy, joined with Path.Combine. For
        /// example, an application folder X gives Configuration\Assemblies\ApplicationAssemblies\X
        /// and a collaboration folder Y gives Configuration\Assemblies\CollaborationAssemblies\Y.
        /// </summary>
        private void AppendPrivatePaths(ServerInfo serverInfo, AssembliesProxy assembliesProxy)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;

            string strBasePath = Path.Combine("Configuration", "Assemblies");
            string strApplicationBasePath = Path.Combine(strBasePath, "ApplicationAssemblies");
            string strCollaborationBasePath = Path.Combine(strBasePath, "CollaborationAssemblies");

            foreach (FolderProxy folder in assembliesProxy.ApplicationAssemblies.Folders)
            {
                currentDomain.AppendPrivatePath(Path.Combine(strApplicationBasePath, folder.Name));
            }

            foreach (FolderProxy folder in assembliesProxy.CollaborationAssemblies.Folders)
            {
                currentDomain.AppendPrivatePath(Path.Combine(strCollaborationBasePath, folder.Name));
            }
        }


        #region Properties

        public ServerInfo ServerInfo
        {
            get
            {
                return serverInfo;
            }
        }

        public IServerService ServerService
        {
            get { return serverService; }
        }

        public ServerState ServerState
        {
            get { return serverState; }
        }

        /// <summary>
        /// Returns a new CollaborationsModel on every read, so two reads never give the same
        /// instance.
        /// </summary>
        public CollaborationsModel CollaborationsModel
        {
            get
            {
                return new CollaborationsModel(LogManager, this);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised everytime the server state changes.
        /// </summary>
        public event EventHandler OnServerStateChangedEvent
        {
            add { onServerStateChangedEvent += value; }
            remove { onServerStateChangedEvent -= value; }
        }

        public event EventHandler OnServerConnectedEvent
        {
            add { onServerConnectedEvent += value; }
            remove { onServerConnectedEvent -= value; }
        }

        public event EventHandler OnServerDisconnectedEvent
        {
            add { onServerDisconnectedEvent += value; }
            remove { onServerDisconnectedEvent -= value; }
        }

        #endregion


        public bool Connect()
        {
            string remotedObjectString = string.Empty;

            ServerState previousServerState = serverState;
            if (remoteServerConfig != null)
            {
                try
                {
                    if (remoteServerConfig.ChannelSchema.ToLower().Equals("tcp"))
                    {
                        remotedObjectString = @"tcp://" + remoteServerConfig.ServerName + ':' + remoteServerConfig.Channel + '/' + remoteServerConfig.Uri;
                    }
                    else if (remoteServerConfig.ChannelSchema.ToLower().Equals("pipe"))
                    {
                        remotedObjectString = "pipe://AISServer" + '/' + remoteServerConfig.Uri;
                    }
                    else
                    {
                        remotedObjectString = remoteServerConfig.ChannelSchema + @"://" + remoteServerConfig.ServerName + ':' + remoteServerConfig.Channel + '/' + remoteServerConfig.Uri;
                        throw new NotSupportedException(string.Format("Channel {0} not supported", remoteServerConfig.ChannelSchema));
                    }
                    // Activator.GetObject creates a remoting proxy without contacting the server,
                    // so an unreachable server shows up only at the later CheckServer or
                    // GetServerInfo calls.
                    serverService = Activator.GetObject(typeof(IServerService), remotedObjectString) as IServerService;

                    BrandingAccessorFactory.Initialize(serverService);

                    if (CheckServer(false))
                    {
                        serverInfo = serverService.ServerInfoServices.GetServerInfo();
                        LoadAssemblies();
                    }
                }
                catch (Exception exc)
                {
                    // Any failure, including an unsupported schema, drops the proxy and marks the
                    // server as disconnected.
                    serverService = null;
                    LogManager.Append(exc, string.Format("An unknown error occured on trying to connect to the selected server at url {0}", remotedObjectString));
                    serverState = ServerState.Disconnected;
                }
            }
            else
            {
                serverState = ServerState.Disconnected;
                LogManager.Append("Couldn't connect to an Integration Services instance since remote config was not set");
            }

            if (serverState != previousServerState && onServerStateChangedEvent != null)
            {
                onServerStateChangedEvent(this, new EventArgs());
            }

            // True only when a proxy exists and CheckServer found the server starting or running.
            return serverService != null && serverState == ServerState.Running;
        }

        public bool CheckServer()
        {
            return CheckServer(true);
        }

        /// <summary>
        /// Maps Starting/Running to Running, Pausing/Paused to Paused, Stopping/Stopped to Stopped,
        /// and Unknown or a missing proxy to Disconnected. The connected event fires on a change
        /// into Running, and the disconnected event on a change into Disconnected from Unknown,
        /// whatever raiseEvents says; raiseEvents only gates the state-changed event.
        /// </summary>
        public bool CheckServer(bool raiseEvents)
        {
            ServerState previousState = serverState;
            try
            {
                if (serverService != null)
                {
                    switch (serverService.ExecutionState)
                    {
                        case ExecutionState.Starting:
                        case ExecutionState.Running:
                            serverState = ServerState.Running;
                            if (serverState != previousState && onServerConnectedEvent != null)
                            {
                                onServerConnectedEvent(this, new EventArgs());
                            }
                            break;
                        case ExecutionState.Pausing:
                        case ExecutionState.Paused:
                            serverState = ServerState.Paused;
                            break;
                        case ExecutionState.Stopping:
                        case ExecutionState.Stopped:
                            serverState = ServerState.Stopped;
                            break;
                        case ExecutionState.Unknown:
                            serverState = ServerState.Disconnected;
                            if (serverState != previousState && onServerDisconnectedEvent != null)
                            {
                                onServerDisconnectedEvent(this, new EventArgs());
                            }
                            break;
                        default: break;
                    }
                }
                else
                {
                    serverState = ServerState.Disconnected;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                // A socket failure while reading the remote state drops the proxy, so later calls
                // report Disconnected until Connect runs again.
                serverService = null;
                serverState = ServerState.Disconnected;
            }
            // With no proxy, the state-changed event is raised on every call, even when the state
            // was already Disconnected.
            if (serverService == null || serverState != previousState)
            {
                if (onServerStateChangedEvent != null)
                {
                    if (raiseEvents)
                    {
                        onServerStateChangedEvent(this, new EventArgs());
                    }
                }
            }
            return serverService != null && serverState == ServerState.Running;
        }
    }
}
