/*
 * A modal dialog that asks for a password twice and hands back the first entry. Every edit to
 * either text box runs textBox2_TextChanged, which turns the OK button on or off depending on
 * whether the two entries match. PassWord reads the first box, so callers query it after
 * ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.Branding;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Collaboration
{
	public class PasswordVerification : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1; 
		private System.Windows.Forms.Label label2; 
		private System.Windows.Forms.Button btnOK; 
		private System.Windows.Forms.Button btnCancel; 
		private System.Windows.Forms.TextBox tbPassword1; 
		private System.Windows.Forms.TextBox tbPassword2; 
		/// <summary> Erforderliche Designervariable. </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Erforderlicher Designerkonstruktor.
		/// </summary>

		public PasswordVerification()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Bereinigen der verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Vom Windows Form Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordVerification));
            this.label1 = new System.Windows.Forms.Label();
            this.tbPassword1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPassword2 = new System.Windows.Forms.TextBox();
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
            this.tbPassword1.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbPassword2
            // 
            resources.ApplyResources(this.tbPassword2, "tbPassword2");
            this.tbPassword2.Name = "tbPassword2";
            this.tbPassword2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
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
            // PasswordVerification
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbPassword2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbPassword1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PasswordVerification";
            this.Load += new System.EventHandler(this.PasswordVerification_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Shared TextChanged handler for both boxes, so the OK state is recomputed after each edit
		/// to either one.
		/// </summary>
		private void textBox2_TextChanged(object sender, System.EventArgs e)
		{
			// The comparison is ordinal and case-sensitive. "abc" against "abc" enables OK, "abc"
			// against "ABC" disables it, and two empty boxes disable it because of the length
			// check.
			btnOK.Enabled = tbPassword1.Text.Length > 0 && 
				tbPassword1.Text.Equals(tbPassword2.Text);
		}

		/// <summary>
		/// Returns only the first box, since matching is enforced by the OK button's state.
		/// </summary>
		public string PassWord
		{
            get { return tbPassword1.Text; }
		}

        private void PasswordVerification_Load(object sender, EventArgs e)
        {
            // The icon is assigned on Load rather than in InitializeComponent.
            this.Icon = BrandingResource_Icon_App_Medium.GetIcon();
        }
	}
}
