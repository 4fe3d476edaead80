using System;
using System.Collections.Generic;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// A collection of sync log context objects.
    /// </summary>
    public interface ISyncLogContexts : IContexts, System.Collections.IEnumerable
    {
        #region Indexing
        /// <summary>
        /// Gets a context at the specified index.
        /// </summary>
        /// <param name="index">The index</param>
        /// <returns>Requested context.</returns>
        ISyncLogContext this[int index] { get; }

        /// <summary>
        /// Gets a context with the specified name.
        /// </summary>
        /// <param name="name">The unique name of the field context.</param>
        /// <returns>Requested context.</returns>
        ISyncLogContext this[string name] { get; }

        /// <summary>
        /// Checks if the specified context exists.
        /// </summary>
        /// <param name="name">The unique name of the field context.</param>
        /// <returns>True if the context exists, otherwise false.</returns>
        bool Contains(String name);

        /// <summary>
        /// Returns the sync log contexts in the collection.
        /// </summary>
        int Count { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Gets the enumerator for the sync log contexts.
        /// </summary>
        /// <returns>Context enumerator.</returns>
        ISyncLogContextEnumerator GetEnumerator();
        #endregion
    }
}
