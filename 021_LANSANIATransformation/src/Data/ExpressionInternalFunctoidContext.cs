/*
 * Declares an int enum with a single functoid context, whose member is zero and so the default.
 */
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>ExpressionInternalFunctoidContext</summary>
    public enum ExpressionInternalFunctoidContext : int
    {
        AISExpressionEditorInternal = 0
    }
}
