/*
 * Connects to the remote server over .NET Remoting TCP and tracks its state. The constructor picks
 * the connection settings: it saves the passed values when all four are non-empty, and otherwise
 * loads the stored configuration. It then builds a proxy to IServerService and checks it.
 * CheckServerWithoutUpdate maps the server's execution state onto ServerState and turns any
 * failure into an IntegrationServerDown error after dropping the proxy. CheckServer also loads the
 * server info once and attaches the service to it. Once the proxy is dropped, later checks return
 * false.
 */
using System;
using System.Runtime.Remoting;
using LANSANIA.Server.Definition.Services.Common;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using LANSANIA.Server.Definition;
using System.Net.Sockets;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Command
{
    /// <summary>
    /// This is the client's own view of the server; Connected means the server is reachable but not
    /// started.
    /// </summary>
    public enum ServerState
    {
        Disconnected,
        Connected,
        Running,
        Paused,
        Stopped
    }


    public class ServerHandler
    {

        public Configuration configuration; //Konfigurations-Objekt
        /// <summary>
        /// Set by CheckServerWithoutUpdate; as the enum's first member, Disconnected is the value
        /// until the first check.
        /// </summary>
        public ServerState serverState; //Serverstatus
        /// <summary>
        /// Null when no proxy was obtained or after a failed check.
        /// </summary>
        private IServerService server; //Remoteobjekt auf den Server

        /// <summary>
        /// Konstruktor für die ServerHandler-Klasse
        /// </summary>
        /// - <param name="hostName">Hostname des Zielrechners</param>
        /// - <param name="instanceName">Der Name der Interfaceserver-Instanz</param>
        /// - <param name="port">Port</param>
        /// - <param name="serverURI">Interfaceserver-Interface</param>
        private ServerInfo serverInfo;
        public ServerHandler(String hostName, String instanceName, String port, String serverURI)
        {
            this.InitializeRemoting(); //Remoting initialisieren

            this.configuration = new Configuration();

            // If any one value is empty or missing, all four come from Command.xml or its
            // defaults, so passed values are never mixed with stored ones.
            if (hostName != null && !hostName.Equals(String.Empty)
                && instanceName != null && !instanceName.Equals(String.Empty) && port != null && !port.Equals(String.Empty)
                && serverURI != null && !serverURI.Equals(String.Empty))
            {
                this.configuration.HostName = hostName;
                this.configuration.InstanceName = instanceName;
                this.configuration.Port = port;
                this.configuration.ServerURI = serverURI;
                this.configuration.SaveConfiguration();
            }
            else
            {
                this.configuration.ReadConfiguration();
            }

            try //Verbindung wird deklariert			
            {
                this.server = Activator.GetObject(typeof(IServerService), "tcp://" + this.configuration.HostName + ":" + this.configuration.Port + "/" + this.configuration.ServerURI) as IServerService;
                // A failed check has already set server to null and thrown; the empty catch below
                // swallows that so the constructor still completes.
                this.CheckServer();              
            }
            catch { } //Kein Fehler falls der Server verbindungsmäßig nicht erreichbar ist

            // After a successful check, the server info is fetched here once more and replaces the
            // one CheckServer loaded.
            if (server != null)
            { //Getestet ob Server verfübar ist
                serverInfo = server.ServerInfoServices.GetServerInfo();
            }
        }

        public LANSANIA.Server.Definition.Services.Common.IServerService ServerService
        {
            get
            {
                return server;
            }
        }

        public ServerInfo ServerInfo
        {
            get
            {
                return serverInfo;
            }
        }

        public bool CheckServerWithoutUpdate()
        {

            try
            {
                if (server != null)
                {

                    // Started and Resumed count as running; each other listed state records its
                    // ServerState and then throws.
                    switch (server.ExecutionState)
                    {
                        case ExecutionState.Started:
                        case ExecutionState.Resumed:
                            this.serverState = ServerState.Running;
                            break;
                        case ExecutionState.Suspended:
                        case ExecutionState.Suspending:
                            this.serverState = ServerState.Paused;
                            throw new CommandException(CommandErrorTypes.IntegrationServerSuspended);
                        case ExecutionState.Stopped:
                        case ExecutionState.Stopping:
                            this.serverState = ServerState.Stopped;
                            throw new CommandException(CommandErrorTypes.IntegrationServerStopped);
                        case ExecutionState.NoState:
                            this.serverState = ServerState.Connected;
                            throw new CommandException(CommandErrorTypes.IntegrationServerNotStarted);

                    }
                }
                else
                {
                    this.serverState = ServerState.Disconnected;
                }
            }
            catch (SocketException ep)
            {
                // Anything thrown inside the try ends up in one of these two handlers, including
                // the CommandExceptions above. The proxy is dropped, the message is printed, and
                // an IntegrationServerDown error wrapping the original is thrown.
                server = null;
                System.Console.WriteLine(ep.Message);
                throw new CommandException(CommandErrorTypes.IntegrationServerDown, ep);

            }
            catch (Exception e)
            {
                server = null;
                System.Console.WriteLine(e.Message);
                throw new CommandException(CommandErrorTypes.IntegrationServerDown, e);
            }
            // A null proxy returns false without throwing.
            return server != null;
        }

        public bool CheckServer()
        {
            if (this.CheckServerWithoutUpdate())
            {
                // The server info is loaded the first time a check succeeds.
                if (serverInfo == null)
                {
                    serverInfo = server.ServerInfoServices.GetServerInfo();
                }
                // Gives the info document a link back to the service if it does not have one yet.
                if ((serverInfo as DocumentBase).Service == null)
                {
                    (serverInfo as DocumentBase).Service = server;
                }
            }
            return server != null;
           
        }

        private void InitializeRemoting()
        {
        }
    }
}
