/*
 * A serializable ApplicationException subtype that adds no fields or logic and only passes the
 * message and inner exception to its base.
 */
using System;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions
{
    [Serializable]
    public class ConnectionException : ApplicationException
    {
        public ConnectionException() { }
        public ConnectionException(string message) : base(message) { }
        public ConnectionException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization constructor; it restores only the state kept by the base exception.
        /// </summary>
        protected ConnectionException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
