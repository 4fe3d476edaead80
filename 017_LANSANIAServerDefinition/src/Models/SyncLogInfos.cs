/*
 * Typed collection of SyncLogInfo documents, found by position or by name; the element type is
 * resolved to SyncLogInfo through the "Infos" to "Info" naming rule.
 */
using System;

using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Contexts;
using LANSANIA.Server.Definition.Models.Collections;

namespace LANSANIA.Server.Definition.Models
{
    [Serializable]
    public class SyncLogInfos : DocumentCollectionBase
    {
        #region Functions

        public void Add(SyncLogInfo syncLogInfo)
        {
            base.Add(syncLogInfo);
        }

        new public SyncLogInfo this[int index]
        {
            // The cast throws if the element at that index is not a SyncLogInfo.
            get { return (SyncLogInfo)base[index]; }
        }

        public SyncLogInfo this[string name]
        {
            // Returns null when no element has this name.
            get { return (SyncLogInfo)FindDocumentWithName(name); }
        }

        new public SyncLogInfos Clone()
        {
            return (SyncLogInfos)base.Clone();
        }

        #endregion
    }
}
