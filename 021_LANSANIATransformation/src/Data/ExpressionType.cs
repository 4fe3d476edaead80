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

        /// <summary>
        /// The designer's names for a transformation expression.
        /// </summary>
        Default = Transformation,

        Normal = Transformation,

        Csharp = Transformation,

        FilterCriteria = 1,

        Filter = FilterCriteria
    }
}
