/*
 * Shows compiler errors in a four-column details list under a summary label, and reports a
 * double-clicked row to its owner through ErrorSelected with the CompilerError stored on that row.
 */
using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace LANSANIA.Controls.CodeEditor.Controls
{
    /// <summary>
    /// Lists the compiler errors of the last validation under a summary line. Double-clicking an
    /// error raises ErrorSelected with that error.
    /// </summary>
    internal class CompilerOutput : UserControl
    {
        private readonly Label summary = new Label();
        private readonly ListView list = new ListView();

        public event CompilerOutputEventHandler ErrorSelected;

        /// <summary>
        /// The four strings are the column headers, supplied by the caller; EditorForm passes
        /// resource texts.
        /// </summary>
        public CompilerOutput(string line, string column, string number, string text)
        {
            summary.Dock = DockStyle.Top;
            summary.Height = 18;
            summary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.Columns.Add(line, 50);
            list.Columns.Add(column, 60);
            list.Columns.Add(number, 70);
            list.Columns.Add(text, 600);
            list.DoubleClick += delegate
            {
                // The row's Tag holds the CompilerError put there by Fill; a double-click with
                // nothing selected or no subscriber does nothing.
                if (list.SelectedItems.Count > 0 && ErrorSelected != null)
                    ErrorSelected(this, (CompilerError)list.SelectedItems[0].Tag);
            };
            // The list is added before the summary so that docking lays out the Top label first
            // and the Fill list takes only the space left below it.
            Controls.Add(list);
            Controls.Add(summary);
        }

        public ListView List { get { return list; } }

        public void Fill(CompilerErrorCollection errors, string summaryText)
        {
            list.Items.Clear();
            foreach (CompilerError error in errors)
            {
                ListViewItem item = new ListViewItem(new string[] { error.Line.ToString(), error.Column.ToString(), error.ErrorNumber, error.ErrorText });
                item.Tag = error;
                list.Items.Add(item);
            }
            summary.Text = summaryText;
        }
    }
}
