/*
 * Converts objects to and from byte arrays in memory. General objects go through BinaryFormatter,
 * and logging entries go through EventLogBinaryFormatter with a size limit. The event-file
 * publisher uses the BinaryFormatter pair for the file header and the limited form for each block.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using LANSANIA.Diagnostics.Logging.Exceptions;
using LANSANIA.Diagnostics.Logging.Formatters;

namespace LANSANIA.Diagnostics.Logging.Helpers
{
    public class ObjectBinarySerialization
    {
        private ObjectBinarySerialization(){}

        internal static long SerializeToByteArray(object o, out byte[] buffer)
        {
            BinaryFormatter formatter;
            MemoryStream stream = null;

            try
            {
                formatter = new BinaryFormatter();
                // The Simple assembly format records assembly names without requiring matching
                // versions, so bytes written by one build can be read back by another.
                formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
                
                stream = new MemoryStream();
                formatter.Serialize(stream, o);
                byte[] streamBuffer = stream.ToArray();

                // Returns the byte count, which always equals buffer.Length.
                buffer = new Byte[streamBuffer.Length];
                streamBuffer.CopyTo(buffer, 0);
                return streamBuffer.Length;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        internal static long SerializeToByteArray(LoggingEntry logEntry, out byte[] buffer, int maxSize)
        {
            EventLogBinaryFormatter formatter;
            MemoryStream stream = null;

            try
            {
                // maxSize goes to the formatter. The publisher passes the block length here and
                // replaces the entry with a warning when this call throws LoggingException.
                formatter = new EventLogBinaryFormatter(maxSize);
                stream = new MemoryStream();
                formatter.Serialize(stream, logEntry);
                byte[] streamBuffer = stream.ToArray();

                buffer = new Byte[streamBuffer.Length];
                streamBuffer.CopyTo(buffer, 0);
                return streamBuffer.Length;
            }
            finally
            {
                if (stream != null)
                    stream.Close();                
            }
        }

        internal static object DeserializeByteArray(byte[] buffer)
        {
            BinaryFormatter formatter;
            MemoryStream stream = null;

            try
            {
                formatter = new BinaryFormatter();
                // Uses the same Simple assembly style as the serializing overload. The publisher
                // passes the event file's header bytes here and casts the result.
                formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

                stream = new MemoryStream(buffer);
                return formatter.Deserialize(stream);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }
    }
}
