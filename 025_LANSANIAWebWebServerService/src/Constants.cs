namespace LANSANIA.Web.WebServer.Service {

    /// <summary>
    /// Constants for service.
    /// </summary>
    public sealed class Constants {

        #region Constants

        /// <summary>
        /// Process Events.
        /// </summary>
        public const int ProcessEvents = 128;
        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor to prevent direct instantiation.
        /// </summary>
        private Constants() {
        }
        #endregion
    }
}
