/*
 * Lets the user pick a source application and one of its entities for a new transformation,
 * reading the applications from the CollaborationModel held in the shared Settings. On first
 * activation the combo box is filled. Choosing an application rebuilds the entity list and selects
 * its first entry, which in turn re-evaluates the wizard buttons. Next is offered only while
 * exactly one entity is selected, and OnWizardNext then stores the chosen ApplicationInfo and
 * EntityInfo in Settings under SourceApplication and SourceEntity for the pages that follow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Diagnostics.Base;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using ApplicationItem = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation.ApplicationItem;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
    /// <summary>
    /// Allows the user to specify a source application and source entity for a new transformation.
    /// </summary>
    public class SelectSourcePage : WizardPageInterior
    {
        #region Constructors and Destructors

        /// <summary>
        /// Allows the user to specify a source application and source entity for a new transformation.
        /// </summary>
        public SelectSourcePage()
        {
            InitializeComponent();
            this.headerPicture.Image = Resource_Image_Transformation_Large.GetImage();
        }
        #endregion //Constructors and Destructors

        #region Public Members

        #region OnSetActive

        public override bool OnSetActive()
        {
            // Continue only if the base class says it's ok to do this.
            if (!base.OnSetActive())
                return false;

            collaborationModel = Settings["CollaborationModel"] as CollaborationModel;

            // Are we returning from the next screen?  
            // YES - Reset the form and destroy the configuration node we cached.
            if (Settings.ContainsKey("SourceApplication"))
            {
                // On return from the next page, the keys written by OnWizardNext are removed so
                // that it can add them again; the controls are not rebuilt, so the earlier
                // selection stays on screen.
                Settings.Remove("SourceApplication");
                Settings.Remove("SourceEntity");
            }
            else
            {
                // NO - Initialize the settings.
                this.lbEntities.Items.Clear();
                // Clear the form.
                // Reset the list of selected transformations.
                ListApplications();
            }
            // This dialog has unique enable/disable conditions.
            SetWizardButtons(CheckEnabled() ? WizardButton.Back | WizardButton.Next : WizardButton.Back);
            return true;
        }

        #endregion //OnSetActive

        #region CheckEnabled

        protected override bool CheckEnabled()
        {
            // True only when exactly one entity is selected. OnSetActive and the list handlers
            // use this to decide whether Next is offered, and Back is always offered.
            return lbEntities.SelectedItems.Count.Equals(1);
        }

        #endregion //CheckEnabled

        #region ListApplications

        /// <summary>
        /// This function loads all applications to cmbApplications.
        /// </summary>
        private void ListApplications()
        {
            // Redrawing is suspended while the list is rebuilt, and the finally block resumes it
            // even if reading the model throws.
            cmbApplications.BeginUpdate();
            try
            {
                cmbApplications.Items.Clear();

                // i is the position of each item as it is added; j keeps the position of the
                // application whose name matches a stored SourceApplication and otherwise stays 0.
                // With three applications and a match on the second, j ends as 1.
                int i = 0;
                int j = 0;
                foreach (ApplicationInfo application in ((CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.ApplicationInfos)
                {
                    ApplicationItem item = new ApplicationItem(application);
                    cmbApplications.Items.Add(item);
                    if (Settings.ContainsKey("SourceApplication") && application.Name == ((ApplicationItem)Settings["SourceApplication"]).ApplicationInfo.Name)
                    {
                        j = i;
                    }
                    i++;
                }

                // Select the first document.

                if (cmbApplications.Items.Count > 0)
                {
                    // After Clear the index is -1, so assigning j raises SelectedIndexChanged,
                    // which fills the entity list. With no applications nothing is selected, the
                    // entity list stays empty and only Back is offered.
                    cmbApplications.SelectedIndex = j;
                }
            }
            finally
            {
                cmbApplications.EndUpdate();
            }

        }

        #endregion //ListApplications

        #region ListEntities

        /// <summary>
        /// This function displays the list of available entities to users.
        /// </summary>
        private void ListEntities()
        {
            lbEntities.BeginUpdate();
            try
            {
                // Entities are read from the application currently selected in the combo box, so
                // this runs only after an application is selected; selecting the first entity
                // afterwards raises the list's own SelectedIndexChanged.
                lbEntities.Items.Clear();
                // Load the list of available entities for the selected application.



                foreach (EntityInfo entity in ((ApplicationItem)cmbApplications.SelectedItem).ApplicationInfo.EntityInfos)
                {
                    EntityItem item = new EntityItem(entity);
                    lbEntities.Items.Add(item);
                }

                // Select the first document.

                if (lbEntities.Items.Count > 0)
                    lbEntities.SetSelected(0, true);
            }
            finally
            {
                lbEntities.EndUpdate();
            }

        }

        #endregion //ListEntities

        #region OnWizardNext

        /// <summary>
        /// Both casts rely on Next being enabled only while one entity is selected, which requires
        /// a selected application. What gets stored is the underlying ApplicationInfo and
        /// EntityInfo, not the display items.
        /// </summary>
        public override string OnWizardNext()
        {
            // Remember where we are, which document we just cached, and which target documents we selected.
            Settings.Add("SourceApplication", ((ApplicationItem)cmbApplications.SelectedItem).ApplicationInfo);
            Settings.Add("SourceEntity", ((EntityItem)lbEntities.SelectedItem).EntityInfo);
            
            return base.OnWizardNext();
        }
        #endregion //OnWizardNext

        #endregion //Public

        #region Protected

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it exists; the base
            // cleanup runs in every case.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Dispose

        #endregion //Protected

        #region Private

        #region lbDocuments_SelectedIndexChanged

        /// <summary>
        /// Each change of application rebuilds the entity list and selects its first entity. The
        /// buttons are updated after the rebuild, because an application without entities leaves
        /// nothing selected and raises no selection change.
        /// </summary>
        private void cmbApplications_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListEntities();
            lbDocuments_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Shared by the entity list's selection event and the application handler, so the buttons
        /// match the selection after either change.
        /// </summary>
        private void lbDocuments_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetWizardButtons(CheckEnabled() ? WizardButton.Back | WizardButton.Next : WizardButton.Back);
        }


        #endregion //lbDocuments_SelectedIndexChanged

        #region InitializeComponent

        /// <summary>
        /// Every control's layout and text come from the resource manager by name; each
        /// SetChildIndex call moves a control to the front, so later calls are drawn on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectSourcePage));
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
            // SelectSourcePage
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
            this.Name = "SelectSourcePage";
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
        #endregion //InitializeComponent

        #region Variables

        ListBox lbEntities;
        Label lblDocument;
        Label lblSelectApplication;
        ComboBox cmbApplications;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Refreshed from Settings each time the page becomes active.
        /// </summary>
        private CollaborationModel collaborationModel = null;
        #endregion //Variables

        #endregion //Private
    }
}
