/*
 * Numbers the internal functoids from 0 to 5: five typed Try statements followed by InlineIF.
 */
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>ExpressionInternalFunctoids</summary>
    public enum ExpressionInternalFunctoids : int
    {
        TryStringStatement = 0,

        TryBooleanStatement = 1,

        TryIntegerStatement = 2,

        TryDateTimeStatement = 3,

        TryDoubleStatement = 4,

        InlineIF = 5
    }
}
