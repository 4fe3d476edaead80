using System.Collections;
using System.Collections.Generic;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// An interface for the enumerator supporting the collection of <see cref="ISyncLogStoreContext"/>.
    /// </summary>
    public interface ISyncLogStoreContextEnumerator : IEnumerator
    {
        /// <summary>
        /// Provides access to the current elemeent in the enumerator.
        /// </summary>
        ISyncLogStoreContext Current { get; }
    }
}
