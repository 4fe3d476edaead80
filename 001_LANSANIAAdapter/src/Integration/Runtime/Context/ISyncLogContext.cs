namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// This context provides access to sync log definitions.
    /// </summary>
    /// <seealso cref="IEntityContext"/>
    public interface ISyncLogContext : IContext
    {
        #region Properties
        /// <summary>
        /// The parent collaboration context.
        /// </summary>
        ICollaborationContext CollaborationContext { get; }
        #endregion
    }
}
