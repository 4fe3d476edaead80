/*
 * Context for a sync log store document; it reaches its collaboration's context by walking two
 * levels up the document tree.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class SyncLogStoreContext : ContextBase, ISyncLogStoreContext
	{
		private SyncLogStoreInfo syncLogStoreInfo;
		public SyncLogStoreContext(SyncLogStoreInfo syncLogStoreInfo)
			: base(syncLogStoreInfo)
		{
			this.syncLogStoreInfo = syncLogStoreInfo;
		}


		#region ISyncLogStoreContext Members

		public ICollaborationContext CollaborationContext
		{
			// The grandparent of the store document is cast to CollaborationInfo, and that
			// document's Context is returned as ICollaborationContext.
			get { return ((syncLogStoreInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext); }
		}
		#endregion
	}
}
