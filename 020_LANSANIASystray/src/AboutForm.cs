/*
 * Builds the fixed-size about dialog in code. OK is both the Accept and the Cancel button, so
 * Enter and Escape also close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Branding;
using LANSANIA.Systray.Misc;
using LANSANIA.Systray.Resources;

namespace LANSANIA.Systray
{
	/// <summary>
	/// About box of the tray tool: product image, name and version; Credits opens the team window.
	/// </summary>
	public class AboutForm : Form
	{
		private PictureBox pictureBox;
		private Label labelName;
		private Label labelVersion;
		private Button btnCredits;
		private Button btnOK;

		public AboutForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pictureBox = new PictureBox();
			this.labelName = new Label();
			this.labelVersion = new Label();
			this.btnCredits = new Button();
			this.btnOK = new Button();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Image = BrandingResource_Image_AIS_Large.GetImage();
			this.pictureBox.Location = new Point(16, 16);
			this.pictureBox.Size = new Size(48, 48);
			this.pictureBox.TabStop = false;
			// 
			// labelName
			// 
			this.labelName.Font = new Font(this.Font, FontStyle.Bold);
			this.labelName.Location = new Point(80, 16);
			this.labelName.Size = new Size(264, 20);
			this.labelName.Text = BrandingResource_Systray_AboutForm_Name.GetString();
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new Point(80, 44);
			this.labelVersion.Size = new Size(264, 20);
			this.labelVersion.Text = string.Format(Res.GetString("Version", this), typeof(AboutForm).Assembly.GetName().Version);
			// 
			// btnCredits
			// 
			this.btnCredits.Location = new Point(16, 88);
			this.btnCredits.Size = new Size(88, 24);
			this.btnCredits.TabIndex = 1;
			this.btnCredits.Text = Res.GetString("Credits", this);
			this.btnCredits.Click += new EventHandler(this.btnCredits_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(256, 88);
			this.btnOK.Size = new Size(88, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = Res.GetString("OK", this);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnOK;
			this.ClientSize = new Size(360, 128);
			this.Controls.AddRange(new Control[] { this.pictureBox, this.labelName, this.labelVersion, this.btnCredits, this.btnOK });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = BrandingResource_Systray_AboutForm_Caption.GetString();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Show is modeless and makes a new Team window each time, so every click opens another
		/// one.
		/// </summary>
		private void btnCredits_Click(object sender, EventArgs e)
		{
			new Team().Show();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
