/*
 * Delegate signature for handlers that receive one compiler error.
 */
namespace LANSANIA.Transformation.UI.Controls
{
	using System.CodeDom.Compiler;

	internal delegate void CompilerOutputEventHandler(object sender, CompilerError error);
}
