/*
 * Gives clients configuration and administration access to an AIS server. Collaboration lookup,
 * import, data copying, Shutdown and Ping go through a TCP proxy created in the constructor. Start
 * and Stop instead control a Windows service through NtService under _serviceName. Server settings
 * are read lazily from an XML file selected by _serverInstanceName and then cached. The explicit
 * IConfigAisServer members forward to the private and public methods, and for Start, Stop and
 * Shutdown they turn AisNtServiceException into a plain AisException.
 */
using System;
using LANSANIA.Clients.Exceptions;
using LANSANIA.Clients.Helpers;
using LANSANIA.Clients.Proxies;
using LANSANIA.Clients.Resources;
using LANSANIA.Clients.Spi;
using LANSANIA.Clients.Spi.Configuration;
using LANSANIA.Clients.Spi.Exceptions;
using LANSANIA.Server.ConfigServices;

using System.Reflection;

// AisServerFactory (LANSANIA.Clients.Spi) creates the class named here.
[assembly: LANSANIA.Clients.Spi.ServiceProvider("LANSANIA.Clients.AisServer")]

namespace LANSANIA.Clients
{
    /// <summary>
    /// Zugriff auf diverse AIS Services
    /// </summary>
    public class AisServer : IConfigAisServer, IAisServer
    {
        /// <summary>
        /// Shared by every proxy-based call in this class and handed to each Collaboration that
        /// GetCollaboration returns, so those objects talk through the same connection object.
        /// </summary>
        private AisServerProxy _proxy;
        private string _serviceName;
        private string _serverInstanceName;
        /// <summary>
        /// Null until the ServiceSettings getter first runs; Ping reads this field directly and
        /// never triggers the load itself.
        /// </summary>
        private ServiceSettings _serviceSettings;

        public AisServer()
        {
            Initialize();
        }

        private void Initialize()
        {
            // The proxy receives this instance; TCP is the only transport created here.
            _proxy = new AisServerProxyTcp(this);
        }
  
        internal ServiceSettings ServiceSettings
        {
            get
            {
                // If ReadServerSettings throws, the field stays null, so the next access tries the
                // read again.
                if (_serviceSettings == null)
                {
                    ReadServerSettings();
                }
                return _serviceSettings;
            }
        }

        private void ReadServerSettings()
        {
            ServiceSettings serviceSettings = new ServiceSettings();
            serviceSettings.ReadSettingsFromXMLFile(_serverInstanceName);
            // Assigned only after the read returns, so a failed read never leaves a partly filled
            // settings object cached.
            _serviceSettings = serviceSettings;
        }

        #region Configuration Methods

        private Collaboration GetCollaboration(string collaborationName)
        {
            if (collaborationName == null) throw new ArgumentNullException("collaborationName");
            // The proxy result serves only as an existence check and is then discarded. The
            // returned Collaboration wraps the shared proxy and the name instead.
            ICollaborationConfigServices collaborationConfigProxy = _proxy.GetCollaboration(collaborationName);
            if (collaborationConfigProxy == null)
                throw new AisComponentNotExistingException(
                    Resource_AisComponentNotExistingException_Collaboration.GetString(collaborationName), 
                    collaborationName);
            return new Collaboration(_proxy, collaborationName);
        }


        private string ImportCollaboration(string path, string displayName)
        {
            // The server picks the collaboration name and returns it; the overload below takes the
            // name from the caller instead.
            string collaborationName = _proxy.ImportCollaborationFromDirectory(path, displayName);
            return collaborationName;
        }

        private void ImportCollaboration(string path, string collaborationName, string displayName)
        {
            _proxy.ImportCollaborationFromDirectory(path, collaborationName, displayName);
        }

        private void CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName,
            string destinationCollaborationName, string destinationCorrelationName)
        {
            _proxy.CopyCorrelationData(
                sourceCollaborationName, sourceCorrelationName, destinationCollaborationName, destinationCorrelationName);
        }

        private void CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName,
            string destinationCollaborationName, string destinationTransformationName)
        {
            _proxy.CopyTransformationSyncLogData(
                sourceCollaborationName, sourceTransformationName, destinationCollaborationName, destinationTransformationName);
        }

        #endregion

        #region Administration Methods

        /// <summary>
        /// Starte den AIS Server.
        /// </summary>
        public void Start()
        {
            // Does not wait; it returns once the start request has been issued.
            NtService.Start(_serviceName, false);
        }

        /// <summary>
        /// Starte den AIS Server.
        /// </summary>
        /// <param name="waitForRunning">True für synchronen Aufruf bis der Server tatsächliche gestartet wurde, false für asynchronen Aufruf.</param>
        public void Start(bool waitForRunning)
        {
            NtService.Start(_serviceName, waitForRunning);
        }

        /// <summary>
        /// Stoppe den AIS Server.
        /// </summary>
        public void Stop()
        {
            NtService.Stop(_serviceName, false);
        }

        /// <summary>
        /// Stoppe den AIS Server.
        /// </summary>
        /// <param name="waitForStopped">True für synchronen Aufruf bis der Server tatsächliche gestoppt wurde, false für asynchronen Aufruf.</param>
        public void Stop(bool waitForStopped)
        {
            NtService.Stop(_serviceName, waitForStopped);
        }

        /// <summary>
        /// Beende den AIS Server.
        /// </summary>
        public void Shutdown()
        {
            // Unlike Start and Stop, this goes through the proxy rather than the Windows service
            // control.
            _proxy.Shutdown();
        }

        #endregion

        #region Administration Properties

        private string ClientsAssemblyVersion
        {
            get
            {
                try
                {
                    return Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                catch (Exception e)
                {
                    throw new AisException(Resource_AisException_AisServer_ClientsAssemblyVersion.GetString(), e);
                }
            }
        }

        private void Ping()
        {
            try
            {
                // A false reply becomes a bare AisException, which the next catch rethrows
                // unchanged. Only other exception types, such as transport errors, get the
                // descriptive message below.
                if (!_proxy.Ping()) throw new AisException();
            }
            catch (AisException)
            {
                throw;
            }
            catch (Exception e)
            {
                string message;
                // Host, port and URI go into the message only if the settings were already loaded
                // by an earlier access; otherwise the generic no-settings text is used.
                if (_serviceSettings != null)
                {
                    message = Resource_AisException_PingFailed.GetString(
                        _serviceSettings.HostName, _serviceSettings.Port, _serviceSettings.ServerURI);
                }
                else
                {
                    message = Resource_AisException_PingFailedNoSettings.GetString();
                }
                throw new AisException(message, e);
            }
        }

        #endregion

        #region IConfigAisServer Member

        #region Configuration Methods

        IConfigCollaboration IConfigAisServer.GetCollaboration(string collaborationName)
        {
            return GetCollaboration(collaborationName);
        }

        string IConfigAisServer.ImportCollaboration(string path, string displayName)
        {
            return ImportCollaboration(path, displayName);
        }

        void IConfigAisServer.ImportCollaboration(string path, string collaborationName, string displayName)
        {
            ImportCollaboration(path, collaborationName, displayName);
        }

        void IConfigAisServer.CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName,
            string destinationCollaborationName, string destinationCorrelationName)
        {
            CopyCorrelationData(sourceCollaborationName, sourceCorrelationName,
                                destinationCollaborationName, destinationCorrelationName);
        }

        void IConfigAisServer.CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName,
            string destinationCollaborationName, string destinationTransformationName)
        {
            CopyTransformationSyncLogData(sourceCollaborationName, sourceTransformationName,
                                          destinationCollaborationName, destinationTransformationName);
        }

        #endregion

        #region Administration Methods

        /// <summary>
        /// Only AisNtServiceException is converted, keeping just its message and dropping the inner
        /// exception and stack; other exceptions pass through unchanged. Calls the non-waiting
        /// overload.
        /// </summary>
        void IConfigAisServer.Start()
        {
            try
            {
                Start();
            }
            catch (AisNtServiceException e)
            {
                throw new AisException(e.Message);
            }
        }

        /// <summary>
        /// Same conversion as Start, using the non-waiting Stop.
        /// </summary>
        void IConfigAisServer.Stop()
        {
            try
            {
                Stop();
            }
            catch (AisNtServiceException e)
            {
                throw new AisException(e.Message);
            }
        }

        /// <summary>
        /// Shutdown goes through the proxy, so this catch applies only if the proxy itself raises
        /// AisNtServiceException.
        /// </summary>
        void IConfigAisServer.Shutdown()
        {
            try
            {
                Shutdown();
            }
            catch (AisNtServiceException e)
            {
                throw new AisException(e.Message);
            }
        }

        #endregion

        #region Administration Properties

        string IConfigAisServer.ClientsAssemblyVersion
        {
            get { return ClientsAssemblyVersion; }
        }

        /// <summary>
        /// Failures surface as AisException, either rethrown as is or wrapped with a host/port
        /// message.
        /// </summary>
        void IConfigAisServer.Ping()
        {
            Ping();
        }

        #endregion

        #endregion
    }
}
