/*
 * Presents a JournalInfos collection as IJournalContexts for the adapter runtime. The interface
 * indexers read through the inherited ContextCollectionBase indexers and cast each item to
 * IJournalContext. The nested enumerator adapts the base enumeration to both
 * IJournalContextEnumerator and plain IEnumerator. Both enumeration paths create a
 * JournalContextEnumerator over the JournalInfos this collection holds.
 */
namespace LANSANIA.Server.Definition.Models.Contexts
{
    using LANSANIA.Adapter.Integration.Runtime.Context;

    public class JournalContexts : ContextCollectionBase, IJournalContexts, System.Collections.IEnumerable
    {
        // Keep a direct reference to the JournalInfo collection to avoid casting
        // for every request.
        JournalInfos journalInfos;

        public JournalContexts(JournalInfos journalInfos)
            : base(journalInfos)
        {
            this.journalInfos = journalInfos;
        }

        #region IJournalContexts Members

        IJournalContext IJournalContexts.this[int index]
        {
            get
            {
                // The as-cast yields null, instead of throwing, when the item is not a journal
                // context.
                return this[index] as IJournalContext;
            }
        }

        IJournalContext IJournalContexts.this[string name]
        {
            get
            {
                return this[name] as IJournalContext;
            }
        }


        #endregion

        #region IJournalContexts Members

        IJournalContextEnumerator IJournalContexts.GetEnumerator()
        {
            return new JournalContextEnumerator(journalInfos);
        }

        #endregion

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IJournalContexts)this).GetEnumerator();
        }

        public class JournalContextEnumerator : ContextCollectionBaseEnumerator, IJournalContextEnumerator, System.Collections.IEnumerator
        {
            /// <summary>
            /// The constructor is internal, so only code in this assembly, such as GetEnumerator
            /// above, creates these enumerators.
            /// </summary>
            internal JournalContextEnumerator(JournalInfos journalInfos)
                : base(journalInfos)
            {
            }

            #region IJournalContextEnumerator Members

            IJournalContext IJournalContextEnumerator.Current
            {
                get
                {
                    return this.Current as IJournalContext;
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
                    // Returns the typed view, so non-generic callers get null for any item that is
                    // not an IJournalContext.
                    return ((IJournalContextEnumerator)this).Current;
                }
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                return MoveNext();
            }
        }
    }
}
