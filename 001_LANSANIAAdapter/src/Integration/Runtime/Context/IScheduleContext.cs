namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// Provides access to Schedule definition object.
    /// </summary>
    public interface IScheduleContext : IContext
    {
        #region Properties
        /// <summary>
        /// The parent collaboration context.
        /// </summary>
        ICollaborationContext CollaborationContext { get; }
        #endregion
    }
}
