using System.Collections;
using System.Collections.Generic;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// An interface for the enumerator supporting the collection of <see cref="ISyncLogContext"/>.
    /// </summary>
    public interface ISyncLogContextEnumerator : IEnumerator
    {
        /// <summary>
        /// Provides access to the current elemeent in the enumerator.
        /// </summary>
        ISyncLogContext Current { get; }
    }
}
