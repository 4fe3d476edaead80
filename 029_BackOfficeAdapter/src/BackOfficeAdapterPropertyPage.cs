/*
 * Edits the database path, user name and password of an AdapterConfig through three text boxes,
 * driven by events of the host PropertyPage. Setting PropertyPage takes the page's configuration
 * object and subscribes to three page events: initialize copies config into the boxes, apply
 * copies the boxes back, and validate tests the connection. Any edit in a text box calls
 * ActivateApply on the page. A connection test, from the button or during validation, first writes
 * the boxes into config and then reports the result in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.Adapter.Integration;

namespace BackOffice.Adapter
{
	/// <summary>
	/// Property page for the adapter's connection settings.
	/// </summary>
	public class BackOfficeAdapterPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		private PropertyPage page;
		private System.Windows.Forms.Label lblDescription;
		/// <summary>
		/// Holds the object read from page.Configuration. A cast does not copy a reference object,
		/// so values2Config writes straight into that same object.
		/// </summary>
		private AdapterConfig config;
		private System.Windows.Forms.TextBox textBoxMdbPath;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.Button buttonTestConnection;
		private System.Windows.Forms.GroupBox grpLogon;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BackOfficeAdapterPropertyPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region IPropertyPageContext Members

		public PropertyPage PropertyPage
		{
			get
			{
				return page;
			}
			set
			{
				page = value;
				// The cast throws InvalidCastException if the page carries any other configuration
				// type, and then none of the handlers below gets attached.
				config = (AdapterConfig) page.Configuration;
				page.OnApplyEvent += new EventHandler(onApply);
				page.OnValidateEvent += new EventHandler(onValidate);
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}

		#endregion

		#region IHelpProvider Members

		string IHelpProvider.GetHelpFile
		{
			get
			{
				return "fobo.chm";
			}
		}

		public string GetHelpLink
		{
			get
			{
				return "BOSampleadapter_properties.htm";
			}
		}

		#endregion

		#region Event Handling
		private void onInitForm(object sender, EventArgs e)
		{
			// Setting Text here raises the TextChanged handlers, which call page.ActivateApply.
			textBoxMdbPath.Text = config.MdbPath;
			textBoxPassword.Text = config.UserPassword;
			textBoxUserName.Text = config.UserName;
		}

		private void onApply(object sender, EventArgs e)
		{
			values2Config();
		}

		private void onValidate(object sender, EventArgs e)
		{
			// The cast assumes the page raises this event with ValidateEventArgs. This handler
			// only ever sets Valid to false, never back to true, so a passing test keeps whatever
			// value the page put there.
			ValidateEventArgs ae = (ValidateEventArgs)e;
			if(!testConnection(false))
				ae.Valid = false;
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.textBoxMdbPath = new System.Windows.Forms.TextBox();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.buttonTestConnection = new System.Windows.Forms.Button();
			this.grpLogon = new System.Windows.Forms.GroupBox();
			this.grpLogon.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDescription.Location = new System.Drawing.Point(8, 8);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(296, 40);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "Please specify the logon credentials to connect to the back office database.";
			// 
			// textBoxMdbPath
			// 
			this.textBoxMdbPath.Location = new System.Drawing.Point(88, 24);
			this.textBoxMdbPath.Name = "textBoxMdbPath";
			this.textBoxMdbPath.Size = new System.Drawing.Size(216, 20);
			this.textBoxMdbPath.TabIndex = 3;
			this.textBoxMdbPath.Text = "BackOffice.db";
			this.textBoxMdbPath.TextChanged += new System.EventHandler(this.textBoxMdbPath_TextChanged);
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Location = new System.Drawing.Point(88, 88);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(216, 20);
			this.textBoxUserName.TabIndex = 4;
			this.textBoxUserName.Text = "Admin";
			this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(88, 112);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(216, 20);
			this.textBoxPassword.TabIndex = 5;
			this.textBoxPassword.Text = "textBox3";
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 112);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Password:";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "User Name:";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(8, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "DB Path:";
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBrowse.Location = new System.Drawing.Point(192, 56);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(112, 23);
			this.buttonBrowse.TabIndex = 9;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// buttonTestConnection
			// 
			this.buttonTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonTestConnection.Location = new System.Drawing.Point(192, 168);
			this.buttonTestConnection.Name = "buttonTestConnection";
			this.buttonTestConnection.Size = new System.Drawing.Size(112, 23);
			this.buttonTestConnection.TabIndex = 12;
			this.buttonTestConnection.Text = "Test Connection";
			this.buttonTestConnection.Click += new System.EventHandler(this.buttonTestConnection_Click);
			// 
			// grpLogon
			// 
			this.grpLogon.Controls.Add(buttonTestConnection);
			this.grpLogon.Controls.Add(textBoxMdbPath);
			this.grpLogon.Controls.Add(label3);
			this.grpLogon.Controls.Add(buttonBrowse);
			this.grpLogon.Controls.Add(textBoxUserName);
			this.grpLogon.Controls.Add(label1);
			this.grpLogon.Controls.Add(label2);
			this.grpLogon.Controls.Add(textBoxPassword);
			this.grpLogon.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpLogon.Location = new System.Drawing.Point(8, 56);
			this.grpLogon.Name = "grpLogon";
			this.grpLogon.Size = new System.Drawing.Size(312, 208);
			this.grpLogon.TabIndex = 13;
			this.grpLogon.TabStop = false;
			this.grpLogon.Text = "Logon Credentials";
			// 
			// AdapterPropertyPage1
			// 
			this.Controls.Add(grpLogon);
			this.Controls.Add(lblDescription);
			this.Name = "AdapterPropertyPage1";
			this.Size = new System.Drawing.Size(330, 353);
			this.grpLogon.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void txtConfiguration_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			// The filter pairs a label with a pattern, separated by '|': first .db files, then all
			// files.
			openFileDialog.Filter="SQLite DB Files (*.db)|*.db|All Files (*.*)|*.*";
			DialogResult	resDialog = openFileDialog.ShowDialog(this);
			// On Cancel the path stays as it was. On OK the new text raises TextChanged, which
			// enables Apply.
			if (resDialog == DialogResult.OK)
			{
				textBoxMdbPath.Text = openFileDialog.FileName;
			}
		}

		private void buttonTestConnection_Click(object sender, System.EventArgs e)
		{
			testConnection(true);		
		}

		/// <summary>
		/// Returns what Helper.ValidateConnection says about the current box values. Success is
		/// announced only when showSuccess is true, as for the button. A failure always shows an
		/// error box, during validation too.
		/// </summary>
		private bool testConnection(bool showSuccess)
		{
			// This runs first, so a test also changes config, even if the user never applies.
			values2Config();

			string sErrMess="";
			
			bool bRes = BackOffice.Adapter.Tools.Helper.ValidateConnection(config, out sErrMess);
			
			if (bRes == true)
			{
				if (showSuccess == true)
				{
					MessageBox.Show(this, "Test Connection Succeeded.", "BackOffice", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, "Connection test failed. Please validate connection settings.", "BackOffice", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return bRes;
		}


		/// <summary>
		/// Copies from the boxes to config; onInitForm does the reverse copy.
		/// </summary>
		private void values2Config()
		{
			config.MdbPath = textBoxMdbPath.Text;
			config.UserPassword = textBoxPassword.Text;
			config.UserName = textBoxUserName.Text;
		}

		/// <summary>
		/// All three boxes enable Apply on any change. If the text changes before PropertyPage is
		/// set, page is null and this throws NullReferenceException.
		/// </summary>
		private void textBoxMdbPath_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void textBoxUserName_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void textBoxPassword_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}
	}
}
