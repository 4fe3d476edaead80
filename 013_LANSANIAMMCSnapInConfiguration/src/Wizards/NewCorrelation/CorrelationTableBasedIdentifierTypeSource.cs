/*
 * Wizard page choosing whether manually entered source identifiers are text or numbers, kept in
 * Settings under CorrelationSourceManuallyIdentifierType. OnSetActive restores a stored value into
 * the two radio buttons and removes the key, defaulting to Number. OnWizardNext writes the current
 * choice back. Both handlers only refresh the wizard buttons.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation
{
    using LANSANIA.MMC.Library.Forms.Wizard;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class CorrelationTableBasedIdentifierTypeSource : WizardPageInterior
    {
        private RadioButton rbString;
        private RadioButton rbInteger;
        private Label lblIdentifierDescription;
        private IContainer components;

        public CorrelationTableBasedIdentifierTypeSource()
        {
            this.InitializeComponent();
            this.headerPicture.Image = Resources.Resource_Image_Correlation_Large.GetImage();
        }

        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }
            if (base.Settings.ContainsKey("CorrelationSourceManuallyIdentifierType"))
            {
                // Both buttons are set from one stored value; for example, Text checks rbString
                // and unchecks rbInteger.
                this.rbString.Checked = ((CorrelationManuallyIdentifierType) base.Settings["CorrelationSourceManuallyIdentifierType"]).Equals(CorrelationManuallyIdentifierType.Text);
                this.rbInteger.Checked = ((CorrelationManuallyIdentifierType) base.Settings["CorrelationSourceManuallyIdentifierType"]).Equals(CorrelationManuallyIdentifierType.Number);
                base.Settings.Remove("CorrelationSourceManuallyIdentifierType");
            }
            else
            {
                this.rbInteger.Enabled = true;
                this.rbInteger.Checked = true;
            }
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override bool CheckEnabled()
        {
            // Both buttons are direct children of the page and form one radio group, so this is
            // false only when neither is checked.
            return (this.rbString.Checked || this.rbInteger.Checked);
        }

        /// <summary>
        /// Each property is read one by one from the resource set. rbInteger is hard-set to
        /// checked, matching the Number default in OnSetActive.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(CorrelationTableBasedIdentifierTypeSource));
            this.rbString = new RadioButton();
            this.rbInteger = new RadioButton();
            this.lblIdentifierDescription = new Label();
            base.SuspendLayout();
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = resources.GetString("titleLabel.Text");
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Text = resources.GetString("subtitleLabel.Text");
            this.headerPanel.Name = "headerPanel";
            this.headerPicture.Name = "headerPicture";
            this.headerSeparator.Name = "headerSeparator";
            this.rbString.AccessibleDescription = resources.GetString("rbString.AccessibleDescription");
            this.rbString.AccessibleName = resources.GetString("rbString.AccessibleName");
            this.rbString.Anchor = (AnchorStyles) resources.GetObject("rbString.Anchor");
            this.rbString.Appearance = (Appearance) resources.GetObject("rbString.Appearance");
            this.rbString.BackgroundImage = (Image) resources.GetObject("rbString.BackgroundImage");
            this.rbString.CheckAlign = (ContentAlignment) resources.GetObject("rbString.CheckAlign");
            this.rbString.Dock = (DockStyle) resources.GetObject("rbString.Dock");
            this.rbString.Enabled = (bool) resources.GetObject("rbString.Enabled");
            this.rbString.FlatStyle = (FlatStyle) resources.GetObject("rbString.FlatStyle");
            this.rbString.Font = (Font) resources.GetObject("rbString.Font");
            this.rbString.Image = (Image) resources.GetObject("rbString.Image");
            this.rbString.ImageAlign = (ContentAlignment) resources.GetObject("rbString.ImageAlign");
            this.rbString.ImageIndex = (int) resources.GetObject("rbString.ImageIndex");
            this.rbString.ImeMode = (ImeMode) resources.GetObject("rbString.ImeMode");
            this.rbString.Location = (Point) resources.GetObject("rbString.Location");
            this.rbString.Name = "rbString";
            this.rbString.RightToLeft = (RightToLeft) resources.GetObject("rbString.RightToLeft");
            this.rbString.Size = (Size) resources.GetObject("rbString.Size");
            this.rbString.TabIndex = (int) resources.GetObject("rbString.TabIndex");
            this.rbString.Text = resources.GetString("rbString.Text");
            this.rbString.TextAlign = (ContentAlignment) resources.GetObject("rbString.TextAlign");
            this.rbString.Visible = (bool) resources.GetObject("rbString.Visible");
            this.rbString.CheckedChanged += new EventHandler(this.rbString_CheckedChanged);
            this.rbInteger.AccessibleDescription = resources.GetString("rbInteger.AccessibleDescription");
            this.rbInteger.AccessibleName = resources.GetString("rbInteger.AccessibleName");
            this.rbInteger.Anchor = (AnchorStyles) resources.GetObject("rbInteger.Anchor");
            this.rbInteger.Appearance = (Appearance) resources.GetObject("rbInteger.Appearance");
            this.rbInteger.BackgroundImage = (Image) resources.GetObject("rbInteger.BackgroundImage");
            this.rbInteger.CheckAlign = (ContentAlignment) resources.GetObject("rbInteger.CheckAlign");
            this.rbInteger.Checked = true;
            this.rbInteger.Dock = (DockStyle) resources.GetObject("rbInteger.Dock");
            this.rbInteger.Enabled = (bool) resources.GetObject("rbInteger.Enabled");
            this.rbInteger.FlatStyle = (FlatStyle) resources.GetObject("rbInteger.FlatStyle");
            this.rbInteger.Font = (Font) resources.GetObject("rbInteger.Font");
            this.rbInteger.Image = (Image) resources.GetObject("rbInteger.Image");
            this.rbInteger.ImageAlign = (ContentAlignment) resources.GetObject("rbInteger.ImageAlign");
            this.rbInteger.ImageIndex = (int) resources.GetObject("rbInteger.ImageIndex");
            this.rbInteger.ImeMode = (ImeMode) resources.GetObject("rbInteger.ImeMode");
            this.rbInteger.Location = (Point) resources.GetObject("rbInteger.Location");
            this.rbInteger.Name = "rbInteger";
            this.rbInteger.RightToLeft = (RightToLeft) resources.GetObject("rbInteger.RightToLeft");
            this.rbInteger.Size = (Size) resources.GetObject("rbInteger.Size");
            this.rbInteger.TabIndex = (int) resources.GetObject("rbInteger.TabIndex");
            this.rbInteger.TabStop = true;
            this.rbInteger.Text = resources.GetString("rbInteger.Text");
            this.rbInteger.TextAlign = (ContentAlignment) resources.GetObject("rbInteger.TextAlign");
            this.rbInteger.Visible = (bool) resources.GetObject("rbInteger.Visible");
            this.rbInteger.CheckedChanged += new EventHandler(this.rbInteger_CheckedChanged);
            this.lblIdentifierDescription.AccessibleDescription = resources.GetString("lblIdentifierDescription.AccessibleDescription");
            this.lblIdentifierDescription.AccessibleName = resources.GetString("lblIdentifierDescription.AccessibleName");
            this.lblIdentifierDescription.Anchor = (AnchorStyles) resources.GetObject("lblIdentifierDescription.Anchor");
            this.lblIdentifierDescription.AutoSize = (bool) resources.GetObject("lblIdentifierDescription.AutoSize");
            this.lblIdentifierDescription.Dock = (DockStyle) resources.GetObject("lblIdentifierDescription.Dock");
            this.lblIdentifierDescription.Enabled = (bool) resources.GetObject("lblIdentifierDescription.Enabled");
            this.lblIdentifierDescription.Font = (Font) resources.GetObject("lblIdentifierDescription.Font");
            this.lblIdentifierDescription.Image = (Image) resources.GetObject("lblIdentifierDescription.Image");
            this.lblIdentifierDescription.ImageAlign = (ContentAlignment) resources.GetObject("lblIdentifierDescription.ImageAlign");
            this.lblIdentifierDescription.ImageIndex = (int) resources.GetObject("lblIdentifierDescription.ImageIndex");
            this.lblIdentifierDescription.ImeMode = (ImeMode) resources.GetObject("lblIdentifierDescription.ImeMode");
            this.lblIdentifierDescription.Location = (Point) resources.GetObject("lblIdentifierDescription.Location");
            this.lblIdentifierDescription.Name = "lblIdentifierDescription";
            this.lblIdentifierDescription.RightToLeft = (RightToLeft) resources.GetObject("lblIdentifierDescription.RightToLeft");
            this.lblIdentifierDescription.Size = (Size) resources.GetObject("lblIdentifierDescription.Size");
            this.lblIdentifierDescription.TabIndex = (int) resources.GetObject("lblIdentifierDescription.TabIndex");
            this.lblIdentifierDescription.Text = resources.GetString("lblIdentifierDescription.Text");
            this.lblIdentifierDescription.TextAlign = (ContentAlignment) resources.GetObject("lblIdentifierDescription.TextAlign");
            this.lblIdentifierDescription.Visible = (bool) resources.GetObject("lblIdentifierDescription.Visible");
            base.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            base.AccessibleName = resources.GetString("$this.AccessibleName");
            base.AutoScroll = (bool) resources.GetObject("$this.AutoScroll");
            base.AutoScrollMargin = (Size) resources.GetObject("$this.AutoScrollMargin");
            base.AutoScrollMinSize = (Size) resources.GetObject("$this.AutoScrollMinSize");
            base.BackgroundImage = (Image) resources.GetObject("$this.BackgroundImage");
            base.Controls.Add(this.rbString);
            base.Controls.Add(this.rbInteger);
            base.Controls.Add(this.lblIdentifierDescription);
            base.Enabled = (bool) resources.GetObject("$this.Enabled");
            base.Font = (Font) resources.GetObject("$this.Font");
            base.ImeMode = (ImeMode) resources.GetObject("$this.ImeMode");
            base.Location = (Point) resources.GetObject("$this.Location");
            base.Name = "CorrelationTableBasedIdentifierTypeSource";
            base.RightToLeft = (RightToLeft) resources.GetObject("$this.RightToLeft");
            base.Size = (Size) resources.GetObject("$this.Size");
            base.Controls.SetChildIndex(this.headerPanel, 0);
            base.Controls.SetChildIndex(this.headerSeparator, 0);
            base.Controls.SetChildIndex(this.titleLabel, 0);
            base.Controls.SetChildIndex(this.subtitleLabel, 0);
            base.Controls.SetChildIndex(this.headerPicture, 0);
            base.Controls.SetChildIndex(this.lblIdentifierDescription, 0);
            base.Controls.SetChildIndex(this.rbInteger, 0);
            base.Controls.SetChildIndex(this.rbString, 0);
            base.ResumeLayout(false);
        }

        public override string OnWizardNext()
        {
            // Removing first lets Add succeed whether or not OnSetActive already removed the key.
            // Any selection other than String is stored as Number.
            base.Settings.Remove("CorrelationSourceManuallyIdentifierType");
            if (this.rbString.Checked)
            {
                base.Settings.Add("CorrelationSourceManuallyIdentifierType", CorrelationManuallyIdentifierType.Text);
                return base.OnWizardNext();
            }
            base.Settings.Add("CorrelationSourceManuallyIdentifierType", CorrelationManuallyIdentifierType.Number);
            return base.OnWizardNext();
        }

        private void rbInteger_CheckedChanged(object sender, EventArgs e)
        {
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
        }

        private void rbString_CheckedChanged(object sender, EventArgs e)
        {
            base.SetWizardButtons(WizardButton.Back | (this.CheckEnabled() ? WizardButton.Next : WizardButton.None));
        }
    }
}
