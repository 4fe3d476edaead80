/*
 * Typed collection of correlation stores whose Add and indexers hide the base members.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models;

[Serializable]
public class CorrelationStoreInfos : DocumentCollectionBase
{
    public new void Add(CorrelationStoreInfo correlationStoreInfo)
    {
        base.Add(correlationStoreInfo);
    }

    public new CorrelationStoreInfo this[int index] => (CorrelationStoreInfo)base[index];

    /// <summary>
    /// Uses a direct cast: a name lookup that returns null passes through as null, but an entry of
    /// another type throws InvalidCastException.
    /// </summary>
    public new CorrelationStoreInfo this[string name] => (CorrelationStoreInfo)FindDocumentWithName(name);

    public new CorrelationStoreInfos Clone() => (CorrelationStoreInfos)base.Clone();
}
