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
        /// Unknown
        /// </summary>
        Unknown
    }
}
