using LANSANIA.Adapter;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// Provides access to Transformation object and source/target <see cref="IEntityContext"/>.
    /// </summary>
    public interface ITransformationContext : IContext
    {
        #region Properties
        /// <summary>
        /// Returns the  source entity.
        /// </summary>
        EntityBase SourceEntity { get; }
        /// <summary>
        /// Returns the  source SyncLog.
        /// </summary>
        SyncLogBase SourceSyncLog { get; }

        /// <summary>
        /// Returns the  target entity.
        /// </summary>
        EntityBase TargetEntity { get; }

        /// <summary>
        /// Returns the  target SyncLog.
        /// </summary>
        SyncLogBase TargetSyncLog { get; }
        /// <summary>
        /// The parent collaboration context.
        /// </summary>
        ICollaborationContext CollaborationContext { get; }
        #endregion
    }
}
