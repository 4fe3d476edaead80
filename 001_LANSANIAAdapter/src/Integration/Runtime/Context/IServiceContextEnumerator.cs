using System.Collections;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// An interface for the enumerator supporting the collection of <see cref="IServiceContext"/>.
    /// </summary>
    public interface IServiceContextEnumerator : IEnumerator
    {
        /// <summary>
        /// Provides access to the current elemeent in the enumerator.
        /// </summary>
        IServiceContext Current { get; }
    }
}
