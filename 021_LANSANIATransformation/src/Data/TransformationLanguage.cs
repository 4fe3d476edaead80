/*
 * Int enum of two languages; CSharp aliases CSHARP, both zero and the default.
 */
using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>TransformationLanguage</summary>
    public enum TransformationLanguage : int
    {
        CSHARP = 0,

        CSharp = CSHARP,

        VB = 1
    }
}
