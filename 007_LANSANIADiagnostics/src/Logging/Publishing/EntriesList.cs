/*
 * Typed list of logging entries over ArrayList. The indexer casts to LoggingEntry, so a non-entry
 * added through the base methods fails when read.
 */
using System;
using System.Collections;

namespace LANSANIA.Diagnostics.Logging.Publishing
{
    [Serializable]
    class EntriesList : ArrayList
    {
        public void Add(LoggingEntry entry)
        {
            base.Add(entry);
        }

        new public LoggingEntry this [int index]
        {
            get { return ((LoggingEntry)base[index]); }
        }

    }
}
