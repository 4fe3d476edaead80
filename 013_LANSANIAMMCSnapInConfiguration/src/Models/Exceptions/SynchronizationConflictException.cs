/*
 * Declares a serializable exception for synchronization conflicts; each constructor passes its
 * arguments to ApplicationException unchanged.
 */
using System;

using System.Runtime.Serialization;

namespace LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions
{
    [Serializable]
    public class SynchronizationConflictException : ApplicationException
    {
        public SynchronizationConflictException() { }
        public SynchronizationConflictException(string message) : base(message) { }
        public SynchronizationConflictException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Deserialization calls this constructor to rebuild the exception from SerializationInfo.
        /// </summary>
        protected SynchronizationConflictException(
        SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
