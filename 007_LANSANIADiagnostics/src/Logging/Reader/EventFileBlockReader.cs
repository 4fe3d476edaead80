/*
 * Reads logging entries from a binary event file. The file holds a serialized EventFileBlockHeader
 * followed by fixed-size serialized LoggingEntry blocks, which are written as a ring. Refresh
 * rebuilds the in-memory list from the file, ChangeMaxNoOfEntries resizes the ring and rewrites
 * the file when needed, and Clear truncates the file. Refresh and ChangeMaxNoOfEntries swallow
 * every failure and leave an empty list, so callers see zero entries instead of an exception.
 */
using System;
using System.IO;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Publishing;
using LANSANIA.Diagnostics.Logging.Helpers;
using LANSANIA.Diagnostics.Logging.Exceptions;

namespace LANSANIA.Diagnostics.Logging.Reader
{
    #region public class EventFileBlockReader
    public class EventFileBlockReader
    {
        #region private fields
        private EntriesList entriesList;
        private string fileName;
        #endregion

        #region constructor
        public EventFileBlockReader(string fileName)
        {
            this.fileName = fileName;
            entriesList = new EntriesList();
        }
        #endregion

        #region public member
        /// <summary>
        /// No bounds check here; an out-of-range index behaves as EntriesList does.
        /// </summary>
        public LoggingEntry this[int index]
        {
            get { return entriesList[index]; }
        }

        public int Count
        {
            get
            {
                if (entriesList == null)
                    return 0;

                return entriesList.Count;
            }
        }

        /// <summary>
        /// Clears the list before anything else, so a missing file or one shorter than a header
        /// leaves zero entries.
        /// </summary>
        public void Refresh()
        {
            try
            {
                entriesList.Clear();

                //  control if file exists
                if (!File.Exists(fileName))
                    return;

                //  open binary stream
                FileStream fs;
                BinaryReader reader = null;
                try
                {
                    //  Open Filestream
                    fs = new FileStream(this.fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                    // A file too short to hold a header is treated as empty.
                    if (fs.Length < EventFileBlockHeader.BUFFERLENGTH)
                    {
                        fs.Close();
                        return;
                    }

                    reader = new BinaryReader(fs);

                    
                    EventFileBlockHeader header;
                    LoggingEntry lg;
                    byte[] ch;

                    //  Read Block Header
                    try
                    {
                        byte[] buff = reader.ReadBytes(EventFileBlockHeader.BUFFERLENGTH);
                        header = (EventFileBlockHeader) ObjectBinarySerialization.DeserializeByteArray(buff);
                    }
                    catch (Exception e)
                    {
                        throw new FileFormatException("An error occured while reading the header.", fileName, e);
                    }

                    //  Read the Entries
                    try
                    {
                        // While Block_Counter is below MaxNoOfBlocks the ring has not wrapped, so
                        // that many blocks are read in sequence right after the header.
                        if (header.Block_Counter < header.MaxNoOfBlocks)
                        {
                            for (int i=0; i < header.Block_Counter; i++)
                            {
                                ch = reader.ReadBytes(header.Block_BufferLength);
                                lg = (LoggingEntry) ObjectBinarySerialization.DeserializeByteArray(ch);
                                this.entriesList.Add(lg);
                            }
                        }
                        else
                        {
                            // Once wrapped, MaxNoOfBlocks blocks are read starting at
                            // CurrentBlockPosition, jumping to the body start whenever the next
                            // position reaches GetMaxSize. With body start B, block length L and
                            // max size B+3L, a start at B+2L reads B+2L, then B, then B+L.
                            long   actualPos = header.CurrentBlockPosition;

                            for (int i=0; i < header.MaxNoOfBlocks; i++)
                            {
                                fs.Position = actualPos;
                                ch = reader.ReadBytes(header.Block_BufferLength);
                                lg = (LoggingEntry) ObjectBinarySerialization.DeserializeByteArray(ch);
                                this.entriesList.Add(lg);
                                long next = actualPos + header.Block_BufferLength;
                                if (next >= header.GetMaxSize())
                                    actualPos = header.GetBodyBeginPosition();
                                else
                                    actualPos = next;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new FileFormatException("An error occured while reading the event log entries.", e);
                    }

                }
                finally
                {
                    //  close binary reader
                    if (reader != null)
                        reader.Close();
                }
            }
            catch 
            { 
                // Any failure, including the FileFormatExceptions thrown above, discards entries
                // already read and leaves a fresh empty list.
                this.entriesList = new EntriesList();
            }
        }


        /// <summary>
        /// Truncate cuts the file to zero length, which Refresh later treats as empty.
        /// FileShare.None makes this throw if the file is open elsewhere, and nothing here catches
        /// that. The list is cleared only after truncation succeeds.
        /// </summary>
        public void Clear()
        {
            //  file exists ?
            if (!File.Exists(fileName))
                return;

            using (new FileStream(this.fileName, FileMode.Truncate, FileAccess.ReadWrite, FileShare.None))
            {
                this.entriesList.Clear();
            }
        }

        /// <summary>
        /// Opens the file exclusively. If the header allows the new count directly, only the size
        /// changes. Otherwise it reads every entry in ring order and keeps at most value of the
        /// last ones read. It then lays them out again under a new header with the same block
        /// length. In every changing path the header is rewritten at offset 0.
        /// </summary>
        public void ChangeMaxNoOfEntries(int value)
        {
            try
            {
                entriesList.Clear();

                //  control if file exists
                if (!File.Exists(fileName))
                    return;

                //  open binary stream
                FileStream fs;
                BinaryReader reader = null;
                BinaryWriter writer = null;
                try
                {
                    //  Open Filestream
                    fs = new FileStream(this.fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);

                    if (fs.Length < EventFileBlockHeader.BUFFERLENGTH)
                    {
                        fs.Close();
                        return;
                    }

                    reader = new BinaryReader(fs);

                    EventFileBlockHeader header;
                    byte[] buff;

                    //  Read Block Header
                    try
                    {
                        byte[] buff2 = reader.ReadBytes(EventFileBlockHeader.BUFFERLENGTH);
                        header = (EventFileBlockHeader) ObjectBinarySerialization.DeserializeByteArray(buff2);
                    }
                    catch (Exception e)
                    {
                        throw new FileFormatException("An error occured while reading the header.", fileName, e);
                    }



                    // An unchanged count leaves the file untouched.
                    if (value != header.MaxNoOfBlocks)
                    {
                        writer = new BinaryWriter(fs);

                        if (header.CanSetMaxNoOfBlocks(value))
                        {
                            header.SetMaxNoOfBlocksFast(value);
                            // SetLength shrinks or extends the file to the header's new maximum
                            // size.
                            fs.SetLength(header.GetMaxSize());
                        }
                        else
                        {
                            LoggingEntry lg;
                            try
                            {
                                bool   wrapped = header.Block_Counter >= header.MaxNoOfBlocks;
                                // Reading order matches Refresh: from CurrentBlockPosition with
                                // wrap-around when full, otherwise Block_Counter blocks from the
                                // body start.
                                long   actualPos = wrapped ? header.CurrentBlockPosition : header.GetBodyBeginPosition();
                                long   blocks = wrapped ? header.MaxNoOfBlocks : header.Block_Counter;

                                for (int i=0; i < blocks; i++)
                                {
                                    fs.Position = actualPos;
                                    buff = reader.ReadBytes(header.Block_BufferLength);
                                    lg = (LoggingEntry) ObjectBinarySerialization.DeserializeByteArray(buff);
                                    this.entriesList.Add(lg);
                                    long next = actualPos + header.Block_BufferLength;
                                    if (next >= header.GetMaxSize())
                                        actualPos = header.GetBodyBeginPosition();
                                    else
                                        actualPos = next;
                                }
                            }
                            catch (Exception e)
                            {
                                throw new FileFormatException("An error occured while reading the event log entries..", e);
                            }
                            finally
                            {
                                buff = null;
                            }

                            // Drops the first entries read; with 10 entries and value 4,
                            // RemoveRange(0, 6) keeps the last four.
                            if (this.entriesList.Count > value)
                                this.entriesList.RemoveRange(0, this.entriesList.Count - value);

                            EventFileBlockHeader newHeader = new EventFileBlockHeader(header.Block_BufferLength, value);

                            // Shrinks to zero first so none of the old layout is kept before the
                            // file is sized for the new header.
                            fs.SetLength(0);
                            fs.SetLength(newHeader.GetMaxSize());
                            header = newHeader;

                            try 
                            {
                                // Each entry goes to the new header's CurrentBlockPosition, and
                                // Increment advances it. A write failure is swallowed, the
                                // remaining entries are not written, and the header below is still
                                // written.
                                while (entriesList.Count > 0)
                                {
                                    fs.Position = header.CurrentBlockPosition;
                                    ObjectBinarySerialization.SerializeToByteArray(entriesList[0], out buff, header.Block_BufferLength);
                                    writer.Write(buff);

                                    entriesList.RemoveAt(0);
                                    header.Increment();
                                }
                            }
                            catch 
                            {
                            }
                            finally
                            {
                                buff = null;
                            }

                        }

                        // Written last so the header on disk describes the body just written.
                        fs.Position = 0;
                        ObjectBinarySerialization.SerializeToByteArray(header, out buff);
                        writer.Write(buff);
                    }

                }
                finally
                {
                    //  close binary reader and writer
                    if (reader != null)
                        reader.Close();

                    if (writer != null)
                        writer.Close();
                }
            }
            catch 
            { 
                // Any failure, including a FileFormatException, leaves a fresh empty list; the
                // file may already have been changed by then.
                this.entriesList = new EntriesList();
            }
        }


        #endregion
     }
    #endregion
}
