using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models;

/// <summary>
/// Collection of SyncLogStoreInfo documents; it passes no collection name to the base.
/// </summary>
[Serializable]
public class SyncLogStoreInfos : DocumentCollectionBase
{
    public new void Add(SyncLogStoreInfo syncLogStoreInfo)
    {
        base.Add(syncLogStoreInfo);
    }

    public new SyncLogStoreInfo this[int index] => (SyncLogStoreInfo)base[index];

    public new SyncLogStoreInfo this[string name] => (SyncLogStoreInfo)FindDocumentWithName(name);

    public new SyncLogStoreInfos Clone() => (SyncLogStoreInfos)base.Clone();
}
