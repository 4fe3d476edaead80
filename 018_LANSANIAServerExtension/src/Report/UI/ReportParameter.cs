using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.Server.Extension.Report.Resources;

namespace LANSANIA.Server.Extension.Report.UI
{
	/// <summary>
	/// Dialog that adds a report parameter to the configuration, or edits the one at the given index
	/// (name and type). Names must be non-empty and unique.
	/// </summary>
	public class ReportParameter : System.Windows.Forms.Form
	{
		private ReportConfig config;
		private ReportConfig.Parameter parameter;
		private int index;
		private TextBox txtName;
		private ComboBox cmbType;

		public ReportParameter(ref ReportConfig config) : this(ref config, null, -1)
		{
		}

		public ReportParameter(ref ReportConfig config, ReportConfig.Parameter parameter, int index)
		{
			this.config = config;
			this.parameter = parameter;
			this.index = index;

			Text = Res.GetString(parameter == null ? "ReportParameter.AddCaption" : "ReportParameter.EditCaption");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(320, 120);

			Label lblName = new Label();
			lblName.Text = Res.GetString("ReportParameter.Name");
			lblName.Location = new Point(8, 14);
			lblName.Size = new Size(80, 20);
			txtName = new TextBox();
			txtName.Location = new Point(92, 12);
			txtName.Size = new Size(220, 20);
			Label lblType = new Label();
			lblType.Text = Res.GetString("ReportParameter.Type");
			lblType.Location = new Point(8, 46);
			lblType.Size = new Size(80, 20);
			cmbType = new ComboBox();
			cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbType.Location = new Point(92, 44);
			cmbType.Size = new Size(220, 21);
			cmbType.Items.AddRange(Enum.GetNames(typeof(ReportConfig.ReportAisParameterType)));
			Button btnOk = new Button();
			btnOk.Text = Res.GetString("ReportParameter.OK");
			btnOk.Location = new Point(152, 86);
			btnOk.Size = new Size(75, 24);
			btnOk.Click += new EventHandler(OnOkClicked);
			Button btnCancel = new Button();
			btnCancel.Text = Res.GetString("ReportParameter.Cancel");
			btnCancel.Location = new Point(237, 86);
			btnCancel.Size = new Size(75, 24);
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			Controls.AddRange(new Control[] { lblName, txtName, lblType, cmbType, btnOk, btnCancel });

			if (parameter != null)
			{
				txtName.Text = parameter.Name;
				cmbType.SelectedItem = parameter.Type;
			}
			else
			{
				cmbType.SelectedItem = ReportConfig.ReportAisParameterType.String.ToString();
			}
		}

		/// <summary>The name as entered; exposed so the dialog can be driven from code.</summary>
		public string ParameterName
		{
			get { return txtName.Text; }
			set { txtName.Text = value; }
		}

		/// <summary>The type name as selected.</summary>
		public string ParameterType
		{
			get { return (string)cmbType.SelectedItem; }
			set { cmbType.SelectedItem = value; }
		}

		/// <summary>
		/// Stores the parameter and closes with OK; an empty or already used name shows a message and keeps the dialog open.
		/// </summary>
		public void OnOkClicked(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			if (name.Length == 0 || ((parameter == null || parameter.Name != name) && config.ParameterExists(name)))
			{
				MessageBox.Show(this, Res.GetString("ReportParameter.InvalidName"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (parameter == null)
			{
				config.AddParameter(name, ParameterType);
			}
			else
			{
				config.EditParameter(index, name, parameter.Name, ParameterType);
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
