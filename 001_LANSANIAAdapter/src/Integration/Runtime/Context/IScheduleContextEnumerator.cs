using System.Collections;
using System.Collections.Generic;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// An interface for the enumerator supporting the collection of <see cref="IScheduleContext"/>.
    /// </summary>
    public interface IScheduleContextEnumerator : IEnumerator
    {
        /// <summary>
        /// Provides access to the current elemeent in the enumerator.
        /// </summary>
        IScheduleContext Current { get; }
    }
}
