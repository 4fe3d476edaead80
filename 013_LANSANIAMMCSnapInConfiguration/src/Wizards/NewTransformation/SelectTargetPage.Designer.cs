using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
    partial class SelectTargetPage
    {
        private System.Windows.Forms.Label lblDocument;
        private System.Windows.Forms.Label lblSelectApplication;
        private System.Windows.Forms.ComboBox cmbApplications;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lbEntities;

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectTargetPage));
            this.lblDocument = new System.Windows.Forms.Label();
            this.lbEntities = new System.Windows.Forms.ListBox();
            this.lblSelectApplication = new System.Windows.Forms.Label();
            this.cmbApplications = new System.Windows.Forms.ComboBox();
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
            // lblDocument
            // 
            this.lblDocument.AccessibleDescription = resources.GetString("lblDocument.AccessibleDescription");
            this.lblDocument.AccessibleName = resources.GetString("lblDocument.AccessibleName");
            this.lblDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDocument.Anchor")));
            this.lblDocument.AutoSize = ((bool)(resources.GetObject("lblDocument.AutoSize")));
            this.lblDocument.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDocument.Dock")));
            this.lblDocument.Enabled = ((bool)(resources.GetObject("lblDocument.Enabled")));
            this.lblDocument.Font = ((System.Drawing.Font)(resources.GetObject("lblDocument.Font")));
            this.lblDocument.Image = ((System.Drawing.Image)(resources.GetObject("lblDocument.Image")));
            this.lblDocument.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDocument.ImageAlign")));
            this.lblDocument.ImageIndex = ((int)(resources.GetObject("lblDocument.ImageIndex")));
            this.lblDocument.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDocument.ImeMode")));
            this.lblDocument.Location = ((System.Drawing.Point)(resources.GetObject("lblDocument.Location")));
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDocument.RightToLeft")));
            this.lblDocument.Size = ((System.Drawing.Size)(resources.GetObject("lblDocument.Size")));
            this.lblDocument.TabIndex = ((int)(resources.GetObject("lblDocument.TabIndex")));
            this.lblDocument.Text = resources.GetString("lblDocument.Text");
            this.lblDocument.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDocument.TextAlign")));
            this.lblDocument.Visible = ((bool)(resources.GetObject("lblDocument.Visible")));
            // 
            // lbEntities
            // 
            this.lbEntities.AccessibleDescription = resources.GetString("lbEntities.AccessibleDescription");
            this.lbEntities.AccessibleName = resources.GetString("lbEntities.AccessibleName");
            this.lbEntities.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbEntities.Anchor")));
            this.lbEntities.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbEntities.BackgroundImage")));
            this.lbEntities.ColumnWidth = ((int)(resources.GetObject("lbEntities.ColumnWidth")));
            this.lbEntities.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbEntities.Dock")));
            this.lbEntities.Enabled = ((bool)(resources.GetObject("lbEntities.Enabled")));
            this.lbEntities.Font = ((System.Drawing.Font)(resources.GetObject("lbEntities.Font")));
            this.lbEntities.HorizontalExtent = ((int)(resources.GetObject("lbEntities.HorizontalExtent")));
            this.lbEntities.HorizontalScrollbar = ((bool)(resources.GetObject("lbEntities.HorizontalScrollbar")));
            this.lbEntities.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbEntities.ImeMode")));
            this.lbEntities.IntegralHeight = ((bool)(resources.GetObject("lbEntities.IntegralHeight")));
            this.lbEntities.ItemHeight = ((int)(resources.GetObject("lbEntities.ItemHeight")));
            this.lbEntities.Location = ((System.Drawing.Point)(resources.GetObject("lbEntities.Location")));
            this.lbEntities.Name = "lbEntities";
            this.lbEntities.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbEntities.RightToLeft")));
            this.lbEntities.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbEntities.ScrollAlwaysVisible")));
            this.lbEntities.Size = ((System.Drawing.Size)(resources.GetObject("lbEntities.Size")));
            this.lbEntities.TabIndex = ((int)(resources.GetObject("lbEntities.TabIndex")));
            this.lbEntities.Visible = ((bool)(resources.GetObject("lbEntities.Visible")));
            this.lbEntities.SelectedIndexChanged += new System.EventHandler(this.lbDocuments_SelectedIndexChanged);
            // 
            // lblSelectApplication
            // 
            this.lblSelectApplication.AccessibleDescription = resources.GetString("lblSelectApplication.AccessibleDescription");
            this.lblSelectApplication.AccessibleName = resources.GetString("lblSelectApplication.AccessibleName");
            this.lblSelectApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelectApplication.Anchor")));
            this.lblSelectApplication.AutoSize = ((bool)(resources.GetObject("lblSelectApplication.AutoSize")));
            this.lblSelectApplication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelectApplication.Dock")));
            this.lblSelectApplication.Enabled = ((bool)(resources.GetObject("lblSelectApplication.Enabled")));
            this.lblSelectApplication.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectApplication.Font")));
            this.lblSelectApplication.Image = ((System.Drawing.Image)(resources.GetObject("lblSelectApplication.Image")));
            this.lblSelectApplication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelectApplication.ImageAlign")));
            this.lblSelectApplication.ImageIndex = ((int)(resources.GetObject("lblSelectApplication.ImageIndex")));
            this.lblSelectApplication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelectApplication.ImeMode")));
            this.lblSelectApplication.Location = ((System.Drawing.Point)(resources.GetObject("lblSelectApplication.Location")));
            this.lblSelectApplication.Name = "lblSelectApplication";
            this.lblSelectApplication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelectApplication.RightToLeft")));
            this.lblSelectApplication.Size = ((System.Drawing.Size)(resources.GetObject("lblSelectApplication.Size")));
            this.lblSelectApplication.TabIndex = ((int)(resources.GetObject("lblSelectApplication.TabIndex")));
            this.lblSelectApplication.Text = resources.GetString("lblSelectApplication.Text");
            this.lblSelectApplication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelectApplication.TextAlign")));
            this.lblSelectApplication.Visible = ((bool)(resources.GetObject("lblSelectApplication.Visible")));
            // 
            // cmbApplications
            // 
            this.cmbApplications.AccessibleDescription = resources.GetString("cmbApplications.AccessibleDescription");
            this.cmbApplications.AccessibleName = resources.GetString("cmbApplications.AccessibleName");
            this.cmbApplications.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbApplications.Anchor")));
            this.cmbApplications.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbApplications.BackgroundImage")));
            this.cmbApplications.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbApplications.Dock")));
            this.cmbApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApplications.Enabled = ((bool)(resources.GetObject("cmbApplications.Enabled")));
            this.cmbApplications.Font = ((System.Drawing.Font)(resources.GetObject("cmbApplications.Font")));
            this.cmbApplications.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbApplications.ImeMode")));
            this.cmbApplications.IntegralHeight = ((bool)(resources.GetObject("cmbApplications.IntegralHeight")));
            this.cmbApplications.ItemHeight = ((int)(resources.GetObject("cmbApplications.ItemHeight")));
            this.cmbApplications.Location = ((System.Drawing.Point)(resources.GetObject("cmbApplications.Location")));
            this.cmbApplications.MaxDropDownItems = ((int)(resources.GetObject("cmbApplications.MaxDropDownItems")));
            this.cmbApplications.MaxLength = ((int)(resources.GetObject("cmbApplications.MaxLength")));
            this.cmbApplications.Name = "cmbApplications";
            this.cmbApplications.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbApplications.RightToLeft")));
            this.cmbApplications.Size = ((System.Drawing.Size)(resources.GetObject("cmbApplications.Size")));
            this.cmbApplications.TabIndex = ((int)(resources.GetObject("cmbApplications.TabIndex")));
            this.cmbApplications.Text = resources.GetString("cmbApplications.Text");
            this.cmbApplications.Visible = ((bool)(resources.GetObject("cmbApplications.Visible")));
            this.cmbApplications.SelectedIndexChanged += new System.EventHandler(this.cmbApplications_SelectedIndexChanged);
            // 
            // SelectTargetPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblDocument);
            this.Controls.Add(this.lbEntities);
            this.Controls.Add(this.lblSelectApplication);
            this.Controls.Add(this.cmbApplications);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SelectTargetPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.cmbApplications, 0);
            this.Controls.SetChildIndex(this.lblSelectApplication, 0);
            this.Controls.SetChildIndex(this.lbEntities, 0);
            this.Controls.SetChildIndex(this.lblDocument, 0);
            this.ResumeLayout(false);
        }
    }
}
