/*
 * Typed collection of query documents, named "Queries" through the base constructor, with Add, the
 * indexers and Clone narrowed to QueryInfo types.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models;

[Serializable]
public class QueryInfos : DocumentCollectionBase
{
    public QueryInfos()
        : base("Queries")
    {
    }

    public new void Add(QueryInfo queryInfo)
    {
        base.Add(queryInfo);
    }

    public new QueryInfo this[int index] => (QueryInfo)base[index];

    public new QueryInfo this[string name] => (QueryInfo)FindDocumentWithName(name);

    public new QueryInfos Clone() => (QueryInfos)base.Clone();
}
