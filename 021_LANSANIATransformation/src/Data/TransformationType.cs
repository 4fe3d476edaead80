using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>TransformationType</summary>
    public enum TransformationType : int
    {
        /// <summary>
        /// Stored as an int; keep existing values fixed.
        /// </summary>
        CodeBlock = 0,

        Correlation = 1,

        Functoid = 2
    }
}
