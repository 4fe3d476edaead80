/*
 * Wraps a QueryInfos document collection so runtime code can read it as IQueries. Each typed
 * member is an explicit interface implementation that forwards to the inherited untyped member and
 * casts the result to QueryBase. The nested enumerator does the same for iteration, and the
 * non-generic GetEnumerator routes through the IQueries one, so both kinds of foreach walk the
 * same sequence.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using System.Collections;

namespace LANSANIA.Server.Definition.Models.Collections;

/// <summary>
/// Typed view over a QueryInfos document collection; the runtime reaches queries through
/// IQueries, while the untyped base members stay available.
/// </summary>
public class Queries : CollectionBase, IQueries, IEnumerable
{
    public class QueryEnumerator : CollectionBaseEnumerator, IQueryEnumerator, IEnumerator
    {
        public QueryEnumerator(Queries queries, DocumentCollectionBase documentCollectionBase)
            : base(queries, documentCollectionBase)
        {
        }

        /// <summary>
        /// The as cast gives null, not an exception, for an item that is not a QueryBase; both
        /// IQueries indexers behave the same way.
        /// </summary>
        QueryBase IQueryEnumerator.Current => Current as QueryBase;

        void IEnumerator.Reset() => Reset();

        object IEnumerator.Current => ((IQueryEnumerator)this).Current;

        bool IEnumerator.MoveNext() => MoveNext();
    }

    private QueryInfos queryInfos;

    public Queries(QueryInfos queryInfos)
        : base(queryInfos)
    {
        this.queryInfos = queryInfos;
    }

    bool IQueries.Contains(string name) => Contains(name);

    int IQueries.Count => Count;

    QueryBase IQueries.this[int index] => this[index] as QueryBase;

    QueryBase IQueries.this[string name] => this[name] as QueryBase;

    /// <summary>
    /// The enumerator receives both this typed wrapper and the queryInfos collection it was built
    /// over.
    /// </summary>
    IQueryEnumerator IQueries.GetEnumerator() => new QueryEnumerator(this, queryInfos);

    IEnumerator IEnumerable.GetEnumerator() => ((IQueries)this).GetEnumerator();
}
