/*
 * Internal int enum; None is zero, so an unset Flags value reads as None.
 */
using System;

namespace LANSANIA.Transformation.Data
{
    /// <summary>Flags</summary>
    internal enum Flags : int
    {
        None = 0,

        Deleted = 1,

        Updated = 2,

        Added = 3
    }
}
