/*
 * Lets a user view and edit an expression-based correlation's code settings inside a property
 * page. Setting PropertyPage wires the page's initialize and apply events. Initialization copies
 * the config into the controls and only then subscribes the change handlers, so loading values
 * does not enable Apply. The code box is read-only: edits happen in a modal editor, and an
 * accepted edit marks the code as customized. Apply copies the four control values back into the
 * CorrelationConfig.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Controls.CodeEditor;
using LANSANIA.Controls.CodeEditor.Controls;
using LANSANIA.Server.Extension.Correlation.UI.TableBased.Resources;

namespace LANSANIA.Server.Extension.Correlation.UI.ExpressionBased
{
	/// <summary>
	/// Mapping page of an expression-based correlation: whether customized code is used, its language,
	/// and the code itself, edited in the code editor with the functoid toolbox. Apply writes them into
	/// the page's CorrelationConfig.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ExpressionBasedCorrelationPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext
	{
		/// <summary>
		/// page, correlation and config are all set by the PropertyPage setter, which must run
		/// before the form is initialized or a button is clicked.
		/// </summary>
		private PropertyPage page;
		private Correlation correlation;
		private CorrelationConfig config;
		private CheckBox chkCustomizedCode;
		private CheckBox chkTrimWhiteSpace;
		private ComboBox cmbLanguage;
		private TextBox txtCode;
		private Button btnEdit;

		public ExpressionBasedCorrelationPropertyPage()
		{
			Size = new Size(420, 300);
			chkCustomizedCode = new CheckBox();
			chkCustomizedCode.Text = Res.GetString("ExpressionBasedCorrelationPropertyPage.CustomizedCode");
			chkCustomizedCode.Location = new Point(8, 8);
			chkCustomizedCode.Size = new Size(200, 20);
			chkTrimWhiteSpace = new CheckBox();
			chkTrimWhiteSpace.Text = Res.GetString("ExpressionBasedCorrelationPropertyPage.TrimWhiteSpace");
			chkTrimWhiteSpace.Location = new Point(212, 8);
			chkTrimWhiteSpace.Size = new Size(200, 20);
			Label lblLanguage = new Label();
			lblLanguage.Text = Res.GetString("ExpressionBasedCorrelationPropertyPage.Language");
			lblLanguage.Location = new Point(8, 38);
			lblLanguage.Size = new Size(100, 20);
			cmbLanguage = new ComboBox();
			cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbLanguage.Location = new Point(112, 36);
			cmbLanguage.Size = new Size(140, 21);
			// Item order matters: OnInitForm selects by index, 0 for C# and 1 for Visual Basic.
			cmbLanguage.Items.Add(new ComboboxItem("C#", CodeLanguages.CSharp));
			cmbLanguage.Items.Add(new ComboboxItem("Visual Basic", CodeLanguages.VisualBasic));
			txtCode = new TextBox();
			txtCode.Multiline = true;
			// Read-only, so code changes only through the editor dialog, which offers Validate and
			// Reset.
			txtCode.ReadOnly = true;
			txtCode.ScrollBars = ScrollBars.Both;
			txtCode.WordWrap = false;
			txtCode.Font = new Font(FontFamily.GenericMonospace, 8.25F);
			txtCode.Location = new Point(8, 66);
			txtCode.Size = new Size(404, 192);
			txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			btnEdit = new Button();
			btnEdit.Text = Res.GetString("ExpressionBasedCorrelationPropertyPage.EditCode");
			btnEdit.Location = new Point(312, 266);
			btnEdit.Size = new Size(100, 24);
			btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnEdit.Click += new EventHandler(OnEditClicked);
			Controls.AddRange(new Control[] { chkCustomizedCode, chkTrimWhiteSpace, lblLanguage, cmbLanguage, txtCode, btnEdit });
		}

		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				// These explicit casts throw InvalidCastException if the page holds another
				// component or configuration type.
				correlation = (Correlation)page.Component;
				config = (CorrelationConfig)page.Configuration;
				// Each assignment subscribes again, so setting the property twice would run each
				// handler twice per event.
				page.OnInitializeFormEvent += new EventHandler(OnInitForm);
				page.OnApplyEvent += new EventHandler(OnApply);
			}
		}

		private CodeLanguages Language
		{
			// Falls back to C# when nothing is selected, for example before OnInitForm has run.
			get { return cmbLanguage.SelectedItem == null ? CodeLanguages.CSharp : (CodeLanguages)((ComboboxItem)cmbLanguage.SelectedItem).Value; }
		}

		private void OnInitForm(object sender, EventArgs e)
		{
			chkCustomizedCode.Checked = config.IsCustomizedCode;
			chkTrimWhiteSpace.Checked = config.TrimWhiteSpace;
			// Any stored value other than Visual Basic, including unknown ints, shows as C#. Apply
			// then writes C#'s value back.
			cmbLanguage.SelectedIndex = config.CodeLanguage == (int)CodeLanguages.VisualBasic ? 1 : 0;
			txtCode.Text = config.CustomCode;
			// Subscribed after the values are loaded, so that filling the controls does not call
			// ActivateApply.
			chkCustomizedCode.CheckedChanged += new EventHandler(OnChanged);
			chkTrimWhiteSpace.CheckedChanged += new EventHandler(OnChanged);
			cmbLanguage.SelectedIndexChanged += new EventHandler(OnChanged);
		}

		private void OnChanged(object sender, EventArgs e)
		{
			page.ActivateApply();
		}

		private void OnEditClicked(object sender, EventArgs e)
		{
			// The editor starts from the text box in the currently selected language. An empty box
			// makes the configuration substitute the generated template.
			CodeEditorConfiguration editorConfig = new CodeEditorConfiguration(correlation, Language, txtCode.Text, correlation.Name);
			using (EditorForm editor = new EditorForm(editorConfig))
			{
				// Cancel leaves the text box and checkbox untouched. OK copies the editor's final
				// Code and forces customized code on.
				if (editor.ShowDialog(this) == DialogResult.OK)
				{
					txtCode.Text = editorConfig.Code;
					chkCustomizedCode.Checked = true;
					// Called explicitly because the text box has no change handler. The checkbox
					// handler fires only if the box was unchecked before.
					page.ActivateApply();
				}
			}
		}

		private void OnApply(object sender, EventArgs e)
		{
			config.IsCustomizedCode = chkCustomizedCode.Checked;
			config.TrimWhiteSpace = chkTrimWhiteSpace.Checked;
			// Stored as the enum's int value, the same form OnInitForm compares against.
			config.CodeLanguage = (int)Language;
			config.CustomCode = txtCode.Text;
		}
	}
}
