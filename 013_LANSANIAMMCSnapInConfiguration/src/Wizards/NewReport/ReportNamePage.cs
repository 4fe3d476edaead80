/*
 * Wizard page that collects a report's display name and description; on activation it clears
 * values an earlier visit left in the shared Settings, keeps Next enabled only while the name is
 * valid, and on Next stores both texts before handing control to the base page.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using LANSANIA.MMC.Library.Forms.Wizard;

    public class ReportNamePage : WizardPageInterior
    {
        private Label lblDisplay;
        private Label lblDescription;
        private TextBox tbDescription;
        private TextBox tbDisplayName;
        private IContainer components;

        public ReportNamePage()
        {
            InitializeComponent();
            this.headerPicture.Image = Resources.Resource_Image_Report_Large.GetImage();
        }


        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
            {
                return false;
            }

            // Clearing both keys on re-entry, such as after Back, lets OnWizardNext add them
            // afresh.
            if (Settings.ContainsKey("ReportName"))
            {
                Settings.Remove("ReportName");
                Settings.Remove("Description");
            }

            // An invalid name shows Cancel instead of Next.
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Cancel));
            return true;
        }

        protected override bool CheckEnabled()
        {
            // A length of 0 or 65 fails; lengths 1 through 64 pass.
            return tbDisplayName.Text.Length <= 64 && tbDisplayName.Text.Length > 0;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(ReportNamePage));
            this.lblDisplay = new Label();
            this.lblDescription = new Label();
            this.tbDescription = new TextBox();
            this.tbDisplayName = new TextBox();
            base.SuspendLayout();
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = manager.GetString("titleLabel.Text");
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Text = manager.GetString("subtitleLabel.Text");
            this.headerPanel.Name = "headerPanel";
            this.headerPicture.Name = "headerPicture";
            this.headerSeparator.Name = "headerSeparator";
            this.lblDisplay.AccessibleDescription = manager.GetString("lblDisplay.AccessibleDescription");
            this.lblDisplay.AccessibleName = manager.GetString("lblDisplay.AccessibleName");
            this.lblDisplay.Anchor = (AnchorStyles)manager.GetObject("lblDisplay.Anchor");
            this.lblDisplay.AutoSize = (bool)manager.GetObject("lblDisplay.AutoSize");
            this.lblDisplay.Dock = (DockStyle)manager.GetObject("lblDisplay.Dock");
            this.lblDisplay.Enabled = (bool)manager.GetObject("lblDisplay.Enabled");
            this.lblDisplay.Font = (Font)manager.GetObject("lblDisplay.Font");
            this.lblDisplay.Image = (Image)manager.GetObject("lblDisplay.Image");
            this.lblDisplay.ImageAlign = (ContentAlignment)manager.GetObject("lblDisplay.ImageAlign");
            this.lblDisplay.ImageIndex = (int)manager.GetObject("lblDisplay.ImageIndex");
            this.lblDisplay.ImeMode = (ImeMode)manager.GetObject("lblDisplay.ImeMode");
            this.lblDisplay.Location = (Point)manager.GetObject("lblDisplay.Location");
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.RightToLeft = (RightToLeft)manager.GetObject("lblDisplay.RightToLeft");
            this.lblDisplay.Size = (Size)manager.GetObject("lblDisplay.Size");
            this.lblDisplay.TabIndex = (int)manager.GetObject("lblDisplay.TabIndex");
            this.lblDisplay.Text = manager.GetString("lblDisplay.Text");
            this.lblDisplay.TextAlign = (ContentAlignment)manager.GetObject("lblDisplay.TextAlign");
            this.lblDisplay.Visible = (bool)manager.GetObject("lblDisplay.Visible");
            this.lblDescription.AccessibleDescription = manager.GetString("lblDescription.AccessibleDescription");
            this.lblDescription.AccessibleName = manager.GetString("lblDescription.AccessibleName");
            this.lblDescription.Anchor = (AnchorStyles)manager.GetObject("lblDescription.Anchor");
            this.lblDescription.AutoSize = (bool)manager.GetObject("lblDescription.AutoSize");
            this.lblDescription.Dock = (DockStyle)manager.GetObject("lblDescription.Dock");
            this.lblDescription.Enabled = (bool)manager.GetObject("lblDescription.Enabled");
            this.lblDescription.Font = (Font)manager.GetObject("lblDescription.Font");
            this.lblDescription.Image = (Image)manager.GetObject("lblDescription.Image");
            this.lblDescription.ImageAlign = (ContentAlignment)manager.GetObject("lblDescription.ImageAlign");
            this.lblDescription.ImageIndex = (int)manager.GetObject("lblDescription.ImageIndex");
            this.lblDescription.ImeMode = (ImeMode)manager.GetObject("lblDescription.ImeMode");
            this.lblDescription.Location = (Point)manager.GetObject("lblDescription.Location");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.RightToLeft = (RightToLeft)manager.GetObject("lblDescription.RightToLeft");
            this.lblDescription.Size = (Size)manager.GetObject("lblDescription.Size");
            this.lblDescription.TabIndex = (int)manager.GetObject("lblDescription.TabIndex");
            this.lblDescription.Text = manager.GetString("lblDescription.Text");
            this.lblDescription.TextAlign = (ContentAlignment)manager.GetObject("lblDescription.TextAlign");
            this.lblDescription.Visible = (bool)manager.GetObject("lblDescription.Visible");
            this.tbDescription.AccessibleDescription = manager.GetString("tbDescription.AccessibleDescription");
            this.tbDescription.AccessibleName = manager.GetString("tbDescription.AccessibleName");
            this.tbDescription.Anchor = (AnchorStyles)manager.GetObject("tbDescription.Anchor");
            this.tbDescription.AutoSize = (bool)manager.GetObject("tbDescription.AutoSize");
            this.tbDescription.BackgroundImage = (Image)manager.GetObject("tbDescription.BackgroundImage");
            this.tbDescription.Dock = (DockStyle)manager.GetObject("tbDescription.Dock");
            this.tbDescription.Enabled = (bool)manager.GetObject("tbDescription.Enabled");
            this.tbDescription.Font = (Font)manager.GetObject("tbDescription.Font");
            this.tbDescription.ImeMode = (ImeMode)manager.GetObject("tbDescription.ImeMode");
            this.tbDescription.Location = (Point)manager.GetObject("tbDescription.Location");
            this.tbDescription.MaxLength = (int)manager.GetObject("tbDescription.MaxLength");
            this.tbDescription.Multiline = (bool)manager.GetObject("tbDescription.Multiline");
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.PasswordChar = (char)manager.GetObject("tbDescription.PasswordChar");
            this.tbDescription.RightToLeft = (RightToLeft)manager.GetObject("tbDescription.RightToLeft");
            this.tbDescription.ScrollBars = (ScrollBars)manager.GetObject("tbDescription.ScrollBars");
            this.tbDescription.Size = (Size)manager.GetObject("tbDescription.Size");
            this.tbDescription.TabIndex = (int)manager.GetObject("tbDescription.TabIndex");
            this.tbDescription.Text = manager.GetString("tbDescription.Text");
            this.tbDescription.TextAlign = (HorizontalAlignment)manager.GetObject("tbDescription.TextAlign");
            this.tbDescription.Visible = (bool)manager.GetObject("tbDescription.Visible");
            this.tbDescription.WordWrap = (bool)manager.GetObject("tbDescription.WordWrap");
            this.tbDisplayName.AccessibleDescription = manager.GetString("tbDisplayName.AccessibleDescription");
            this.tbDisplayName.AccessibleName = manager.GetString("tbDisplayName.AccessibleName");
            this.tbDisplayName.Anchor = (AnchorStyles)manager.GetObject("tbDisplayName.Anchor");
            this.tbDisplayName.AutoSize = (bool)manager.GetObject("tbDisplayName.AutoSize");
            this.tbDisplayName.BackgroundImage = (Image)manager.GetObject("tbDisplayName.BackgroundImage");
            this.tbDisplayName.Dock = (DockStyle)manager.GetObject("tbDisplayName.Dock");
            this.tbDisplayName.Enabled = (bool)manager.GetObject("tbDisplayName.Enabled");
            this.tbDisplayName.Font = (Font)manager.GetObject("tbDisplayName.Font");
            this.tbDisplayName.ImeMode = (ImeMode)manager.GetObject("tbDisplayName.ImeMode");
            this.tbDisplayName.Location = (Point)manager.GetObject("tbDisplayName.Location");
            this.tbDisplayName.MaxLength = (int)manager.GetObject("tbDisplayName.MaxLength");
            this.tbDisplayName.Multiline = (bool)manager.GetObject("tbDisplayName.Multiline");
            this.tbDisplayName.Name = "tbDisplayName";
            this.tbDisplayName.PasswordChar = (char)manager.GetObject("tbDisplayName.PasswordChar");
            this.tbDisplayName.RightToLeft = (RightToLeft)manager.GetObject("tbDisplayName.RightToLeft");
            this.tbDisplayName.ScrollBars = (ScrollBars)manager.GetObject("tbDisplayName.ScrollBars");
            this.tbDisplayName.Size = (Size)manager.GetObject("tbDisplayName.Size");
            this.tbDisplayName.TabIndex = (int)manager.GetObject("tbDisplayName.TabIndex");
            this.tbDisplayName.Text = manager.GetString("tbDisplayName.Text");
            this.tbDisplayName.TextAlign = (HorizontalAlignment)manager.GetObject("tbDisplayName.TextAlign");
            this.tbDisplayName.Visible = (bool)manager.GetObject("tbDisplayName.Visible");
            this.tbDisplayName.WordWrap = (bool)manager.GetObject("tbDisplayName.WordWrap");
            this.tbDisplayName.TextChanged += new EventHandler(this.tbDisplayName_TextChanged);
            base.AccessibleDescription = manager.GetString("$this.AccessibleDescription");
            base.AccessibleName = manager.GetString("$this.AccessibleName");
            this.AutoScroll = (bool)manager.GetObject("$this.AutoScroll");
            this.AutoScrollMargin = (Size)manager.GetObject("$this.AutoScrollMargin");
            this.AutoScrollMinSize = (Size)manager.GetObject("$this.AutoScrollMinSize");
            this.BackgroundImage = (Image)manager.GetObject("$this.BackgroundImage");
            base.Controls.Add(this.lblDisplay);
            base.Controls.Add(this.lblDescription);
            base.Controls.Add(this.tbDescription);
            base.Controls.Add(this.tbDisplayName);
            base.Enabled = (bool)manager.GetObject("$this.Enabled");
            this.Font = (Font)manager.GetObject("$this.Font");
            this.ImeMode = (ImeMode)manager.GetObject("$this.ImeMode");
            base.Location = (Point)manager.GetObject("$this.Location");
            base.Name = "ReportNamePage";
            this.RightToLeft = (RightToLeft)manager.GetObject("$this.RightToLeft");
            base.Size = (Size)manager.GetObject("$this.Size");
            base.Controls.SetChildIndex(this.tbDisplayName, 0);
            base.Controls.SetChildIndex(this.headerPanel, 0);
            base.Controls.SetChildIndex(this.headerSeparator, 0);
            base.Controls.SetChildIndex(this.titleLabel, 0);
            base.Controls.SetChildIndex(this.subtitleLabel, 0);
            base.Controls.SetChildIndex(this.headerPicture, 0);
            base.Controls.SetChildIndex(this.tbDescription, 0);
            base.Controls.SetChildIndex(this.lblDescription, 0);
            base.Controls.SetChildIndex(this.lblDisplay, 0);
            base.ResumeLayout(false);
        }


        private void tbDisplayName_TextChanged(object sender, EventArgs e)
        {
            // Re-checks the name on every edit, so the buttons track the text as it is typed.
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Cancel));
        }

        public override string OnWizardNext()
        {
            Settings.Add("ReportName", tbDisplayName.Text);
            Settings.Add("Description", tbDescription.Text);

            return base.OnWizardNext();
        }

    }
}
