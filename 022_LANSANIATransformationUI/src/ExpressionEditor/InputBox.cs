/*
 * Shows a prompt and a text box as a dialog and, when OK is pressed, turns the typed text into a
 * value of the type named by baseTypeFullName, keeping it in Value. The constructors chain, so the
 * query text and type name are set after the controls are built. CheckValue does the conversion;
 * if it fails, a localized message appears and the dialog stays open. Cancel closes with
 * DialogResult.Cancel and leaves Value as it was.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
	/// <summary>
	/// Input box class.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblQuery;
		private System.Windows.Forms.TextBox txtInput;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Holds either the object passed to Value or the result that CheckValue converted; typed
		/// text reaches it only through a successful OK.
		/// </summary>
		private object val;
		private string queryValue;
		private string baseTypeFullName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Supplies the message-box strings; InitializeComponent uses its own local
		/// ComponentResourceManager of the same name instead.
		/// </summary>
		private ResourceManager resources = new ResourceManager(typeof(InputBox));

		/// <summary>
		/// Constructs a InputBox instance.
		/// </summary>
		public InputBox()
		{
			InitializeComponent();
			Icon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("LANSANIA.Transformation.UI.Resources.Icons.Transformation.ico"));
		}

		/// <summary>
		/// Constructs a InputBox instance.
		/// </summary>
		/// <param name="queryValue">Query value.</param>
		public InputBox(string queryValue) : this()
		{
			this.queryValue = queryValue;
			lblQuery.Text = queryValue;
		}

		/// <summary>
		/// Constucts a InputBox instance.
		/// </summary>
		/// <param name="queryValue">Query value.</param>
		/// <param name="baseTypeFullName">Base type full name.</param>
		public InputBox(string queryValue, string baseTypeFullName) : this(queryValue)
		{
			// An empty or null type name makes CheckValue accept any text as a string.
			this.baseTypeFullName = baseTypeFullName;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Gets or sets value.
		/// </summary>
		public object Value
		{
			get { return val; }
			set
			{
				val = value;

				// A null value shows an empty text box.
				if (val == null)
					txtInput.Text = string.Empty;
				else
					txtInput.Text = val.ToString();
			}
		}

		/// <summary>
		/// Gets or sets query value.
		/// </summary>
		public string QueryValue
		{
			get { return queryValue; }
			set
			{
				lblQuery.Text = value;
				queryValue = value;
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// val is set inside CheckValue, so after OK the Value property already holds the
			// converted result.
			if (CheckValue(txtInput.Text, baseTypeFullName))
			{
				DialogResult = DialogResult.OK;
				Close();
			}
			else
				MessageBox.Show(resources.GetString("Message_InvalidValue"), resources.GetString("Message_InvalidValue_Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
			this.lblQuery = new System.Windows.Forms.Label();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblQuery
			// 
			resources.ApplyResources(this.lblQuery, "lblQuery");
			this.lblQuery.Name = "lblQuery";
			// 
			// txtInput
			// 
			resources.ApplyResources(this.txtInput, "txtInput");
			this.txtInput.Name = "txtInput";
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// InputBox
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtInput);
			this.Controls.Add(this.lblQuery);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Whethers check value.
		/// </summary>
		/// <param name="value">Value to check.</param>
		/// <param name="baseTypeFullName">Base type full name.</param>
		/// <returns>If true, value is successfully set, otherwise false.</returns>
		private bool CheckValue(string value, string baseTypeFullName)
		{
			// Without a type name any text is accepted and Value takes the text as it is.
			if (string.IsNullOrEmpty(baseTypeFullName)) { val = value; return true; }

			// Each case parses with the current culture; for "System.Int32", "42" stores a boxed
			// int 42 and returns true, while "4x" throws, is caught, and falls through to false.
			switch (baseTypeFullName)
			{
				case "System.String":
					// Unlike the case with no type name, an empty string is rejected here.
					if (value != string.Empty)
					{
						val = value;
						return true;
					}
					break;

				case "System.Boolean":
					try
					{
						val = bool.Parse(value);
						return true;
					}
					catch{}
					break;

				case "System.DateTime":
					try
					{
						val = DateTime.Parse(value);
						return true;
					}
					catch{}
					break;

				case "System.Decimal":
					try
					{
						val = decimal.Parse(value);
						return true;
					}
					catch {}
					break;

				case "System.Double":
					try
					{
						val = double.Parse(value);
						return true;
					}
					catch {}
					break;

				case "System.Int16":
					try
					{
						val = short.Parse(value);
						return true;
					}
					catch {}
					break;

				case "System.Int32":
					try
					{
						val = int.Parse(value); 
						return true;
					}
					catch {}
					break;

				case "System.Int64":
					try
					{
						val = long.Parse(value);
						return true;
					}
					catch {}
					break;
			}

			// Type names not listed above and every failed parse end here, so OK is refused.
			return false;
		}
	}
}
