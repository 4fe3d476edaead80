/*
 * Buffers logging entries in memory and writes them into a preallocated file of fixed-size blocks
 * that wraps when full. Start resolves the file path and source filter; without it the file name
 * stays null and every write fails. Publish drops filtered entries, queues the rest under a lock
 * on the buffer and flushes at FlushAfterEntries. WriteBufferToFile reads or creates the block
 * header, writes each entry at the header's current block and rewrites the header at offset zero.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Collections.Specialized;

using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Logging.Exceptions;
using LANSANIA.Diagnostics.Logging.Helpers;

namespace LANSANIA.Diagnostics.Logging.Publishing
{
    [Serializable]
    public class EventFileBlockPublisher : IPublisher
    {
        EventFilePublisherConfig config;
        string fileName;
        string dispatcherName;
        string publisherName;
        /// <summary>
        /// Set in Start; when false, sourceFilters is not consulted.
        /// </summary>
        bool sourceFilterEnabled;
        StringCollection sourceFilters;
        /// <summary>
        /// Pending entries; also the lock object shared by Publish and Flush.
        /// </summary>
        EntriesList buffer;

        public EventFileBlockPublisher()
        {
            this.fileName = null;
            this.dispatcherName = null;
            this.publisherName = null;
            this.config = null;
            this.buffer = new EntriesList();
        }

        public EventFileBlockPublisher(EventFilePublisherConfig config)
        {
            this.config = config;
            this.fileName = null;
            this.dispatcherName = null;
            this.publisherName = null;
            this.buffer = new EntriesList();
        }

        #region IPublisher Members

        public Object Configuration
        {
            // Returns a fresh default configuration when none is set, without storing it, so the
            // publisher stays unconfigured until the setter runs.
            get
            {
                if (this.config != null)
                    return this.config;

                return new EventFilePublisherConfig();
            }

            set
            {
                this.config = value as EventFilePublisherConfig;
            }
        }
        public string DispatcherName
        {
            get
            {
                return this.dispatcherName;
            }

            set
            {
                this.dispatcherName = value;
            }
        }
        public string PublisherName
        {
            get
            {
                return this.publisherName;
            }

            set
            {
                this.publisherName = value;
            }
        }
        public void Flush()
        {
            // Every failure while writing is swallowed. Entries not yet written stay in the buffer
            // and are retried on the next flush.
            try
            {
                lock (this.buffer)
                {
                    if (buffer.Count > 0)
                        WriteBufferToFile();
                }
            }
            catch
            {
            }
        }
        public void Publish(DiagnosticsEntry diagnosticEntry)
        {
            LoggingEntry logEntry = diagnosticEntry as LoggingEntry;
            // Diagnostics that are not LoggingEntry are ignored. The level test passes when the
            // entry's level shares any flag with LevelFilter, as with the default
            // Error|Warning|Information.
            if (logEntry != null)
            {
                // Check filter entry
                if ((logEntry.LogLevel & this.config.LevelFilter) == 0)
                    return;

                if (this.sourceFilterEnabled)
                {
                    // The source must equal one of the semicolon-separated names exactly, using
                    // StringCollection's case-sensitive Contains.
                    if (!sourceFilters.Contains(logEntry.Source))
                        return;
                }

                int cnt;
                int max;
                lock (this.buffer)
                {
                    this.buffer.Add(logEntry);
                    // With BufferSize 100, the 101st pending entry evicts the oldest, so a buffer
                    // that cannot be written keeps only the newest 100.
                    if (this.buffer.Count > this.config.BufferSize)
                    {
                        buffer.RemoveAt(0);
                    }

                    cnt = this.buffer.Count;
                    max = this.config.FlushAfterEntries;
                }

                // Flush runs outside the lock, using the count copied inside it, and takes the
                // lock again itself. Example with defaults: the 10th pending entry triggers a
                // flush, and while writing keeps failing, every later entry tries again.
                if (cnt >= max)
                    this.Flush();
            }

        }
        public void Start()
        {
            if (this.config == null ||
                 this.config.Url.Length == 0)
            {
                throw new LoggingException(string.Format("The configuration of the publisher '{0}' is missing.", this.publisherName));
            }

            // check if Url is path or is a full path
            Assembly exeAssembly = Assembly.GetExecutingAssembly();
            // A relative Url is resolved against the folder of the executing assembly, not the
            // working directory. For example, the default .\Log\ApplicationLog.bin lands in a Log
            // folder beside that assembly.
            if (Path.IsPathRooted(this.config.Url))
                this.fileName = this.config.Url;
            else
                this.fileName = Path.Combine(Path.GetDirectoryName(exeAssembly.Location), this.config.Url);

            // create directory structure
            string directoryName = null;
            try
            {
                directoryName = Path.GetDirectoryName(fileName);
                Directory.CreateDirectory(directoryName);
            }
            catch (Exception ex)
            {
                throw new LoggingException(string.Format("The directory '{0}' defined in the configuration cannot be created. {1}", directoryName, ex.Message), ex);
            }

            // check SourceFilter
            this.sourceFilterEnabled = !this.config.SourceFilter.Equals(string.Empty);
            // Split yields one empty name for an empty filter, but filtering is then disabled, so
            // that name is never matched.
            sourceFilters = new StringCollection();
            sourceFilters.AddRange(this.config.SourceFilter.Split(';'));         
        }
        public void Stop()
        {
            this.Flush();
        }

        #endregion

        // Write buffer to file
        void WriteBufferToFile()
        {
            Byte[] serializedEntry;
            Byte[] header;
            FileStream fileStream = null;
            BinaryReader reader = null;
            BinaryWriter writer = null;

            try
            {
                fileStream = new FileStream(this.fileName, FileMode.OpenOrCreate,
                                                            FileAccess.ReadWrite,
                                                            FileShare.None);

                // Read or create header
                EventFileBlockHeader header_info;
                if (fileStream.Length == 0)
                {
                    // A new file takes its block size and block count from the current
                    // configuration and is sized at once: 512 + 100 × 8192 = 819712 bytes with the
                    // defaults.
                    header_info = new EventFileBlockHeader(this.config.BlockBufferLength, this.config.BufferSize);
                    fileStream.SetLength(header_info.GetMaxSize());

                }
                else
                {
                    // An existing file keeps the geometry stored in its header; later changes to
                    // BlockBufferLength or BufferSize do not resize it.
                    if (fileStream.Length < EventFileBlockHeader.BUFFERLENGTH)
                        throw new FileFormatException("The header cannot be read because the file is too small.", this.fileName);

                    try
                    {
                        reader = new BinaryReader(fileStream);
                        // Exactly BUFFERLENGTH bytes are read, so the serialized header object has
                        // to fit in that region.
                        header = reader.ReadBytes(EventFileBlockHeader.BUFFERLENGTH);
                        header_info = (EventFileBlockHeader)ObjectBinarySerialization.DeserializeByteArray(header);
                    }
                    catch (Exception ex)
                    {
                        throw new FileFormatException("An error occured while reading the header.",
                            this.fileName, ex);
                    }
                    finally
                    {
                        header = null;
                    }
                }

                // Write entries from the buffer to the file
                writer = new BinaryWriter(fileStream);
                try
                {
                    while (this.buffer.Count > 0)
                    {
                        // Each entry starts at a block boundary. BinaryWriter writes the bytes
                        // without a length prefix, and bytes past a shorter entry keep whatever
                        // the block held before.
                        fileStream.Position = header_info.CurrentBlockPosition;
                        try
                        {
                            ObjectBinarySerialization.SerializeToByteArray(this.buffer[0],
                                                            out serializedEntry,
                                                            header_info.Block_BufferLength);
                            writer.Write(serializedEntry);
                            // The entry is removed only after the write, and then the header
                            // advances. An exception other than LoggingException leaves the entry
                            // at the front, ends the loop and keeps it for the next flush.
                            this.buffer.RemoveAt(0);
                            header_info.Increment();
                        }
                        catch (LoggingException ex)
                        {
                            // Message is too long, replacement by a small message
                            StringDictionary messageAttributes = new StringDictionary();
                            messageAttributes.Add("LogSkipped", "");
                            // The oversized entry is replaced by a warning flagged with a
                            // LogSkipped attribute. The warning wraps the serialization exception
                            // and keeps the original entry's process id.
                            LoggingEntry replacementMessage = new LoggingEntry(
                                "PRIDALIN Core",
                                LogLevel.Warning,
                                "A log entry could not be inserted because it is too large to store it into the event log.",
                                messageAttributes);
                            replacementMessage.ExceptionWrapper = new ExceptionWrapper(new UnserializableException(ex));
                            replacementMessage.SetProcessId(this.buffer[0].ProcessId);
                            this.buffer.RemoveAt(0);
                            try
                            {
                                ObjectBinarySerialization.SerializeToByteArray(replacementMessage,
                                                                out serializedEntry,
                                                                header_info.Block_BufferLength);
                                writer.Write(serializedEntry);
                                // If the replacement also fails, the position is not advanced, and
                                // the next entry reuses this block.
                                header_info.Increment();
                            }
                            catch { } // Ignore !!
                        }
                    }
                }
                catch { }
                finally
                {
                    serializedEntry = null;
                }

                // Write header at the beginning of the file
                fileStream.Position = 0;
                // The header is rewritten at offset zero after the batch, even when the loop
                // stopped early, so the stored position matches the blocks actually written.
                ObjectBinarySerialization.SerializeToByteArray(header_info,
                                                                    out header);
                writer.Write(header);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }

                if (reader != null)
                    reader.Close();

                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }
    }
}
