using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using LANSANIA.Diagnostics.Logging.Exceptions;

namespace LANSANIA.Diagnostics.Logging.Formatters
{
    /// <summary>
    /// Formatter, who formate the outgoing lognigentries into a general format.
    /// </summary>
    public class EventLogBinaryFormatter
    {
        /// <summary>
        /// Limit in bytes on the serialized form of one entry; Serialize trims the entry until its
        /// stream length is at or below this value.
        /// </summary>
        private int maxSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="LANSANIA.Diagnostics.Logging.Formatters.EventLogBinaryFormatter"/> class. 
        /// </summary>
        /// <param name="maxSize">The biggest amount of bytes, which a log entry binary can have.</param>
        public EventLogBinaryFormatter(
            int maxSize)
        {
            this.maxSize = maxSize;
        }

        /// <summary>
        /// Serialize and format the entry object into the specified stream.
        /// </summary>
        /// <remarks>
        /// If the resulting standard byte array representation of the log entry'format exceeds
        /// the maximum biggest byte-array , the log entry properties will be truncated to reach
        /// a lower result of the byte-array size. The properties are going to be truncated until
        /// a size less or equals <b>maxSize</b> is reached.
        /// </remarks>
        /// <param name="serializationStream">The output stream for the resulting object.</param>
        /// <param name="logEntry">A log entry</param>
        public void Serialize(
            Stream serializationStream,
            LoggingEntry logEntry)
        {
            // Simple assembly style leaves the assembly version out of type names, so readers
            // built against other versions of the assembly can still deserialize the record.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = 
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.AssemblyFormat =
                System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

            formatter.Serialize(serializationStream, logEntry);

            // Each pass removes the cheapest remaining detail in a fixed order: inner exceptions
            // first, then the stack trace, then the whole exception, then the message down to 9
            // characters, then attributes. The entry is changed in place, so the caller's object
            // is left trimmed afterwards.
            while (serializationStream.Length > maxSize)
            {
                if (logEntry.ExceptionWrapper != null && logEntry.ExceptionWrapper.InnerExceptionWrapper != null)
                    logEntry.ExceptionWrapper.RemoveInnerExceptionWrapper();
                else if (logEntry.ExceptionWrapper != null && logEntry.ExceptionWrapper.StackTrace != null)
                    logEntry.ExceptionWrapper.RemoveStackTrace();
                else if (logEntry.ExceptionWrapper != null)
                    logEntry.RemoveExceptionErapper();
                else if (logEntry.Message != null && logEntry.Message.Length > 10)
                    logEntry.TruncateMessage(9);
                else if (logEntry.Attributes != null && logEntry.Attributes.Count > 0)
                {
                    string smallestAttributeKey = null;

                    // Despite the name, the comparison keeps the key whose value is longest, so
                    // the largest attribute is removed first.
                    foreach (string key in logEntry.Attributes.Keys)
                        if (smallestAttributeKey == null)
                            smallestAttributeKey = key;
                        else if (logEntry.Attributes[smallestAttributeKey].Length < logEntry.Attributes[key].Length)
                            smallestAttributeKey = key;

                    logEntry.Attributes.Remove(smallestAttributeKey);
                }
                else
                    throw new LoggingException(
                        string.Format("The log entry cannot be logged because its binary representation exceeds the number of {0} bytes.", 
                        maxSize));
                
                // The stream is emptied and rewritten each pass, so it must be a seekable stream
                // that supports SetLength and that holds only this entry.
                serializationStream.SetLength(0);
                
                formatter.Serialize(serializationStream, logEntry);
            }
        }
    }
}
