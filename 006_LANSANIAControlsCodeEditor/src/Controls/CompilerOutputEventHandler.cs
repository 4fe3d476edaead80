/*
 * Declares the callback signature that reports one compiler error to listeners.
 */
using System.CodeDom.Compiler;

namespace LANSANIA.Controls.CodeEditor.Controls
{
    internal delegate void CompilerOutputEventHandler(object sender, CompilerError error);
}
