namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// Provides access to sync log store.
    /// </summary>
    public interface ISyncLogStoreContext : IContext
    {
        /// <summary>
        /// Returns the parent collaboration context.
        /// </summary>
        ICollaborationContext CollaborationContext { get; }
    }
}
