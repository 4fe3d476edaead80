/*
 * Exposes a SyncLogInfo through ISyncLogContext: the store name is read straight from the
 * document, and CollaborationContext reaches the collaboration two parents up.
 */
namespace LANSANIA.Server.Definition.Models.Contexts
{
    using LANSANIA.Adapter.Integration.Runtime.Context;

    public class SyncLogContext : ContextBase, ISyncLogContext
    {
        private SyncLogInfo syncLogInfo;

        public SyncLogContext(SyncLogInfo syncLogInfo)
            : base(syncLogInfo)
        {
            this.syncLogInfo = syncLogInfo;
        }

        #region ISyncLog

        public string SyncLogStoreName
        {
            get
            {
                return this.syncLogInfo.SyncLogStoreName;
            }
        }

        public ICollaborationContext CollaborationContext
        {
            get
            {
                // Same two-level parent walk as ScheduleContext; a missing grandparent, or one
                // that is not a CollaborationInfo, throws NullReferenceException.
                return ((syncLogInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext);
            }
        }

        #endregion
    }
}
