/*
 * Report-wizard page where the user picks an application from a combo box and then one of that
 * application's identity-provider entities from a list. The applications are read from the
 * CollaborationModel in the shared Settings. Choosing an application refills the entity list
 * through the combo's SelectedIndexChanged handler. Every selection change recomputes whether Next
 * is enabled, which requires exactly one selected entity. On Next the chosen ApplicationInfo and
 * EntityInfo are added to Settings. When the user returns to this page, those entries are removed
 * and the existing lists are kept.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;

using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport
{
    public class SelectionPage : WizardPageInterior
    {
        private System.Windows.Forms.Label lblDocument;
        private System.Windows.Forms.Label lblSelectApplication;
        private System.Windows.Forms.ComboBox cmbApplications;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lbEntities;
        private CollaborationModel collaborationModel;

        public SelectionPage()
        {
            InitializeComponent();
			// Done after InitializeComponent, once the page's controls exist.
			headerPicture.Image = Resources.Resource_Image_Report_Large.GetImage();
        }

        public override bool OnSetActive()
        {
            if (!base.OnSetActive())
                return false;

            collaborationModel = Settings["CollaborationModel"] as CollaborationModel;

            // An Application entry means this page was already passed with Next, so the user has
            // come back. The entries are dropped so OnWizardNext adds fresh ones, and the lists
            // keep their earlier contents and selections.
            if (Settings.ContainsKey("Application"))
            {
                Settings.Remove("Application");
                Settings.Remove("Entity");
            }
            else
            {
                // First visit: the entity list is cleared before applications are listed, and
                // selecting an application then refills it.
                lbEntities.Items.Clear();

				try
				{
					ListApplications();
				}
				catch (System.Net.Sockets.SocketException) 
				{
                    System.Windows.Forms.MessageBox.Show(this, MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(), MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString()
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);


					// With the server gone, only Cancel stays usable and activation is refused.
					SetWizardButtons(WizardButton.Cancel | WizardButton.Disabled);

					return false;
				}
            }

            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));

            return true;
        }

        /// <summary>
        /// An empty list, or an application with no identity-provider entities, gives a count of 0
        /// and keeps Next disabled.
        /// </summary>
        protected override bool CheckEnabled()
        {
            return (lbEntities.SelectedItems.Count == 1);
        }

        #region Data Binding

        private void ListApplications()
        {
            try
            {
                cmbApplications.BeginUpdate();

                cmbApplications.Items.Clear();
                ApplicationItem appItem;
                // appItemIndex starts at 0, so the first application is selected unless a stored
                // Application name matches a later one.
                int index = 0;
                int appItemIndex = 0;
                foreach (ApplicationInfo pInfo in ((CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.ApplicationInfos)
                {
                    appItem = new ApplicationItem(pInfo);
                    cmbApplications.Items.Add(appItem);

                    if (Settings.ContainsKey("Application") && pInfo.Name == ((ApplicationItem)Settings["Application"]).ApplicationInfo.Name)
                        appItemIndex = index;

                    index++;
                }
                // Setting SelectedIndex raises SelectedIndexChanged, which runs ListEntities. With
                // no applications nothing is selected and the entity list stays empty.
                if (cmbApplications.Items.Count > 0)
                    cmbApplications.SelectedIndex = appItemIndex;
            }
            finally
            {
                // EndUpdate sits in finally so the combo resumes painting even if reading the
                // model throws.
                cmbApplications.EndUpdate();
            }
        }

        private void ListEntities()
        {
            EntityItem entityItem;
            int index = 0;

            lbEntities.BeginUpdate();
            try
            {
                lbEntities.Items.Clear();
                foreach (EntityInfo entityInfo in (cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo.EntityInfos)
                {
                    // Only identity providers are listed
                    if (!entityInfo.IsIdentityProvider)
                        continue;

                    entityItem = new EntityItem(entityInfo);
                    lbEntities.Items.Add(entityItem);

                    index++;
                }
                // Selecting the first entity automatically makes CheckEnabled true whenever at
                // least one identity provider exists.
                if (lbEntities.Items.Count > 0)
                    lbEntities.SelectedIndex = 0;
            }
            finally
            {
                lbEntities.EndUpdate();
            }
        }
		#endregion

        public override string OnWizardNext()
        {
            // Stores the ApplicationInfo itself, not the ApplicationItem wrapper. Entity is added
            // only when an entity is selected.
            Settings.Add("Application", (cmbApplications.SelectedItem as ApplicationItem).ApplicationInfo);

            if (lbEntities.SelectedIndices.Count > 0)
                Settings.Add("Entity", (lbEntities.SelectedItem as EntityItem).EntityInfo);

            return base.OnWizardNext();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Entities are refilled before the buttons are recomputed, because CheckEnabled reads the
        /// new list's selection.
        /// </summary>
        private void cmbApplications_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListEntities();
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }

        private void lbDocuments_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }
 
	
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectionPage));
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
            this.lbEntities.SelectedIndexChanged += new System.EventHandler(this.lbEntities_SelectedIndexChanged);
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
            // SelectionPage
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
            this.Name = "SelectionPage";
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
        #endregion

        /// <summary>
        /// Wired in InitializeComponent to keep Next in step with the entity selection.
        /// </summary>
        private void lbEntities_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
        }
    }
}
