
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// Provides access to Service definition and persistent service component.
    /// </summary>
    public interface IServiceContext : IMethodComponentContext
    {
        #region Properties
        /// <summary>
        /// Returns the persistent service context.
        /// </summary>
        IPersistentComponentContext PersistentComponentContext { get; }
        #endregion
    }
}
