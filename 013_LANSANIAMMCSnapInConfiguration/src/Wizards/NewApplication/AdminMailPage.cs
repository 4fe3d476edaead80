/*
 * A wizard page collects an optional administrator e-mail address and passes it to the parent
 * wizard through its Settings store under the "Email" key. OnWizardNext writes the text there, and
 * OnSetActive reads it back and removes it. Next is enabled only while the box is empty or its
 * text passes CommonHelpers.Validate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewApplication
{
	public class AdminMailPage : WizardPageInterior
	{
		private System.Windows.Forms.TextBox tbMail;
		private System.Windows.Forms.Label lblMail;
		private System.ComponentModel.IContainer components = null;

		public AdminMailPage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Replace default pictures
			headerPicture.Image = Resources.Resource_Image_Application_Large.GetImage();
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

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

            // Restores the address saved by OnWizardNext when the user returns to this page, then
            // removes the key so the next Add starts with no entry.
            if (((WizardForm)Parent).Settings.ContainsKey("Email"))
			{
                tbMail.Text = (string)((WizardForm)Parent).Settings["Email"];
                ((WizardFormBase)Parent).Settings.Remove("Email");
			}
			// Back stays enabled here; Next follows CheckEnabled.
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
			return true;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (AdminMailPage));
			this.tbMail = new System.Windows.Forms.TextBox();
			this.lblMail = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Text = resources.GetString("titleLabel.Text");
			// 
			// subtitleLabel
			// 
			this.subtitleLabel.Name = "subtitleLabel";
			this.subtitleLabel.Size = ((System.Drawing.Size) (resources.GetObject("subtitleLabel.Size")));
			this.subtitleLabel.Text = resources.GetString("subtitleLabel.Text");
			// 
			// headerPanel
			// 
			this.headerPanel.Name = "headerPanel";
			// 
			// headerPicture
			// 
			this.headerPicture.Image = ((System.Drawing.Image) (resources.GetObject("headerPicture.Image")));
			this.headerPicture.Name = "headerPicture";
			// 
			// headerSeparator
			// 
			this.headerSeparator.Name = "headerSeparator";
			// 
			// tbMail
			// 
			this.tbMail.AccessibleDescription = resources.GetString("tbMail.AccessibleDescription");
			this.tbMail.AccessibleName = resources.GetString("tbMail.AccessibleName");
			this.tbMail.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("tbMail.Anchor")));
			this.tbMail.AutoSize = ((bool) (resources.GetObject("tbMail.AutoSize")));
			this.tbMail.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("tbMail.BackgroundImage")));
			this.tbMail.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("tbMail.Dock")));
			this.tbMail.Enabled = ((bool) (resources.GetObject("tbMail.Enabled")));
			this.tbMail.Font = ((System.Drawing.Font) (resources.GetObject("tbMail.Font")));
			this.tbMail.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("tbMail.ImeMode")));
			this.tbMail.Location = ((System.Drawing.Point) (resources.GetObject("tbMail.Location")));
			this.tbMail.MaxLength = ((int) (resources.GetObject("tbMail.MaxLength")));
			this.tbMail.Multiline = ((bool) (resources.GetObject("tbMail.Multiline")));
			this.tbMail.Name = "tbMail";
			this.tbMail.PasswordChar = ((char) (resources.GetObject("tbMail.PasswordChar")));
			this.tbMail.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("tbMail.RightToLeft")));
			this.tbMail.ScrollBars = ((System.Windows.Forms.ScrollBars) (resources.GetObject("tbMail.ScrollBars")));
			this.tbMail.Size = ((System.Drawing.Size) (resources.GetObject("tbMail.Size")));
			this.tbMail.TabIndex = ((int) (resources.GetObject("tbMail.TabIndex")));
			this.tbMail.Text = resources.GetString("tbMail.Text");
			this.tbMail.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("tbMail.TextAlign")));
			this.tbMail.Visible = ((bool) (resources.GetObject("tbMail.Visible")));
			this.tbMail.WordWrap = ((bool) (resources.GetObject("tbMail.WordWrap")));
			this.tbMail.TextChanged += new System.EventHandler(this.tbMail_TextChanged);
			// 
			// lblMail
			// 
			this.lblMail.AccessibleDescription = resources.GetString("lblMail.AccessibleDescription");
			this.lblMail.AccessibleName = resources.GetString("lblMail.AccessibleName");
			this.lblMail.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblMail.Anchor")));
			this.lblMail.AutoSize = ((bool) (resources.GetObject("lblMail.AutoSize")));
			this.lblMail.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblMail.Dock")));
			this.lblMail.Enabled = ((bool) (resources.GetObject("lblMail.Enabled")));
			this.lblMail.Font = ((System.Drawing.Font) (resources.GetObject("lblMail.Font")));
			this.lblMail.Image = ((System.Drawing.Image) (resources.GetObject("lblMail.Image")));
			this.lblMail.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblMail.ImageAlign")));
			this.lblMail.ImageIndex = ((int) (resources.GetObject("lblMail.ImageIndex")));
			this.lblMail.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblMail.ImeMode")));
			this.lblMail.Location = ((System.Drawing.Point) (resources.GetObject("lblMail.Location")));
			this.lblMail.Name = "lblMail";
			this.lblMail.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblMail.RightToLeft")));
			this.lblMail.Size = ((System.Drawing.Size) (resources.GetObject("lblMail.Size")));
			this.lblMail.TabIndex = ((int) (resources.GetObject("lblMail.TabIndex")));
			this.lblMail.Text = resources.GetString("lblMail.Text");
			this.lblMail.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblMail.TextAlign")));
			this.lblMail.Visible = ((bool) (resources.GetObject("lblMail.Visible")));
			// 
			// AdminMailPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool) (resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.tbMail);
			this.Controls.Add(this.lblMail);
			this.Enabled = ((bool) (resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font) (resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point) (resources.GetObject("$this.Location")));
			this.Name = "AdminMailPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size) (resources.GetObject("$this.Size")));
			this.Controls.SetChildIndex(this.headerPanel, 0);
			this.Controls.SetChildIndex(this.headerSeparator, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.subtitleLabel, 0);
			this.Controls.SetChildIndex(this.headerPicture, 0);
			this.Controls.SetChildIndex(this.lblMail, 0);
			this.Controls.SetChildIndex(this.tbMail, 0);
			this.ResumeLayout(false);

		}
		#endregion

		protected override bool CheckEnabled()
		{
			// An empty box counts as valid, so "" enables Next without calling Validate.
			return (tbMail.Text.Length == 0) || CommonHelpers.Validate(tbMail.Text);
		}

		/// <summary>
		/// Stores the text, even when empty, before the base navigation runs.
		/// </summary>
		public override string OnWizardNext()
		{
            ((WizardFormBase)Parent).Settings.Add("Email", tbMail.Text);
			return base.OnWizardNext();
		}

		private void tbMail_TextChanged(object sender, System.EventArgs e)
		{
			// Re-checks on each text change so Next always matches the current input.
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}
	}
}
