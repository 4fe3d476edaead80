/*
 * Configuration document for one sync log, holding the name of a sync log store; the name starts
 * as null and is interned when set.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models;

[Serializable]
public class SyncLogInfo : DocumentBase
{
    private string syncLogStoreName;

    public SyncLogInfo()
    {
        syncLogStoreName = null;
    }

    public string SyncLogStoreName
    {
        get => syncLogStoreName;
        set => syncLogStoreName = Intern(value);
    }

    public new SyncLogInfo Clone() => (SyncLogInfo)base.Clone();
}
