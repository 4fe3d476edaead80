/*
 * Names the editor's code languages; CS is an alias of CSharp.
 */
namespace LANSANIA.Controls.CodeEditor
{
    public enum CodeLanguages
    {
        CSharp = 1,
        VisualBasic,
        CS = CSharp
    }
}
