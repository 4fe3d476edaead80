using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// The designer's output panel: the errors of the last build of the transformation, one row
	/// each, with a summary line above.
	/// </summary>
	internal class CompilerOutput : UserControl
	{
		private Label summary = new Label();
		private ListView list = new ListView();
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CompilerOutput));

		public CompilerOutput()
		{
			summary.Dock = DockStyle.Top;
			summary.Height = 18;
			summary.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.Columns.Add(resources.GetString("columnLine.Text"), 50);
			list.Columns.Add(resources.GetString("columnColumn.Text"), 60);
			list.Columns.Add(resources.GetString("columnNumber.Text"), 70);
			list.Columns.Add(resources.GetString("columnText.Text"), 700);
			Controls.Add(list);
			Controls.Add(summary);
		}

		public ListView List
		{
			get { return list; }
		}

		/// <summary>
		/// Replaces the list with the given errors; warnings are listed only when asked for.
		/// </summary>
		public void FillListBox(CompilerErrorCollection errors, bool showWarnings)
		{
			int errorCount = 0;
			list.BeginUpdate();
			list.Items.Clear();
			foreach (CompilerError error in errors)
			{
				if (error.IsWarning && !showWarnings)
				{
					continue;
				}
				if (!error.IsWarning)
				{
					errorCount++;
				}
				ListViewItem item = new ListViewItem(new string[] { error.Line.ToString(), error.Column.ToString(), error.ErrorNumber, error.ErrorText });
				item.Tag = error;
				list.Items.Add(item);
			}
			list.EndUpdate();
			summary.Text = errorCount == 0 ? resources.GetString("summarySucceeded") : string.Format(resources.GetString("summaryFailed"), errorCount);
		}
	}
}
