/*
 * Opens a modal code editor for one mapping component and, once the dialog closes, stores the
 * edited code in the context's code-block state. One overload handles a component's
 * transformation, keyed by component ID alone. The other handles a property's filter criteria,
 * keyed by component ID and property.
 */
using System;
using System.Windows.Forms;

using LANSANIA.Controls.CodeEditor.Configuration;
using LANSANIA.Controls.CodeEditor.Controls;

using LANSANIA.Transformation.UI;
using LANSANIA.Transformation.UI.CodeEditor;
using LANSANIA.Transformation.UI.Data;
using LANSANIA.Transformation.UI.Resources;

namespace LANSANIA.Transformation.UI.CodeEditor
{
	/// <summary>
	/// Summary description for CodeEditor.
	/// </summary>
	internal class CodeEditor
	{
		public static void OpenCodeEditor(string componentID, 
			DesignerControlContext context, string targetName)
		{
			try
			{
				ICodeEditorConfiguration config = new CodeEditorConfig(componentID, context, targetName);
				EditorForm ef = new EditorForm(config);
				ef.ShowDialog();
				// The dialog result is not checked, so config.Code is written back however the
				// form was closed.
				context.CodeBlockState[componentID] = config.Code;
			}
			catch (Exception ex)
			{
				// Any failure, including one from the write-back, is rethrown with a localized
				// message and the original exception as its inner exception.
				throw new Exception(ErrorMessages.GetMessage("Message_ErrorOpeningCodeEditor"), ex);
			}
		}

		public static void OpenCodeEditor(string componentID, string property, 
			DesignerControlContext context, string targetName)
		{
			try
			{
				ICodeEditorConfiguration config = new CodeEditorConfig(componentID, property, context, targetName);
				EditorForm ef = new EditorForm(config);
				ef.ShowDialog();
				context.CodeBlockState[componentID, property] = config.Code;
			}
			catch (Exception ex)
			{
				throw new Exception(ErrorMessages.GetMessage("Message_ErrorOpeningCodeEditor"), ex);
			}
		}
	}
}
