using System.Collections;
using System.Collections.Generic;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// An interface for the enumerator supporting the collection of <see cref="ITransformationContext"/>.
    /// </summary>
    public interface ITransformationContextEnumerator : IEnumerator
    {
        /// <summary>
        /// Provides access to the current element in the enumerator.
        /// </summary>
        ITransformationContext Current { get; }
    }
}
