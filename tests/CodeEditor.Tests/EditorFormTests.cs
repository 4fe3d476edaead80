/*
 * Drives the code editor dialog through its buttons, using a stub configuration, and checks what
 * the dialog shows and writes back. Config supplies the starting code and the default code,
 * records each text passed to ValidateCode, and returns one compiler error when the text contains
 * "bad". The tests find the form's controls by name. One test expects Validate to list the error's
 * line, column, number and text, and OK to copy the box's text into Code. The other expects an
 * empty Code to start from DefaultCode and Cancel to leave Code null.
 */
using System.CodeDom.Compiler;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANSANIA.Controls.CodeEditor;
using LANSANIA.Controls.CodeEditor.Configuration;
using LANSANIA.Controls.CodeEditor.Controls;
using Xunit;

public class EditorFormTests
{
    class Config : ICodeEditorConfiguration
    {
        /// <summary>
        /// Holds the last text ValidateCode received, so a test can check that the editor passed
        /// the box's current text rather than the starting Code.
        /// </summary>
        public string Validated;
        public string Title => "Editor";
        public string Code { get; set; }
        public string DefaultCode => "return s;";
        public MenuItems OptionalItems => MenuItems.WrapAndIndent | MenuItems.XmlEscape;
        public CodeLanguages CodeLanguage => CodeLanguages.CS;
        public EditorControlItem[] Controls => new[] { new EditorControlItem("Tools") { Control = new ListBox() } };
        public Icon Icon => null;

        // The caller's validation: an error for every "bad" in the text.
        public CompilerErrorCollection ValidateCode(string code)
        {
            Validated = code;
            var errors = new CompilerErrorCollection();
            if (code.Contains("bad"))
                errors.Add(new CompilerError("", 1, code.IndexOf("bad") + 1, "CS0103", "bad is unknown"));
            return errors;
        }
    }

    /// <summary>
    /// Searches the whole control tree by name and casts the first match; throws
    /// IndexOutOfRangeException when no control has that name and InvalidCastException when the
    /// match has another type.
    /// </summary>
    static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

    [Fact]
    public void ValidatesTheEditedCodeAndWritesItBackOnOk()
    {
        var config = new Config { Code = "return bad;" };
        using (var form = new EditorForm(config))
        {
            form.Show();
            var box = Find<RichTextBox>(form, "codeBox");
            // The error list must be the only ListView directly inside the "output" control;
            // Single throws if there is none or more than one.
            var errors = Find<Control>(form, "output").Controls.OfType<ListView>().Single();
            Assert.Equal("return bad;", box.Text);

            Find<Button>(form, "validateButton").PerformClick();
            Assert.Equal("return bad;", config.Validated);
            Assert.Equal(new[] { "1", "8", "CS0103", "bad is unknown" }, errors.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

            box.Text = "return s;";
            Find<Button>(form, "validateButton").PerformClick();
            // Validating clean text must clear the earlier error instead of appending to it.
            Assert.Empty(errors.Items);

            Find<Button>(form, "okButton").PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("return s;", config.Code);
        }
    }

    [Fact]
    public void StartsFromTheDefaultCodeAndCancelKeepsCode()
    {
        var config = new Config();
        using (var form = new EditorForm(config))
        {
            form.Show();
            Assert.Equal("return s;", Find<RichTextBox>(form, "codeBox").Text);
            Find<Button>(form, "cancelButton").PerformClick();
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
            Assert.Null(config.Code);
        }
    }
}
