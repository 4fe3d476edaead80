/*
 * Adapts a JournalInfos document collection to the IJournals runtime interface. Explicit
 * implementations forward to CollectionBase and narrow entries to JournalBase with as-casts, which
 * yield null for entries of another type. Both typed and plain IEnumerable enumeration create a
 * JournalEnumerator over the same collection.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Collections;

public class Journals : CollectionBase, IJournals, IEnumerable
{
    public class JournalEnumerator : CollectionBaseEnumerator, IJournalEnumerator, IEnumerator
    {
        public JournalEnumerator(Journals journals, DocumentCollectionBase documentCollectionBase)
            : base(journals, documentCollectionBase)
        {
        }

        JournalBase IJournalEnumerator.Current => Current as JournalBase;

        void IEnumerator.Reset() => Reset();

        /// <summary>
        /// Routes through IJournalEnumerator.Current, so both views of Current share one cast.
        /// </summary>
        object IEnumerator.Current => ((IJournalEnumerator)this).Current;

        bool IEnumerator.MoveNext() => MoveNext();
    }

    private JournalInfos journalInfos;

    public Journals(JournalInfos journalInfos)
        : base(journalInfos)
    {
        this.journalInfos = journalInfos;
    }

    bool IJournals.Contains(string name) => Contains(name);

    int IJournals.Count => Count;

    JournalBase IJournals.this[int index] => this[index] as JournalBase;

    JournalBase IJournals.this[string name] => this[name] as JournalBase;

    IJournalEnumerator IJournals.GetEnumerator() => new JournalEnumerator(this, journalInfos);

    /// <summary>
    /// A non-generic foreach lands here and gets the same JournalEnumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => ((IJournals)this).GetEnumerator();
}
