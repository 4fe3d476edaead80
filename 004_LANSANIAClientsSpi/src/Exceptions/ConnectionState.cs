namespace LANSANIA.Clients.Spi.Exceptions {
    /// <summary>
    /// Reported connection states; Unknown comes last and is a valid value, not a default, since
    /// Suspended is zero.
    /// </summary>
    public enum ConnectionState {

        /// <summary>
        /// Suspended
        /// </summary>
        Suspended,
        /// <summary>
        /// Stopped
        /// </summary>
        Stopped,
        /// <summary>
        /// Unstarted
        /// </summary>
        Unstarted,
        /// <summary>
        /// Disconnected
        /// </summary>
        Disconnected,
        /// <summary>
        /// Down
        /// </summary>
        Down,
        /// <summary>
        /// No server answers at the configured address, or the client cannot reach it
        /// </summary>
        ServerNotInstalled,
        /// <summary>
        /// The server runs but the collaboration is not loaded
        /// </summary>
        CollaborationNotLoaded,
        /// <summary>
        /// The collaboration is loaded but cannot be accessed in its current state
        /// </summary>
        CollaborationInaccesible,
        /// <summary>
        /// The server and the collaboration are reachable
        /// </summary>
        Ok,
        /// <summary>
        /// The tcp transport failed
        /// </summary>
        Tcp,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown,

        // Names the client library uses for the server's own states.
        ServerSuspended = Suspended,
        ServerStopped = Stopped,
        ServerUnstarted = Unstarted,
        ServerDown = Down
    }
}
