namespace LANSANIA.Clients.Spi.Configuration {

    /// <summary>
    /// Configuration view of a server; every member below may contact the server and so may fail
    /// with connection or credential errors.
    /// </summary>
    public interface IConfigAisServer : IAisServer {

        /// <summary>
        /// Gets a collaboration that is deployed to this installation.
        /// </summary>
        /// <param name="collaborationName">
        /// Name of the deployed collaboration that is to be managed. 
        /// To get a list of names use the GetCollaborationNames() method.
        /// </param>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>
        IConfigCollaboration GetCollaboration(string collaborationName);

        /// <summary>
        /// Copies a source collaboration to a destination collaboration.
        /// </summary>
        /// <param name="path">Local path to the collaboration XML and XSD files.</param>
        /// <param name="displayName">Name of destination collaboration</param>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>     
        /// <returns>Name of destination collaboration.</returns>
        string ImportCollaboration(string path, string displayName);

        /// <summary>
        /// Copies a source collaboration to a destination collaboration.
        /// </summary>
        /// <param name="path">Local path to the collaboration XML and XSD files.</param>
        /// <param name="collaborationName">Target Collaboration Name</param>
        /// <param name="displayName">Name of destination collaboration</param>        
        void ImportCollaboration(string path, string collaborationName, string displayName);

        /// <summary>
        /// Copies source correlation data to a destination correlation.
        /// </summary>
        /// <param name="sourceCollaborationName">Name of the deployed collaboration containing the source correlation.</param>
        /// <param name="sourceCorrelationName">Name of the source correlation .</param>
        /// <param name="destinationCollaborationName">Name of the deployed collaboration containing the destination correlation.</param>
        /// <param name="destinationCorrelationName">Name of the destination correlation.</param>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>
        void CopyCorrelationData(string sourceCollaborationName, string sourceCorrelationName, string destinationCollaborationName, string destinationCorrelationName);

        /// <summary>
        /// Copies source transformation sync-log data to a destination transformation.
        /// </summary>
        /// <param name="sourceCollaborationName">Name of the deployed collaboration containing the source transformation.</param>
        /// <param name="sourceTransformationName">Name of the source transformation.</param>
        /// <param name="destinationCollaborationName">Name of the deployed collaboration containing the destination transformation.</param>
        /// <param name="destinationTransformationName">Name of the destination transformation.</param>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>
        void CopyTransformationSyncLogData(string sourceCollaborationName, string sourceTransformationName, string destinationCollaborationName, string destinationTransformationName);

        /// <summary>
        /// Starts (connects before started) the AIS server.
        /// </summary>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>   
        void Start();


        /// <summary>
        /// Stops the AIS server.
        /// </summary>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        /// <exception cref="Exceptions.AisUnauthorizedException">
        /// Bad credentials.
        /// </exception>
        void Stop();


        /// <summary>
        /// Shuts down the AIS server.
        /// </summary>
        /// <exception cref="Exceptions.AisServerConnectionException">
        /// Failed connecting to the server.
        /// </exception>
        void Shutdown();

        /// <summary>
        /// Gets the version of the clients assembly.
        /// </summary>
        string ClientsAssemblyVersion { get; }

        /// <summary>
        /// Pings the server. Uses the host and port provided when this object is constructed.
        /// </summary>
        void Ping();
    }
}
