/*
 * A wizard page that offers one check box and keeps its state in the wizard's shared Settings
 * under "ClearLogs". On activation it restores the box from that entry if one exists, and on Next
 * it writes the current state back, so going back and forth keeps the user's choice.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportCollaboration
{
    /// <summary>
    /// Import Options
    /// </summary>
    public class ImportOptions : WizardPageInterior
    {
        /// <summary>
        /// Its Checked state is the only value this page contributes to Settings.
        /// </summary>
        private CheckBox cbClearLogs;
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportOptions"/> class.
        /// </summary>
        public ImportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when [set active].
        /// </summary>
        /// <returns></returns>
        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            this.SetWizardButtons(WizardButton.Back | WizardButton.Next);

            // On the first visit the key is absent and the box keeps the state loaded from the
            // designer resources; the stored value must be a bool for the cast.
            if (this.Settings.ContainsKey("ClearLogs"))
            {
                this.cbClearLogs.Checked = (bool)this.Settings["ClearLogs"];
            }

            // The result of this second call to the base decides whether the page activates.
            return base.OnSetActive();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when [wizard next].
        /// </summary>
        /// <returns></returns>
        public override string OnWizardNext()
        {
            // Assigning through the indexer instead of Add lets a later pass over this page
            // replace the earlier value.
            this.Settings["ClearLogs"] = this.cbClearLogs.Checked;

            return base.OnWizardNext();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources  = new System.Resources.ResourceManager(typeof(ImportOptions));
            this.cbClearLogs = new System.Windows.Forms.CheckBox();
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
            this.headerPicture.Name = "headerPicture";
            // 
            // headerSeparator
            // 
            this.headerSeparator.Name = "headerSeparator";
            // 
            // cbClearLogs
            // 
            this.cbClearLogs.AccessibleDescription = resources.GetString("cbClearLogs.AccessibleDescription");
            this.cbClearLogs.AccessibleName = resources.GetString("cbClearLogs.AccessibleName");
            this.cbClearLogs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbClearLogs.Anchor")));
            this.cbClearLogs.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbClearLogs.Appearance")));
            this.cbClearLogs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbClearLogs.BackgroundImage")));
            this.cbClearLogs.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbClearLogs.CheckAlign")));
            this.cbClearLogs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbClearLogs.Dock")));
            this.cbClearLogs.Enabled = ((bool)(resources.GetObject("cbClearLogs.Enabled")));
            this.cbClearLogs.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbClearLogs.FlatStyle")));
            this.cbClearLogs.Font = ((System.Drawing.Font)(resources.GetObject("cbClearLogs.Font")));
            this.cbClearLogs.Image = ((System.Drawing.Image)(resources.GetObject("cbClearLogs.Image")));
            this.cbClearLogs.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbClearLogs.ImageAlign")));
            this.cbClearLogs.ImageIndex = ((int)(resources.GetObject("cbClearLogs.ImageIndex")));
            this.cbClearLogs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbClearLogs.ImeMode")));
            this.cbClearLogs.Location = ((System.Drawing.Point)(resources.GetObject("cbClearLogs.Location")));
            this.cbClearLogs.Name = "cbClearLogs";
            this.cbClearLogs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbClearLogs.RightToLeft")));
            this.cbClearLogs.Size = ((System.Drawing.Size)(resources.GetObject("cbClearLogs.Size")));
            this.cbClearLogs.TabIndex = ((int)(resources.GetObject("cbClearLogs.TabIndex")));
            this.cbClearLogs.Text = resources.GetString("cbClearLogs.Text");
            this.cbClearLogs.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbClearLogs.TextAlign")));
            this.cbClearLogs.Visible = ((bool)(resources.GetObject("cbClearLogs.Visible")));
            // 
            // ImportOptions
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.cbClearLogs);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ImportOptions";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.cbClearLogs, 0);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
