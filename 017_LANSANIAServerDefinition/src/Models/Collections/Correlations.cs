/*
 * Adapts a CorrelationInfos document collection to the ICorrelations runtime interface. Every
 * member is implemented explicitly and forwards to its CollectionBase counterpart, and as-casts
 * turn entries into CorrelationBase, so entries of another type come back as null. Enumerating
 * through ICorrelations or through plain IEnumerable produces a CorrelationEnumerator over the
 * same collection.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Collections;

public class Correlations : CollectionBase, ICorrelations, IEnumerable
{
    public class CorrelationEnumerator : CollectionBaseEnumerator, ICorrelationEnumerator, IEnumerator
    {
        public CorrelationEnumerator(Correlations correlations, DocumentCollectionBase documentCollectionBase)
            : base(correlations, documentCollectionBase)
        {
        }

        /// <summary>
        /// Inside the enumerator, Current names the base member because explicitly implemented
        /// members cannot be reached by simple name, so this does not recurse; IEnumerator.Current
        /// below chains through it.
        /// </summary>
        CorrelationBase ICorrelationEnumerator.Current => Current as CorrelationBase;

        void IEnumerator.Reset() => Reset();

        object IEnumerator.Current => ((ICorrelationEnumerator)this).Current;

        bool IEnumerator.MoveNext() => MoveNext();
    }

    private CorrelationInfos correlationInfos;

    public Correlations(CorrelationInfos correlationInfos)
        : base(correlationInfos)
    {
        this.correlationInfos = correlationInfos;
    }

    bool ICorrelations.Contains(string name) => Contains(name);

    int ICorrelations.Count => Count;

    CorrelationBase ICorrelations.this[int index] => this[index] as CorrelationBase;

    CorrelationBase ICorrelations.this[string name] => this[name] as CorrelationBase;

    ICorrelationEnumerator ICorrelations.GetEnumerator() => new CorrelationEnumerator(this, correlationInfos);

    IEnumerator IEnumerable.GetEnumerator() => ((ICorrelations)this).GetEnumerator();
}
