/*
 * Asks the user for a password in a small fixed dialog. OK and Cancel are set as the form's accept
 * and cancel buttons, so Enter or Escape closes it with DialogResult OK or Cancel. The caller
 * checks that result, then reads the typed text through PassWord. The application icon is applied
 * when the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration
{
	/// <summary>
	/// Summary description for PasswordRequestForm.
	/// </summary>
	public class PasswordRequestForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Holds the entered password, which is exposed only through PassWord.
		/// </summary>
		private System.Windows.Forms.TextBox tbPassword1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PasswordRequestForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordRequestForm));
			this.label1 = new System.Windows.Forms.Label();
			this.tbPassword1 = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// tbPassword1
			// 
			resources.ApplyResources(this.tbPassword1, "tbPassword1");
			this.tbPassword1.Name = "tbPassword1";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			// 
			// PasswordRequestForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tbPassword1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PasswordRequestForm";
			this.Load += new System.EventHandler(this.PasswordRequestForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public string PassWord
		{
			get
			{
				// Returns the box's current text, which is an empty string if nothing was typed.
				return this.tbPassword1.Text;
			}
		}

		private void PasswordRequestForm_Load(object sender, System.EventArgs e)
		{
			this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
		}
	}
}
