/*
 * Edits a list of assembly file paths in a modal dialog. EditCustomReferences copies the context's
 * references into the list box, where Add appends .dll files picked from a file dialog and Remove
 * deletes the selected row. Only OK writes the list back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANSANIA.Transformation.UI.Data;

namespace LANSANIA.Transformation.UI
{
	/// <summary>
	/// Edits the assemblies the transformation is compiled against besides the standard ones
	/// (the designer's File / Custom References command).
	/// </summary>
	internal class CustomReferencesForm : Form
	{
		private ListBox referencesList = new ListBox();
		private Button addButton = new Button();
		private Button removeButton = new Button();
		private Button okButton = new Button();
		private Button cancelButton = new Button();
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomReferencesForm));

		public CustomReferencesForm()
		{
			Text = resources.GetString("$this.Text");
			ClientSize = new Size(460, 260);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("LANSANIA.Transformation.UI.Resources.Icons.Transformation.ico"));

			referencesList.SetBounds(8, 8, 352, 244);
			referencesList.HorizontalScrollbar = true;
			// Remove can be used only while a row is selected, so RemoveAt is never handed -1 from
			// a click.
			referencesList.SelectedIndexChanged += delegate { removeButton.Enabled = referencesList.SelectedIndex >= 0; };
			addButton.SetBounds(368, 8, 84, 24);
			addButton.Text = resources.GetString("addButton.Text");
			addButton.Click += new EventHandler(addButton_Click);
			removeButton.SetBounds(368, 38, 84, 24);
			removeButton.Text = resources.GetString("removeButton.Text");
			removeButton.Enabled = false;
			removeButton.Click += delegate { referencesList.Items.RemoveAt(referencesList.SelectedIndex); };
			okButton.SetBounds(368, 198, 84, 24);
			okButton.Text = resources.GetString("okButton.Text");
			okButton.DialogResult = DialogResult.OK;
			cancelButton.SetBounds(368, 228, 84, 24);
			cancelButton.Text = resources.GetString("cancelButton.Text");
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { referencesList, addButton, removeButton, okButton, cancelButton });
		}

		/// <summary>
		/// Shows the references of the context; OK writes the edited list back into it.
		/// </summary>
		public static void EditCustomReferences(DesignerControlContext context)
		{
			// The using block disposes the form after the dialog closes, whichever button closed
			// it.
			using (CustomReferencesForm form = new CustomReferencesForm())
			{
				foreach (string reference in context.CustomReferences)
				{
					form.referencesList.Items.Add(reference);
				}
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Cancel leaves the context untouched; OK replaces its whole list, in the
					// order shown.
					context.CustomReferences.Clear();
					foreach (string reference in form.referencesList.Items)
					{
						context.CustomReferences.Add(reference);
					}
				}
			}
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				// The filter has the resource text as its description and *.dll as its only
				// pattern.
				dlg.Filter = resources.GetString("openFileDialog.Filter") + "|*.dll";
				dlg.Multiselect = true;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					foreach (string file in dlg.FileNames)
					{
						// Paths are compared as exact strings, so a listed file is not added
						// twice, but the same path differing only in case is.
						if (!referencesList.Items.Contains(file))
						{
							referencesList.Items.Add(file);
						}
					}
				}
			}
		}
	}
}
