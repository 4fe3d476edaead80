using System;
using System.Collections.Generic;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// Collection of service contexts.
    /// </summary>
    public interface IServiceContexts : IContexts, System.Collections.IEnumerable
    {
        #region Indeing
        /// <summary>
        /// Gets a context at the specified index.
        /// </summary>
        /// <param name="index">The index</param>
        /// <returns>Requested context.</returns>
        IServiceContext this[int index] { get; }

        /// <summary>
        /// Gets a context with the specified name.
        /// </summary>
        /// <param name="name">The unique name of the field context.</param>
        /// <returns>Requested context.</returns>
        IServiceContext this[string name] { get; }

        /// <summary>
        /// Checks if the specified context exists.
        /// </summary>
        /// <param name="name">The unique name of the field context.</param>
        /// <returns>True if the context exists, otherwise false.</returns>
        bool Contains(String name);

        /// <summary>
        /// Returns the service contexts in the collection.
        /// </summary>
        int Count { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the enumerator for the service contexts.
        /// </summary>
        /// <returns>Context enumerator.</returns>
        IServiceContextEnumerator GetEnumerator();
        #endregion
    }
}
