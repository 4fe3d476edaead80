/*
 * Lets the user pick one of two code languages for the new transformation wizard and stores the
 * choice in the wizard's Settings as an integer: 0 for rbCSharp and 1 for rbVb. OnSetActive
 * restores a stored choice or defaults to rbCSharp, and OnWizardNext writes the choice back. Both
 * radio buttons' change handlers recompute through CheckEnabled whether Next is enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using System.Drawing;
using System.Configuration;

#pragma warning disable 1591
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
    /// <summary>
    /// Summary description for Option content selection page
    /// </summary>
    public class OptionSelectionPage : WizardPageInterior
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbCSharp;
        private System.Windows.Forms.Label lblLanguageDescription;
        private System.Windows.Forms.RadioButton rbVb;
        private System.ComponentModel.IContainer components;

        #region constructor, dispose

        public OptionSelectionPage()
        {
            InitializeComponent();

            this.headerPicture.Image = Resources.Resource_Image_Transformation_Large.GetImage();
            // Both captions come from one semicolon-separated resource string, with the second
            // entry for rbCSharp and the first for rbVb; for example, "A;B" gives rbVb "A" and
            // rbCSharp "B". A string without a semicolon makes index 1 throw.
            this.rbCSharp.Text = Resources.Resource_PRIDALIN_SnapIn_Transformation_CodeLanguages.GetString().Split(';')[1];
            this.rbVb.Text = Resources.Resource_PRIDALIN_SnapIn_Transformation_CodeLanguages.GetString().Split(';')[0];
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region wizard control handling
        
        /// <summary>
        /// This method is used to set the initial state of this page
        /// </summary>
        /// <returns>overriden from base class</returns>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;

            if(this.Settings.ContainsKey("CodeLanguage"))
            {
                // The stored value must be a boxed int, or the cast throws. A value other than 0
                // or 1 leaves both buttons unchecked and Next disabled.
                this.rbCSharp.Checked = ((int)this.Settings["CodeLanguage"]).Equals(0);
                this.rbVb.Checked = ((int)this.Settings["CodeLanguage"]).Equals(1);
                // Removing the key lets OnWizardNext call Settings.Add again without a
                // duplicate-key exception when the page is revisited.
                this.Settings.Remove("CodeLanguage"); 
            }
            else
            {
                this.rbCSharp.Enabled = true;
                // With no stored choice, rbCSharp is forced on, so CheckEnabled is true on first
                // entry.
                this.rbCSharp.Checked = true;
            }

            this.SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
            return true;
        }

        /// <summary>
        /// Write this combination to the settings hashtable
        /// </summary>
        /// <returns>overriden from base class</returns>
        public override string OnWizardNext()
        {
            // Any state other than rbCSharp checked is stored as 1.
            if(rbCSharp.Checked)
                this.Settings.Add("CodeLanguage", 0);
            else
                this.Settings.Add("CodeLanguage", 1);

            return base.OnWizardNext();
        }

        #endregion

        #region private helper methods
        protected override bool CheckEnabled()
        {
            // Next needs at least one radio button selected; with both unchecked it returns false.
            return rbCSharp.Checked || rbVb.Checked;
        }
        #endregion
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionSelectionPage));
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbCSharp = new System.Windows.Forms.RadioButton();
            this.lblLanguageDescription = new System.Windows.Forms.Label();
            this.rbVb = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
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
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.rbCSharp);
            this.panel1.Controls.Add(this.lblLanguageDescription);
            this.panel1.Controls.Add(this.rbVb);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // rbCSharp
            // 
            this.rbCSharp.AccessibleDescription = resources.GetString("rbCSharp.AccessibleDescription");
            this.rbCSharp.AccessibleName = resources.GetString("rbCSharp.AccessibleName");
            this.rbCSharp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbCSharp.Anchor")));
            this.rbCSharp.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbCSharp.Appearance")));
            this.rbCSharp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbCSharp.BackgroundImage")));
            this.rbCSharp.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCSharp.CheckAlign")));
            this.rbCSharp.Checked = true;
            this.rbCSharp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbCSharp.Dock")));
            this.rbCSharp.Enabled = ((bool)(resources.GetObject("rbCSharp.Enabled")));
            this.rbCSharp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbCSharp.FlatStyle")));
            this.rbCSharp.Font = ((System.Drawing.Font)(resources.GetObject("rbCSharp.Font")));
            this.rbCSharp.Image = ((System.Drawing.Image)(resources.GetObject("rbCSharp.Image")));
            this.rbCSharp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCSharp.ImageAlign")));
            this.rbCSharp.ImageIndex = ((int)(resources.GetObject("rbCSharp.ImageIndex")));
            this.rbCSharp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbCSharp.ImeMode")));
            this.rbCSharp.Location = ((System.Drawing.Point)(resources.GetObject("rbCSharp.Location")));
            this.rbCSharp.Name = "rbCSharp";
            this.rbCSharp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbCSharp.RightToLeft")));
            this.rbCSharp.Size = ((System.Drawing.Size)(resources.GetObject("rbCSharp.Size")));
            this.rbCSharp.TabIndex = ((int)(resources.GetObject("rbCSharp.TabIndex")));
            this.rbCSharp.TabStop = true;
            this.rbCSharp.Text = resources.GetString("rbCSharp.Text");
            this.rbCSharp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCSharp.TextAlign")));
            this.rbCSharp.Visible = ((bool)(resources.GetObject("rbCSharp.Visible")));
            this.rbCSharp.CheckedChanged += new System.EventHandler(this.rbCSharp_CheckedChanged);
            // 
            // lblLanguageDescription
            // 
            this.lblLanguageDescription.AccessibleDescription = resources.GetString("lblLanguageDescription.AccessibleDescription");
            this.lblLanguageDescription.AccessibleName = resources.GetString("lblLanguageDescription.AccessibleName");
            this.lblLanguageDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLanguageDescription.Anchor")));
            this.lblLanguageDescription.AutoSize = ((bool)(resources.GetObject("lblLanguageDescription.AutoSize")));
            this.lblLanguageDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLanguageDescription.Dock")));
            this.lblLanguageDescription.Enabled = ((bool)(resources.GetObject("lblLanguageDescription.Enabled")));
            this.lblLanguageDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblLanguageDescription.Font")));
            this.lblLanguageDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblLanguageDescription.Image")));
            this.lblLanguageDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLanguageDescription.ImageAlign")));
            this.lblLanguageDescription.ImageIndex = ((int)(resources.GetObject("lblLanguageDescription.ImageIndex")));
            this.lblLanguageDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLanguageDescription.ImeMode")));
            this.lblLanguageDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblLanguageDescription.Location")));
            this.lblLanguageDescription.Name = "lblLanguageDescription";
            this.lblLanguageDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLanguageDescription.RightToLeft")));
            this.lblLanguageDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblLanguageDescription.Size")));
            this.lblLanguageDescription.TabIndex = ((int)(resources.GetObject("lblLanguageDescription.TabIndex")));
            this.lblLanguageDescription.Text = resources.GetString("lblLanguageDescription.Text");
            this.lblLanguageDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLanguageDescription.TextAlign")));
            this.lblLanguageDescription.Visible = ((bool)(resources.GetObject("lblLanguageDescription.Visible")));
            // 
            // rbVb
            // 
            this.rbVb.AccessibleDescription = resources.GetString("rbVb.AccessibleDescription");
            this.rbVb.AccessibleName = resources.GetString("rbVb.AccessibleName");
            this.rbVb.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbVb.Anchor")));
            this.rbVb.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbVb.Appearance")));
            this.rbVb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbVb.BackgroundImage")));
            this.rbVb.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbVb.CheckAlign")));
            this.rbVb.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbVb.Dock")));
            this.rbVb.Enabled = ((bool)(resources.GetObject("rbVb.Enabled")));
            this.rbVb.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbVb.FlatStyle")));
            this.rbVb.Font = ((System.Drawing.Font)(resources.GetObject("rbVb.Font")));
            this.rbVb.Image = ((System.Drawing.Image)(resources.GetObject("rbVb.Image")));
            this.rbVb.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbVb.ImageAlign")));
            this.rbVb.ImageIndex = ((int)(resources.GetObject("rbVb.ImageIndex")));
            this.rbVb.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbVb.ImeMode")));
            this.rbVb.Location = ((System.Drawing.Point)(resources.GetObject("rbVb.Location")));
            this.rbVb.Name = "rbVb";
            this.rbVb.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbVb.RightToLeft")));
            this.rbVb.Size = ((System.Drawing.Size)(resources.GetObject("rbVb.Size")));
            this.rbVb.TabIndex = ((int)(resources.GetObject("rbVb.TabIndex")));
            this.rbVb.Text = resources.GetString("rbVb.Text");
            this.rbVb.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbVb.TextAlign")));
            this.rbVb.Visible = ((bool)(resources.GetObject("rbVb.Visible")));
            this.rbVb.CheckedChanged += new System.EventHandler(this.rbVb_CheckedChanged);
            // 
            // OptionSelectionPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "OptionSelectionPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void rbCSharp_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs whenever rbCSharp is checked or unchecked, so a switch between the two buttons
            // refreshes the wizard buttons from both handlers.
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }

        private void rbVb_CheckedChanged(object sender, System.EventArgs e)
        {
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }
    }
}
