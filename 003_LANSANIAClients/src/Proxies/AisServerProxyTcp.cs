/*
 * Connects to the configuration server over .NET Remoting, using a TCP client channel with a SOAP
 * formatter, and forwards server operations to the remote IServerConfigServices object. The
 * constructor registers the shared client channel once, and every later proxy reuses it. A
 * connection is made by building a tcp URL from the server's service settings and asking Activator
 * for a remote proxy; an unexpected failure or a null result gets one silent retry. Each forwarded
 * operation turns a SocketException into an AisConnectException marked ServerNotInstalled and lets
 * other exceptions pass unchanged. Collaboration access goes through CollaborationProxyTcp objects
 * that keep a reference to this proxy.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

using LANSANIA.Server.ConfigServices;
using LANSANIA.Clients.Exceptions;
using LANSANIA.Clients.Resources;
using LANSANIA.Clients.Spi.Exceptions;

namespace LANSANIA.Clients.Proxies {
    /// <summary>
    /// Supplies the TCP remoting versions of the AisServerProxy members that touch the network.
    /// </summary>
    internal class AisServerProxyTcp : AisServerProxy {
        internal AisServerProxyTcp(AisServer aisServer)
            : base(aisServer) {
            // Runs in the constructor so the client channel named aisTcpSoap exists before the
            // first Activator.GetObject call on a tcp URL.
            RegisterChannels(); 
        }
        /// <summary>
        /// Default path: one retry is allowed and the server state is checked after connecting.
        /// </summary>
        protected override IServerConfigServices DoCreateConnection() {
            return DoCreateConnection(true, true); 
        }
        /// <summary>
        /// Also allows one retry; doCheck decides whether CheckServerState runs on the new remote
        /// object.
        /// </summary>
        protected override IServerConfigServices DoCreateConnection(bool doCheck) {
            return DoCreateConnection(true, doCheck);
        }
        /// <summary>
        /// Makes at most two attempts. The outer call has retry true and, after a null result or an
        /// unexpected exception, calls itself with retry false. That inner call either returns a
        /// service or throws; it does not recurse again. InvalidServerSettingsException and
        /// AisConnectException end the attempt at once, with no retry.
        /// </summary>
        private IServerConfigServices DoCreateConnection(bool retry, bool doCheck) {
            IServerConfigServices serverService = null;
            try {
                Helpers.ServiceSettings serviceSettings = _aisServer.ServiceSettings;
                string url = "tcp://" + serviceSettings.HostName + ":" + serviceSettings.Port + "/" + serviceSettings.ServerURI;
				// Same properties as the channel registered in RegisterChannels; they are handed
				// to GetObject as its channel state argument.
				Hashtable channelProperties = new Hashtable();
	            channelProperties.Add("machineName", "localhost");
	            channelProperties.Add("name", "aisTcpSoap");

                // GetObject builds a local proxy for the URL. The as cast yields null if the
                // result is not an IServerConfigServices, and a null result sends control to the
                // retry below.
                serverService = Activator.GetObject(typeof(IServerConfigServices), url, channelProperties) as IServerConfigServices;
                if(serverService != null) {
                    // The state check can throw AisConnectException, which the catch below
                    // rethrows without a retry.
                    if(doCheck) {
                        CheckServerState(serverService);
                    }
                    return serverService;
                }
            } catch(InvalidServerSettingsException exception) {
                // Settings errors are wrapped as ServerNotInstalled and thrown straight away,
                // skipping the retry.
                throw new AisConnectException(Resource_AisConnectException_ConnectionFailed.GetString(), exception, ConnectionState.ServerNotInstalled);
            } catch(AisConnectException) {
                // Already the client's own exception type (for instance from the state check), so
                // it passes through unchanged and is not retried.
                throw;
            } catch(Exception exception) {
                // On the first attempt any other exception is swallowed and control falls to the
                // retry. On the second attempt it is wrapped, with the original kept as the inner
                // exception.
                if(!retry) {
                    throw new AisConnectException(Resource_AisConnectException_ConnectionFailed.GetString(), exception, ConnectionState.ServerNotInstalled);
                }
            }
            // Reached only after a null result, or after an exception swallowed on the first
            // attempt.
            if(retry) {
                serverService = DoCreateConnection(false, doCheck);
                if(serverService != null) {
                    return serverService;
                } else {
                    throw new AisConnectException(Resource_AisConnectException_ConnectionNotPossible.GetString(), ConnectionState.ServerNotInstalled);
                }
            } else {
                // The second attempt also produced null, so this gives up with
                // ConnectionNotPossible.
                throw new AisConnectException(Resource_AisConnectException_ConnectionNotPossible.GetString(), ConnectionState.ServerNotInstalled);
            }
        }

        /// <summary>
        /// Only socket failures are translated here; other remote errors reach the caller as
        /// thrown.
        /// </summary>
        protected override void DoShutdown(IServerConfigServices serverService) {
            try {
                serverService.Shutdown();
            } catch(SocketException exception) {
                throw HandleSocketException(exception);
            }
        }
        /// <summary>
        /// Reading ExecutionState is a network round trip on the remote object, so it can raise
        /// SocketException like any other forwarded call.
        /// </summary>
        protected override ExecutionState DoCheckServerState(IServerConfigServices serverService) {
            try {
                return serverService.ExecutionState;
            } catch(SocketException exception) {
                throw HandleSocketException(exception);
            }
        }
        protected override ICollaborationConfigServices DoGetCollaboration(IServerConfigServices server, string name) {
            try {
                return server.GetCollaboration(name);
            } catch(SocketException exception) {
                throw HandleSocketException(exception);
            }
        }
        protected override void DoImportCollaborationFromDirectory(IServerConfigServices serverService, string path, string collaborationName, string displayName) {
            try {
                serverService.ImportCollaboration(path, collaborationName, displayName);
            } catch(SocketException exception) {
                throw HandleSocketException(exception);
            }
        }
        /// <summary>
        /// This overload takes no collaboration name; it returns the name that the remote
        /// ImportCollaboration call reports.
        /// </summary>
        protected override string DoImportCollaborationFromDirectory(IServerConfigServices serverService, string path, string displayName) {
            try {
                string collaborationName = serverService.ImportCollaboration(path, displayName);
                return collaborationName;
            } catch(SocketException exception) {
                throw HandleSocketException(exception);
            }
        }
        protected override void DoCopyCorrelationData(IServerConfigServices serverService, string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationName) {
            try {
                serverService.CopyCorrelationData(sourceCollaborationName, sourceCorrelationName, destinationCollaborationName, destinationCorrelationName);
            } catch(SocketException exception) {
                throw HandleSocketException(exception);
            }
        }
        protected override void DoCopyTransformationSyncLogData(IServerConfigServices serverService, string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName) {
            try {
                serverService.CopyTransformationSyncLogData(sourceCollaborationName, sourceTransformationName, destinationCollaborationName, destinationTransformationName);
            } catch(SocketException exception) {
                // Builds the same exception that HandleSocketException would return.
                throw new AisConnectException(Resource_AisConnectException_ConnectionFailed.GetString(), exception, ConnectionState.ServerNotInstalled);
            }
        }
        /// <summary>
        /// Each call creates a fresh CollaborationProxyTcp bound to this server proxy; nothing is
        /// cached here.
        /// </summary>
        internal override CollaborationProxy GetCollaborationProxy(string collaborationName) {
            return new CollaborationProxyTcp(this, collaborationName);
        }
        /// <summary>
        /// Returns rather than throws, so each catch block can write throw HandleSocketException(e)
        /// and the compiler sees that the path ends in a throw.
        /// </summary>
        private AisConnectException HandleSocketException(SocketException ex) {
            return new AisConnectException(Resource_AisConnectException_ConnectionFailed.GetString(), ex, ConnectionState.ServerNotInstalled);
        }
        private void RegisterChannels() {
            // Channel names must be unique within the application domain, and RegisterChannel
            // throws if the name is taken. Looking the name up first keeps a second proxy's
            // constructor from failing.
            if(ChannelServices.GetChannel("aisTcpSoap") == null) {
                Hashtable channelProperties = new Hashtable();
	            channelProperties.Add("machineName", "localhost");
	            channelProperties.Add("name", "aisTcpSoap");

            
                SoapClientFormatterSinkProvider soapSinkProvider = new SoapClientFormatterSinkProvider();
                TcpClientChannel tcpChannel = new TcpClientChannel(channelProperties, soapSinkProvider);
                ChannelServices.RegisterChannel(tcpChannel);
            }
        }
    }
}
