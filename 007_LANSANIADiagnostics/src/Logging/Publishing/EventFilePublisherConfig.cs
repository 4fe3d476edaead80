using System;

using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Helpers;

namespace LANSANIA.Diagnostics.Logging.Publishing
{
    [Serializable]
    public class EventFilePublisherConfig : ConfigurationBase
    {
        #region Attributes

        string url;
        int flushEntries;
        LogLevel levelFilter;
        string sourceFilter;
        int bufferSize;
        int blockBufferLength;

        #endregion
        #region Constructors

        public EventFilePublisherConfig()
        {
            // A relative path; the publisher resolves it against the assembly directory.
            this.url = @".\Log\ApplicationLog.bin";
            this.flushEntries = 10;
            // By default, levels outside these three flags are dropped before buffering.
            this.levelFilter = LogLevel.Error | LogLevel.Warning | LogLevel.Information;
            this.sourceFilter = string.Empty;
            // Also the block count of a new file: 100 blocks of 8192 bytes plus the 512-byte
            // header gives 819712 bytes.
            this.bufferSize = 100;
            // Maximum serialized size of one entry, in bytes. It is fixed in the file header when
            // the file is created.
            this.blockBufferLength = 8192;
		}

        #endregion
        #region Properties

        /// <summary> 
        /// Url/File location where to write the LoggingEntries.
        /// </summary>
        public string Url
        {
            get { return this.url; }
            set { this.url = value; }
        }
        public int BufferSize
        {
            get { return this.bufferSize; }
            set { this.bufferSize = value; }
        }
        /// <summary> 
        /// Count of entries after which the collected LoggingEntries
        /// are written to the file Url.
        /// </summary>
        public int FlushAfterEntries
        {
            get { return this.flushEntries; }
            set { this.flushEntries = value; }
        }
        /// <summary> 
        /// Defines a filter, so only LoggingEntries with the defined
        /// LogLevel are written to the file.
        /// </summary>
        public LogLevel LevelFilter
        {
            get { return this.levelFilter; }
            set { this.levelFilter = value; }
        }
        /// <summary>
        /// Semicolon-separated source names, where empty means no filtering. Must not be null,
        /// because Start calls Equals on it.
        /// </summary>
        public string SourceFilter
        {
            get { return this.sourceFilter; }
            set { this.sourceFilter = value; }
        }

        public int BlockBufferLength
        {
            get { return this.blockBufferLength; }
            set { this.blockBufferLength = value; }
        }

        #endregion
    }
}
