using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Transformation.Data;

namespace LANSANIA.Transformation.UI
{
	/// <summary>
	/// Asks for the name and value of a constant of a mapping. A new constant needs a name not yet
	/// used in the constants document; an existing one keeps its name and only its value is edited.
	/// </summary>
	internal class ConstantValueForm : Form
	{
		private AisDocumentType constants;
		private AisValueType valueType;
		private bool newConstant = true;
		private object value;
		private TextBox nameBox = new TextBox();
		private TextBox valueBox = new TextBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConstantValueForm));

		public ConstantValueForm(IAisNodeType constants, AisValueType valueType, string name)
		{
			this.constants = constants as AisDocumentType;
			this.valueType = valueType;

			Text = string.Format(resources.GetString("$this.Text"), valueType);
			ClientSize = new Size(340, 112);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("LANSANIA.Transformation.UI.Resources.Icons.Transformation.ico"));

			Label nameLabel = new Label();
			nameLabel.SetBounds(8, 12, 70, 20);
			nameLabel.Text = resources.GetString("nameLabel.Text");
			nameBox.SetBounds(80, 8, 252, 20);
			nameBox.Text = name;
			Label valueLabel = new Label();
			valueLabel.SetBounds(8, 44, 70, 20);
			valueLabel.Text = resources.GetString("valueLabel.Text");
			valueBox.SetBounds(80, 40, 252, 20);
			okButton.SetBounds(172, 80, 76, 24);
			okButton.Text = resources.GetString("okButton.Text");
			okButton.Click += new EventHandler(okButton_Click);
			cancelButton.SetBounds(256, 80, 76, 24);
			cancelButton.Text = resources.GetString("cancelButton.Text");
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { nameLabel, nameBox, valueLabel, valueBox, okButton, cancelButton });
		}

		/// <summary>
		/// For an existing constant, whose property type gives its value type as an AisType (the
		/// scalar members share their numbers with AisValueType).
		/// </summary>
		public ConstantValueForm(IAisNodeType constants, AisType valueType, string name)
			: this(constants, (AisValueType)valueType, name)
		{
		}

		/// <summary>
		/// False when an existing constant is edited: its name cannot be changed.
		/// </summary>
		public bool NewConstant
		{
			get { return newConstant; }
			set { newConstant = value; nameBox.ReadOnly = !value; }
		}

		public string ConstantName
		{
			get { return nameBox.Text.Trim(); }
		}

		/// <summary>
		/// The value converted to the constant's type.
		/// </summary>
		public object Value
		{
			get { return value; }
			set { this.value = value; valueBox.Text = value == null ? string.Empty : value.ToString(); }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (newConstant && (ConstantName.Length == 0 || (constants != null && constants.PropertyTypes.Contains(ConstantName))))
			{
				MessageBox.Show(this, string.Format(resources.GetString("Message_InvalidName"), ConstantName), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				value = TransformationProperty.Convert(AisType.AisString, valueType, new AisString(valueBox.Text));
			}
			catch (Exception)
			{
				MessageBox.Show(this, string.Format(resources.GetString("Message_InvalidValue"), valueBox.Text, valueType), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
