/*
 * Walks the logging entries of an event file by index. The constructor loads the file through
 * EventFileBlockReader.Refresh, and MoveNext and Current then index that reader. Reset rewinds the
 * index but does not refresh the reader.
 */
using System;
using System.Collections;

namespace LANSANIA.Diagnostics.Logging.Reader
{
    public class EventFileEnumerator : IEnumerator
    {
        private string fileName;
        EventFileBlockReader eventFileReader;

        protected int token;

        public EventFileEnumerator(string fileName)
        {
            this.fileName = fileName;
            this.token = -1;
            this.eventFileReader = new EventFileBlockReader(this.fileName);
            this.eventFileReader.Refresh();
        }


        #region IEnumerator Members

        public LoggingEntry Current
        {
            get
            {
                // Valid only after a MoveNext that returned true: -1 means before the first entry,
                // and Count or more means past the last.
                if (this.token == -1 || this.token >= this.Count)
                    throw new InvalidOperationException(@"Cursor is not currently pointing to a logging event instance. It is located either before the first or after the last message in the enumeration.");

                return this.eventFileReader[this.token];
            }
        }


        protected int Count
        {
            get { return this.eventFileReader.Count; }
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        public void Reset()
        {
            this.token = -1;
        }

        public virtual bool MoveNext()
        {
            // Past the end, each further call keeps incrementing, so Current keeps throwing until
            // Reset.
            this.token ++;
            if (this.token >= this.Count)
                return false;

            return true;
        }

        #endregion
   }
}
