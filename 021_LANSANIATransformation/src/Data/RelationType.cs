/*
 * Int enum of two relation kinds; Correlation is zero and thus the default.
 */
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>RelationType</summary>
    public enum RelationType : int
    {
        Correlation = 0,

        Association = 1
    }
}
