/*
 * Adapts an ApplicationInfos collection to the adapter runtime's IApplications interface. Every
 * interface member is implemented explicitly and forwards to the inherited CollectionBase members,
 * casting the results to AdapterBase. The nested ApplicationEnumerator does the same for both
 * IApplicationEnumerator and plain IEnumerator. Typed enumeration and non-generic foreach
 * therefore share one CollectionBaseEnumerator built over this wrapper and its ApplicationInfos.
 */
using System;

namespace LANSANIA.Server.Definition.Models.Collections
{
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Adapter.Integration.Runtime.Collections;

    public class Applications : CollectionBase, IApplications, System.Collections.IEnumerable
    {
        // Keep a direct reference to the ApplicationInfo collection to avoid casting
        // for every request.
        ApplicationInfos applicationInfos;

        public Applications(ApplicationInfos applicationInfos) :
            base(applicationInfos)
        {
            this.applicationInfos = applicationInfos;
        }

        #region IApplications Members

        bool IApplications.Contains(string name)
        {
            return Contains(name);
        }

        #endregion

        #region IApplications Members

        int IApplications.Count
        {
            get
            {
                return Count;
            }
        }

        #endregion

        #region IApplications Members

        AdapterBase IApplications.this[int index]
        {
            get
            {
                // The as-cast returns null, rather than throwing, when the entry at that index is
                // not an AdapterBase.
                return this[index] as AdapterBase;
            }
        }

        #endregion

        #region IApplications Members

        AdapterBase IApplications.this[string name]
        {
            get
            {
                return this[name] as AdapterBase;
            }
        }

        #endregion


        #region IApplications Members

        IApplicationEnumerator IApplications.GetEnumerator()
        {
            // Passes both this wrapper and the typed info collection, so the enumerator walks the
            // same data the indexers read.
            return new ApplicationEnumerator(this, applicationInfos);
        }

        #endregion

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Routes non-generic enumeration through the typed interface, so both paths use an
            // ApplicationEnumerator.
            return ((IApplications)this).GetEnumerator();
        }

        public class ApplicationEnumerator : CollectionBaseEnumerator, IApplicationEnumerator, System.Collections.IEnumerator
        {
            public ApplicationEnumerator(Applications applications, DocumentCollectionBase documentCollectionBase) :
                base(applications, documentCollectionBase)
            {
            }
            #region IApplicationEnumerator Members

            AdapterBase IApplicationEnumerator.Current
            {
                get
                {
                    return this.Current as AdapterBase;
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
                    // Returns the AdapterBase view. Non-generic callers therefore see null for
                    // entries that are not adapters.
                    return ((IApplicationEnumerator)this).Current;
                }
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                return MoveNext();
            }
        }
    }
}
