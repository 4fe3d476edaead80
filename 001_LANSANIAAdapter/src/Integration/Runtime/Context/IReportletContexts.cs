using System;
using System.Collections.Generic;

namespace LANSANIA.Adapter.Integration.Runtime.Context
{
    /// <summary>
    /// A collection of reportlet contexts.
    /// </summary>
    public interface IReportletContexts : IContexts, System.Collections.IEnumerable
    {
        /// <summary>
        /// Gets a contxt at the specified index.
        /// </summary>
        /// <param name="index">The index</param>
        /// <returns>Requested context.</returns>
        IReportletContext this[int index] { get; }

        /// <summary>
        /// Gets a context with the specified name.
        /// </summary>
        /// <param name="name">The unique name of the field context.</param>
        /// <returns>Requested context.</returns>
        IReportletContext this[string name] { get; }

        /// <summary>
        /// Checks if the specified context exists.
        /// </summary>
        /// <param name="name">The unique name of the field context.</param>
        /// <returns>True if the context exists, otherwise false.</returns>
        bool Contains(String name);

        /// <summary>
        /// Returns the contexts in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the enumerator for the contexts.
        /// </summary>
        /// <returns>Context enumerator.</returns>
        IReportletContextEnumerator GetEnumerator();
    }
}
