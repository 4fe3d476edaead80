/*
 * Defines what a host supplies to set up an editor: title, icon, current and default code,
 * language, optional menu items and docked controls, plus a hook that checks code and returns
 * compiler errors.
 */
using System.CodeDom.Compiler;
using System.Drawing;

namespace LANSANIA.Controls.CodeEditor.Configuration
{
    public interface ICodeEditorConfiguration
    {
        string Title{ get; }
        string Code { get; set; }
        string DefaultCode { get; }
        MenuItems OptionalItems { get; }
        CodeLanguages CodeLanguage{ get; }
        CompilerErrorCollection ValidateCode(string Code);
        EditorControlItem[] Controls { get; }
        Icon Icon { get; }
    }
}
