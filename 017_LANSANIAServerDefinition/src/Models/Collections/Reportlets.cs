/*
 * Adapts a ReportletInfos collection to the adapter runtime's IReportlets interface. Its explicit
 * interface members forward to the inherited CollectionBase members and cast each result to
 * ReportletBase. The nested ReportletEnumerator serves both IReportletEnumerator and plain
 * IEnumerator. Both enumeration paths build it over this wrapper and the same ReportletInfos.
 */
using System;

namespace LANSANIA.Server.Definition.Models.Collections
{
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Adapter.Integration.Runtime.Collections;

    public class Reportlets : CollectionBase, IReportlets, System.Collections.IEnumerable
    {
        // Keep a direct reference to the ReportletInfo collection to avoid casting
        // for every request.
        ReportletInfos reportletInfos;

        public Reportlets(ReportletInfos reportletInfos) : base(reportletInfos)
        {
            this.reportletInfos = reportletInfos;
        }

        #region IReportlets Members

        bool IReportlets.Contains(string name)
        {
            return Contains(name);
        }

        #endregion

        #region IReportlets Members

        int IReportlets.Count
        {
            get
            {
                return Count;
            }
        }

        #endregion

        #region IReportlets Members

        ReportletBase IReportlets.this[int index]
        {
            get
            {
                // The as-cast gives null, not an exception, when the item at that index is not a
                // ReportletBase.
                return this[index] as ReportletBase;
            }
        }

        #endregion

        #region IReportlets Members

        ReportletBase IReportlets.this[string name]
        {
            get
            {
                return this[name] as ReportletBase;
            }
        }

        #endregion


        #region IReportlets Members

        IReportletEnumerator IReportlets.GetEnumerator()
        {
            // Binds the enumerator to this wrapper and its typed info collection.
            return new ReportletEnumerator(this, reportletInfos);
        }

        #endregion

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration goes through the typed interface, so it yields the same
            // sequence.
            return ((IReportlets)this).GetEnumerator();
        }

        public class ReportletEnumerator : CollectionBaseEnumerator, IReportletEnumerator, System.Collections.IEnumerator
        {
            public ReportletEnumerator(Reportlets reportlets, DocumentCollectionBase documentCollectionBase) :
              base(reportlets, documentCollectionBase)
            {
            }
            #region IReportletEnumerator Members

            ReportletBase IReportletEnumerator.Current
            {
                get
                {
                    return this.Current as ReportletBase;
                }
            }
            #endregion

            void System.Collections.IEnumerator.Reset()
            {
                Reset();
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    // Returns the ReportletBase view; items of any other type appear as null.
                    return ((IReportletEnumerator)this).Current;
                }
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                return MoveNext();
            }
        }
    }
}
