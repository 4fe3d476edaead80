using System;
using LANSANIA.Clients.Spi.Exceptions;

namespace LANSANIA.Clients.Exceptions
{
    /// <summary>
    /// AIS Ausnahmefehler, der bei Ausführen des Windows NT Prozess Management Service bzw. dessen Kommandos auftritt.
    /// </summary>
    [Serializable]
    public class AisNtServiceException : AisException
    {
        /// <summary>
        /// Derives from AisException, so a handler for AisException also catches it.
        /// </summary>
        public AisNtServiceException() { }

        public AisNtServiceException(string message) : base(message) { }

        /// <summary>
        /// The base receives an empty message here.
        /// </summary>
        public AisNtServiceException(Exception innerException) : base("", innerException) { }

        public AisNtServiceException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// AIS Ausnahmefehler, der bei nicht verfügbaren oder fehlenden bzw. fehlerhaft gesetzten Serverdiensten auftritt.
    /// </summary>
    [Serializable]
    public class InvalidServerSettingsException : ApplicationException
    {
        /// <summary>
        /// Derives from ApplicationException, not AisException, so AisException handlers do not
        /// catch it.
        /// </summary>
        public InvalidServerSettingsException() { }

        public InvalidServerSettingsException(string message) : base (message) { }

        public InvalidServerSettingsException(Exception innerException) : base("", innerException) { }

        public InvalidServerSettingsException(string message, Exception innerException) : base(message, innerException) { }
    }
}
