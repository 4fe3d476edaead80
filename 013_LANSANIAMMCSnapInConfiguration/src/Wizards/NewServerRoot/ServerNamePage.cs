/*
 * Wizard page where the user chooses between the default option and specifying one. The choice is
 * stored as "UseDefault" in the parent form's shared Settings table and decides which page
 * follows. OnSetActive must run before OnWizardNext, because it caches that table and clears the
 * previous entry. Next is always enabled, since CheckEnabled returns true.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.Branding;
using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewServerRoot
{
	public class ServerNamePage : WizardPageInterior
    {
		private System.ComponentModel.IContainer components;
		private System.Collections.Hashtable settings;
        private System.Windows.Forms.Label lblDefaultDescription;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.RadioButton rbSpecify;

		public ServerNamePage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Replaces the header image loaded by InitializeComponent with the branded one, so it
			// must come after that call.
			headerPicture.Image = BrandingResource_Image_AIS_Large.GetImage();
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
			if(!base.OnSetActive())
				return false;

			// Cached here and used by OnWizardNext; it stays null until the page has been
			// activated.
			settings = ((WizardFormBase)Parent).Settings;

            // Cleared on each activation because OnWizardNext uses Hashtable.Add, which throws on
            // an existing key when the user goes Back and then Next again.
            if (settings.ContainsKey("UseDefault"))
            {
                settings.Remove("UseDefault");
            }

			SetWizardButtons( CheckEnabled() ? 
				(WizardButton.Back | WizardButton.Next) :
				(WizardButton.Back | WizardButton.DisabledNext) );
			return true;
		}

		/// <summary>
		/// Validate the settings before allow the wizard to advance
		/// to the next page.
		/// </summary>
		protected override bool CheckEnabled()
		{
		    return true;
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ServerNamePage));
            this.lblDefaultDescription = new System.Windows.Forms.Label();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.rbSpecify = new System.Windows.Forms.RadioButton();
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
            this.subtitleLabel.Text = resources.GetString("subtitleLabel.Text");
            // 
            // headerPanel
            // 
            this.headerPanel.Name = "headerPanel";
            // 
            // headerPicture
            // 
            this.headerPicture.Image = ((System.Drawing.Image)(resources.GetObject("headerPicture.Image")));
            this.headerPicture.Name = "headerPicture";
            // 
            // headerSeparator
            // 
            this.headerSeparator.Name = "headerSeparator";
            // 
            // lblDefaultDescription
            // 
            this.lblDefaultDescription.AccessibleDescription = resources.GetString("lblDefaultDescription.AccessibleDescription");
            this.lblDefaultDescription.AccessibleName = resources.GetString("lblDefaultDescription.AccessibleName");
            this.lblDefaultDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDefaultDescription.Anchor")));
            this.lblDefaultDescription.AutoSize = ((bool)(resources.GetObject("lblDefaultDescription.AutoSize")));
            this.lblDefaultDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDefaultDescription.Dock")));
            this.lblDefaultDescription.Enabled = ((bool)(resources.GetObject("lblDefaultDescription.Enabled")));
            this.lblDefaultDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDefaultDescription.Font")));
            this.lblDefaultDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDefaultDescription.Image")));
            this.lblDefaultDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefaultDescription.ImageAlign")));
            this.lblDefaultDescription.ImageIndex = ((int)(resources.GetObject("lblDefaultDescription.ImageIndex")));
            this.lblDefaultDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDefaultDescription.ImeMode")));
            this.lblDefaultDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDefaultDescription.Location")));
            this.lblDefaultDescription.Name = "lblDefaultDescription";
            this.lblDefaultDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDefaultDescription.RightToLeft")));
            this.lblDefaultDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDefaultDescription.Size")));
            this.lblDefaultDescription.TabIndex = ((int)(resources.GetObject("lblDefaultDescription.TabIndex")));
            this.lblDefaultDescription.Text = resources.GetString("lblDefaultDescription.Text");
            this.lblDefaultDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDefaultDescription.TextAlign")));
            this.lblDefaultDescription.Visible = ((bool)(resources.GetObject("lblDefaultDescription.Visible")));
            // 
            // rbDefault
            // 
            this.rbDefault.AccessibleDescription = resources.GetString("rbDefault.AccessibleDescription");
            this.rbDefault.AccessibleName = resources.GetString("rbDefault.AccessibleName");
            this.rbDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbDefault.Anchor")));
            this.rbDefault.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbDefault.Appearance")));
            this.rbDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbDefault.BackgroundImage")));
            this.rbDefault.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDefault.CheckAlign")));
            this.rbDefault.Checked = true;
            this.rbDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbDefault.Dock")));
            this.rbDefault.Enabled = ((bool)(resources.GetObject("rbDefault.Enabled")));
            this.rbDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbDefault.FlatStyle")));
            this.rbDefault.Font = ((System.Drawing.Font)(resources.GetObject("rbDefault.Font")));
            this.rbDefault.Image = ((System.Drawing.Image)(resources.GetObject("rbDefault.Image")));
            this.rbDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDefault.ImageAlign")));
            this.rbDefault.ImageIndex = ((int)(resources.GetObject("rbDefault.ImageIndex")));
            this.rbDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbDefault.ImeMode")));
            this.rbDefault.Location = ((System.Drawing.Point)(resources.GetObject("rbDefault.Location")));
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbDefault.RightToLeft")));
            this.rbDefault.Size = ((System.Drawing.Size)(resources.GetObject("rbDefault.Size")));
            this.rbDefault.TabIndex = ((int)(resources.GetObject("rbDefault.TabIndex")));
            this.rbDefault.TabStop = true;
            this.rbDefault.Text = resources.GetString("rbDefault.Text");
            this.rbDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbDefault.TextAlign")));
            this.rbDefault.Visible = ((bool)(resources.GetObject("rbDefault.Visible")));
            this.rbDefault.CheckedChanged += new System.EventHandler(this.rbDefault_CheckedChanged);
            // 
            // rbSpecify
            // 
            this.rbSpecify.AccessibleDescription = resources.GetString("rbSpecify.AccessibleDescription");
            this.rbSpecify.AccessibleName = resources.GetString("rbSpecify.AccessibleName");
            this.rbSpecify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbSpecify.Anchor")));
            this.rbSpecify.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbSpecify.Appearance")));
            this.rbSpecify.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbSpecify.BackgroundImage")));
            this.rbSpecify.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbSpecify.CheckAlign")));
            this.rbSpecify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbSpecify.Dock")));
            this.rbSpecify.Enabled = ((bool)(resources.GetObject("rbSpecify.Enabled")));
            this.rbSpecify.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbSpecify.FlatStyle")));
            this.rbSpecify.Font = ((System.Drawing.Font)(resources.GetObject("rbSpecify.Font")));
            this.rbSpecify.Image = ((System.Drawing.Image)(resources.GetObject("rbSpecify.Image")));
            this.rbSpecify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbSpecify.ImageAlign")));
            this.rbSpecify.ImageIndex = ((int)(resources.GetObject("rbSpecify.ImageIndex")));
            this.rbSpecify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbSpecify.ImeMode")));
            this.rbSpecify.Location = ((System.Drawing.Point)(resources.GetObject("rbSpecify.Location")));
            this.rbSpecify.Name = "rbSpecify";
            this.rbSpecify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbSpecify.RightToLeft")));
            this.rbSpecify.Size = ((System.Drawing.Size)(resources.GetObject("rbSpecify.Size")));
            this.rbSpecify.TabIndex = ((int)(resources.GetObject("rbSpecify.TabIndex")));
            this.rbSpecify.Text = resources.GetString("rbSpecify.Text");
            this.rbSpecify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbSpecify.TextAlign")));
            this.rbSpecify.Visible = ((bool)(resources.GetObject("rbSpecify.Visible")));
            this.rbSpecify.CheckedChanged += new System.EventHandler(this.rbSpecify_CheckedChanged);
            // 
            // ServerNamePage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.rbSpecify);
            this.Controls.Add(this.rbDefault);
            this.Controls.Add(this.lblDefaultDescription);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ServerNamePage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.ServerNamePage_Load);
            this.Controls.SetChildIndex(this.lblDefaultDescription, 0);
            this.Controls.SetChildIndex(this.rbDefault, 0);
            this.Controls.SetChildIndex(this.rbSpecify, 0);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.ResumeLayout(false);

		}
		#endregion

		private void tbCollaborationName_TextChanged(object sender, System.EventArgs e)
		{
			// Same button rule as OnSetActive; since CheckEnabled returns true, this always
			// enables Next.
			SetWizardButtons( CheckEnabled() ? 
				(WizardButton.Back | WizardButton.Next) :
				(WizardButton.Back | WizardButton.DisabledNext) );
		}

		public override string OnWizardNext()
		{
            settings.Add("UseDefault", rbDefault.Checked);

            // The default choice skips straight to "CompletionPage", and the specify choice goes
            // to "ServerDetailsPage".
            if (rbDefault.Checked)
            {
                return "CompletionPage";
            }
		    return "ServerDetailsPage";
		}

        private void ServerNamePage_Load(object sender, EventArgs e)
        {
            // Runs at Load, after construction, so these branding strings override the resource
            // texts set in InitializeComponent.
            titleLabel.Text = BrandingResource_MMC_Wizard_NewServerRoot_ConnectionTypePage_Title.GetString();
            rbSpecify.Text = BrandingResource_MMC_Wizard_NewServerRoot_ConnectionTypePage_RadioBtn2.GetString();
        }

        private void rbDefault_CheckedChanged(object sender, EventArgs e)
        {
            // The result is discarded, so toggling either radio button does not change the wizard
            // buttons.
            CheckEnabled();
        }

        private void rbSpecify_CheckedChanged(object sender, EventArgs e)
        {
            CheckEnabled();
        }


	}
}
