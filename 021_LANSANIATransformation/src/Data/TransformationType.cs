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

        /// <summary>
        /// A plain field map (the designer's Default/XSLT, no type given): run by its code block
        /// or a generic transformation, like a code block.
        /// </summary>
        Default = CodeBlock,

        Direct = CodeBlock,

        None = CodeBlock,

        XSLT = CodeBlock,

        Correlation = 1,

        Functoid = 2,

        /// <summary>
        /// The designer's names for a map run through a functoid expression.
        /// </summary>
        Expression = Functoid,

        XSLT_EXPRESSION = Functoid
    }
}
