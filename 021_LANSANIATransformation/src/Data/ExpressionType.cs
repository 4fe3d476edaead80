using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>ExpressionType</summary>
    public enum ExpressionType : int
    {
        /// <summary>
        /// Stored as an int; append new kinds rather than renumbering.
        /// </summary>
        Transformation = 0,

        FilterCriteria = 1
    }
}
