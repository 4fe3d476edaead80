/*
 * Shows the reportlet items of a report configuration in a list and lets the user add, remove,
 * reorder and configure them. When the host assigns PropertyPage, the control caches the page's
 * component and configuration, reads the default and detail page descriptions from the page Tag,
 * and subscribes to the host's initialize and apply events; initializing fills the list. Changes
 * go through ReportConfig methods, then Refresh rebuilds the list from that configuration, and
 * each button handler ends with ActivateApply on the page. A ReportModel, created on first need
 * and shared by the handlers, resolves reportlet info for the per-item property sheet built by
 * ShowPropertyPages.
 */
namespace LANSANIA.Server.Extension.Report.UI
{
    using System;
    using System.Collections;
    using System.Resources;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using LANSANIA.Adapter.Integration.UI;
    using LANSANIA.MMC.Library.Forms;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Server.Definition.Services;
    using LANSANIA.Server.Definition.Services.Common;
    using LANSANIA.Server.Extension.Report.UI.AddReportletWizard;
    using LANSANIA.Server.Extension.Report;
    using LANSANIA.Server.Extension.Report.Resources;

    [ComVisible(false)]
    public class ReportletsPropertyPage : UserControl, IPropertyPageContext, IHelpProvider
    {
        /// <summary>
        /// Set by the PropertyPage setter; the handlers and FillReportlets use it, so they depend
        /// on that setter having run first.
        /// </summary>
        private PropertyPage page;
        private Report component;
        /// <summary>
        /// Same object as page.Configuration, so edits made through it are the ones FillReportlets
        /// reads back.
        /// </summary>
        private ReportConfig config;
        private System.Windows.Forms.Label lbDefineReportlets;
        /// <summary>
        /// Null until the add, remove or configure path first needs it; it is then built from the
        /// page's CollaborationReferenceInfo and CollaborationInfo settings and reused.
        /// </summary>
        private ReportModel reportModel;
        private System.Windows.Forms.Button btnReportParameterDown;
        private System.Windows.Forms.Button btnReportParameterUp;
        private System.Windows.Forms.Button btnConfigureReportlet;
        private System.Windows.Forms.Button btnRemoveReportlets;
        private System.Windows.Forms.Button btnAddReportlets;
        private System.Windows.Forms.ListBox lstInputReportlets;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Entries from the page Tag array: index 0 here, index 1 in detailPropertyPage; their
        /// titles name the first and last pages of the reportlet sheet.
        /// </summary>
        private PropertyPageDescription defaultPropertyPage;
        private PropertyPageDescription detailPropertyPage;

        public ReportletsPropertyPage()
        {
            InitializeComponent();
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(ReportletsPropertyPage));
            this.lbDefineReportlets = new System.Windows.Forms.Label();
            this.btnReportParameterDown = new System.Windows.Forms.Button();
            this.btnReportParameterUp = new System.Windows.Forms.Button();
            this.btnConfigureReportlet = new System.Windows.Forms.Button();
            this.btnRemoveReportlets = new System.Windows.Forms.Button();
            this.btnAddReportlets = new System.Windows.Forms.Button();
            this.lstInputReportlets = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lbDefineReportlets
            // 
            this.lbDefineReportlets.AccessibleDescription = resources.GetString("lbDefineReportlets.AccessibleDescription");
            this.lbDefineReportlets.AccessibleName = resources.GetString("lbDefineReportlets.AccessibleName");
            this.lbDefineReportlets.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDefineReportlets.Anchor")));
            this.lbDefineReportlets.AutoSize = ((bool)(resources.GetObject("lbDefineReportlets.AutoSize")));
            this.lbDefineReportlets.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDefineReportlets.Dock")));
            this.lbDefineReportlets.Enabled = ((bool)(resources.GetObject("lbDefineReportlets.Enabled")));
            this.lbDefineReportlets.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDefineReportlets.Font = ((System.Drawing.Font)(resources.GetObject("lbDefineReportlets.Font")));
            this.lbDefineReportlets.Image = ((System.Drawing.Image)(resources.GetObject("lbDefineReportlets.Image")));
            this.lbDefineReportlets.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDefineReportlets.ImageAlign")));
            this.lbDefineReportlets.ImageIndex = ((int)(resources.GetObject("lbDefineReportlets.ImageIndex")));
            this.lbDefineReportlets.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDefineReportlets.ImeMode")));
            this.lbDefineReportlets.Location = ((System.Drawing.Point)(resources.GetObject("lbDefineReportlets.Location")));
            this.lbDefineReportlets.Name = "lbDefineReportlets";
            this.lbDefineReportlets.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDefineReportlets.RightToLeft")));
            this.lbDefineReportlets.Size = ((System.Drawing.Size)(resources.GetObject("lbDefineReportlets.Size")));
            this.lbDefineReportlets.TabIndex = ((int)(resources.GetObject("lbDefineReportlets.TabIndex")));
            this.lbDefineReportlets.Text = resources.GetString("lbDefineReportlets.Text");
            this.lbDefineReportlets.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDefineReportlets.TextAlign")));
            this.lbDefineReportlets.Visible = ((bool)(resources.GetObject("lbDefineReportlets.Visible")));
            // 
            // btnReportParameterDown
            // 
            this.btnReportParameterDown.AccessibleDescription = resources.GetString("btnReportParameterDown.AccessibleDescription");
            this.btnReportParameterDown.AccessibleName = resources.GetString("btnReportParameterDown.AccessibleName");
            this.btnReportParameterDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnReportParameterDown.Anchor")));
            this.btnReportParameterDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportParameterDown.BackgroundImage")));
            this.btnReportParameterDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnReportParameterDown.Dock")));
            this.btnReportParameterDown.Enabled = ((bool)(resources.GetObject("btnReportParameterDown.Enabled")));
            this.btnReportParameterDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnReportParameterDown.FlatStyle")));
            this.btnReportParameterDown.Font = ((System.Drawing.Font)(resources.GetObject("btnReportParameterDown.Font")));
            this.btnReportParameterDown.Image = ((System.Drawing.Image)(resources.GetObject("btnReportParameterDown.Image")));
            this.btnReportParameterDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterDown.ImageAlign")));
            this.btnReportParameterDown.ImageIndex = ((int)(resources.GetObject("btnReportParameterDown.ImageIndex")));
            this.btnReportParameterDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnReportParameterDown.ImeMode")));
            this.btnReportParameterDown.Location = ((System.Drawing.Point)(resources.GetObject("btnReportParameterDown.Location")));
            this.btnReportParameterDown.Name = "btnReportParameterDown";
            this.btnReportParameterDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnReportParameterDown.RightToLeft")));
            this.btnReportParameterDown.Size = ((System.Drawing.Size)(resources.GetObject("btnReportParameterDown.Size")));
            this.btnReportParameterDown.TabIndex = ((int)(resources.GetObject("btnReportParameterDown.TabIndex")));
            this.btnReportParameterDown.Text = resources.GetString("btnReportParameterDown.Text");
            this.btnReportParameterDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterDown.TextAlign")));
            this.btnReportParameterDown.Visible = ((bool)(resources.GetObject("btnReportParameterDown.Visible")));
            this.btnReportParameterDown.Click += new System.EventHandler(this.OnReportletDownClicked);
            // 
            // btnReportParameterUp
            // 
            this.btnReportParameterUp.AccessibleDescription = resources.GetString("btnReportParameterUp.AccessibleDescription");
            this.btnReportParameterUp.AccessibleName = resources.GetString("btnReportParameterUp.AccessibleName");
            this.btnReportParameterUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnReportParameterUp.Anchor")));
            this.btnReportParameterUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnReportParameterUp.BackgroundImage")));
            this.btnReportParameterUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnReportParameterUp.Dock")));
            this.btnReportParameterUp.Enabled = ((bool)(resources.GetObject("btnReportParameterUp.Enabled")));
            this.btnReportParameterUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnReportParameterUp.FlatStyle")));
            this.btnReportParameterUp.Font = ((System.Drawing.Font)(resources.GetObject("btnReportParameterUp.Font")));
            this.btnReportParameterUp.Image = ((System.Drawing.Image)(resources.GetObject("btnReportParameterUp.Image")));
            this.btnReportParameterUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterUp.ImageAlign")));
            this.btnReportParameterUp.ImageIndex = ((int)(resources.GetObject("btnReportParameterUp.ImageIndex")));
            this.btnReportParameterUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnReportParameterUp.ImeMode")));
            this.btnReportParameterUp.Location = ((System.Drawing.Point)(resources.GetObject("btnReportParameterUp.Location")));
            this.btnReportParameterUp.Name = "btnReportParameterUp";
            this.btnReportParameterUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnReportParameterUp.RightToLeft")));
            this.btnReportParameterUp.Size = ((System.Drawing.Size)(resources.GetObject("btnReportParameterUp.Size")));
            this.btnReportParameterUp.TabIndex = ((int)(resources.GetObject("btnReportParameterUp.TabIndex")));
            this.btnReportParameterUp.Text = resources.GetString("btnReportParameterUp.Text");
            this.btnReportParameterUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnReportParameterUp.TextAlign")));
            this.btnReportParameterUp.Visible = ((bool)(resources.GetObject("btnReportParameterUp.Visible")));
            this.btnReportParameterUp.Click += new System.EventHandler(this.OnReportletUpClicked);
            // 
            // btnConfigureReportlet
            // 
            this.btnConfigureReportlet.AccessibleDescription = resources.GetString("btnConfigureReportlet.AccessibleDescription");
            this.btnConfigureReportlet.AccessibleName = resources.GetString("btnConfigureReportlet.AccessibleName");
            this.btnConfigureReportlet.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnConfigureReportlet.Anchor")));
            this.btnConfigureReportlet.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfigureReportlet.BackgroundImage")));
            this.btnConfigureReportlet.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnConfigureReportlet.Dock")));
            this.btnConfigureReportlet.Enabled = ((bool)(resources.GetObject("btnConfigureReportlet.Enabled")));
            this.btnConfigureReportlet.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnConfigureReportlet.FlatStyle")));
            this.btnConfigureReportlet.Font = ((System.Drawing.Font)(resources.GetObject("btnConfigureReportlet.Font")));
            this.btnConfigureReportlet.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigureReportlet.Image")));
            this.btnConfigureReportlet.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigureReportlet.ImageAlign")));
            this.btnConfigureReportlet.ImageIndex = ((int)(resources.GetObject("btnConfigureReportlet.ImageIndex")));
            this.btnConfigureReportlet.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnConfigureReportlet.ImeMode")));
            this.btnConfigureReportlet.Location = ((System.Drawing.Point)(resources.GetObject("btnConfigureReportlet.Location")));
            this.btnConfigureReportlet.Name = "btnConfigureReportlet";
            this.btnConfigureReportlet.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnConfigureReportlet.RightToLeft")));
            this.btnConfigureReportlet.Size = ((System.Drawing.Size)(resources.GetObject("btnConfigureReportlet.Size")));
            this.btnConfigureReportlet.TabIndex = ((int)(resources.GetObject("btnConfigureReportlet.TabIndex")));
            this.btnConfigureReportlet.Text = resources.GetString("btnConfigureReportlet.Text");
            this.btnConfigureReportlet.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigureReportlet.TextAlign")));
            this.btnConfigureReportlet.Visible = ((bool)(resources.GetObject("btnConfigureReportlet.Visible")));
            this.btnConfigureReportlet.Click += new System.EventHandler(this.OnConfigureReportletClicked);
            // 
            // btnRemoveReportlets
            // 
            this.btnRemoveReportlets.AccessibleDescription = resources.GetString("btnRemoveReportlets.AccessibleDescription");
            this.btnRemoveReportlets.AccessibleName = resources.GetString("btnRemoveReportlets.AccessibleName");
            this.btnRemoveReportlets.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRemoveReportlets.Anchor")));
            this.btnRemoveReportlets.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveReportlets.BackgroundImage")));
            this.btnRemoveReportlets.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRemoveReportlets.Dock")));
            this.btnRemoveReportlets.Enabled = ((bool)(resources.GetObject("btnRemoveReportlets.Enabled")));
            this.btnRemoveReportlets.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRemoveReportlets.FlatStyle")));
            this.btnRemoveReportlets.Font = ((System.Drawing.Font)(resources.GetObject("btnRemoveReportlets.Font")));
            this.btnRemoveReportlets.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveReportlets.Image")));
            this.btnRemoveReportlets.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveReportlets.ImageAlign")));
            this.btnRemoveReportlets.ImageIndex = ((int)(resources.GetObject("btnRemoveReportlets.ImageIndex")));
            this.btnRemoveReportlets.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRemoveReportlets.ImeMode")));
            this.btnRemoveReportlets.Location = ((System.Drawing.Point)(resources.GetObject("btnRemoveReportlets.Location")));
            this.btnRemoveReportlets.Name = "btnRemoveReportlets";
            this.btnRemoveReportlets.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRemoveReportlets.RightToLeft")));
            this.btnRemoveReportlets.Size = ((System.Drawing.Size)(resources.GetObject("btnRemoveReportlets.Size")));
            this.btnRemoveReportlets.TabIndex = ((int)(resources.GetObject("btnRemoveReportlets.TabIndex")));
            this.btnRemoveReportlets.Text = resources.GetString("btnRemoveReportlets.Text");
            this.btnRemoveReportlets.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveReportlets.TextAlign")));
            this.btnRemoveReportlets.Visible = ((bool)(resources.GetObject("btnRemoveReportlets.Visible")));
            this.btnRemoveReportlets.Click += new System.EventHandler(this.OnRemoveReportletsClicked);
            // 
            // btnAddReportlets
            // 
            this.btnAddReportlets.AccessibleDescription = resources.GetString("btnAddReportlets.AccessibleDescription");
            this.btnAddReportlets.AccessibleName = resources.GetString("btnAddReportlets.AccessibleName");
            this.btnAddReportlets.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAddReportlets.Anchor")));
            this.btnAddReportlets.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddReportlets.BackgroundImage")));
            this.btnAddReportlets.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAddReportlets.Dock")));
            this.btnAddReportlets.Enabled = ((bool)(resources.GetObject("btnAddReportlets.Enabled")));
            this.btnAddReportlets.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAddReportlets.FlatStyle")));
            this.btnAddReportlets.Font = ((System.Drawing.Font)(resources.GetObject("btnAddReportlets.Font")));
            this.btnAddReportlets.Image = ((System.Drawing.Image)(resources.GetObject("btnAddReportlets.Image")));
            this.btnAddReportlets.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddReportlets.ImageAlign")));
            this.btnAddReportlets.ImageIndex = ((int)(resources.GetObject("btnAddReportlets.ImageIndex")));
            this.btnAddReportlets.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAddReportlets.ImeMode")));
            this.btnAddReportlets.Location = ((System.Drawing.Point)(resources.GetObject("btnAddReportlets.Location")));
            this.btnAddReportlets.Name = "btnAddReportlets";
            this.btnAddReportlets.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAddReportlets.RightToLeft")));
            this.btnAddReportlets.Size = ((System.Drawing.Size)(resources.GetObject("btnAddReportlets.Size")));
            this.btnAddReportlets.TabIndex = ((int)(resources.GetObject("btnAddReportlets.TabIndex")));
            this.btnAddReportlets.Text = resources.GetString("btnAddReportlets.Text");
            this.btnAddReportlets.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddReportlets.TextAlign")));
            this.btnAddReportlets.Visible = ((bool)(resources.GetObject("btnAddReportlets.Visible")));
            this.btnAddReportlets.Click += new System.EventHandler(this.OnAddReportletsClicked);
            // 
            // lstInputReportlets
            // 
            this.lstInputReportlets.AccessibleDescription = resources.GetString("lstInputReportlets.AccessibleDescription");
            this.lstInputReportlets.AccessibleName = resources.GetString("lstInputReportlets.AccessibleName");
            this.lstInputReportlets.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstInputReportlets.Anchor")));
            this.lstInputReportlets.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstInputReportlets.BackgroundImage")));
            this.lstInputReportlets.ColumnWidth = ((int)(resources.GetObject("lstInputReportlets.ColumnWidth")));
            this.lstInputReportlets.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstInputReportlets.Dock")));
            this.lstInputReportlets.Enabled = ((bool)(resources.GetObject("lstInputReportlets.Enabled")));
            this.lstInputReportlets.Font = ((System.Drawing.Font)(resources.GetObject("lstInputReportlets.Font")));
            this.lstInputReportlets.HorizontalExtent = ((int)(resources.GetObject("lstInputReportlets.HorizontalExtent")));
            this.lstInputReportlets.HorizontalScrollbar = ((bool)(resources.GetObject("lstInputReportlets.HorizontalScrollbar")));
            this.lstInputReportlets.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstInputReportlets.ImeMode")));
            this.lstInputReportlets.IntegralHeight = ((bool)(resources.GetObject("lstInputReportlets.IntegralHeight")));
            this.lstInputReportlets.ItemHeight = ((int)(resources.GetObject("lstInputReportlets.ItemHeight")));
            this.lstInputReportlets.Location = ((System.Drawing.Point)(resources.GetObject("lstInputReportlets.Location")));
            this.lstInputReportlets.Name = "lstInputReportlets";
            this.lstInputReportlets.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstInputReportlets.RightToLeft")));
            this.lstInputReportlets.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstInputReportlets.ScrollAlwaysVisible")));
            this.lstInputReportlets.Size = ((System.Drawing.Size)(resources.GetObject("lstInputReportlets.Size")));
            this.lstInputReportlets.TabIndex = ((int)(resources.GetObject("lstInputReportlets.TabIndex")));
            this.lstInputReportlets.Visible = ((bool)(resources.GetObject("lstInputReportlets.Visible")));
            this.lstInputReportlets.SelectedIndexChanged += new System.EventHandler(this.OnInputReportletsSelectedIndexChanged);
            // 
            // ReportletsPropertyPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.btnReportParameterDown);
            this.Controls.Add(this.btnReportParameterUp);
            this.Controls.Add(this.btnConfigureReportlet);
            this.Controls.Add(this.btnRemoveReportlets);
            this.Controls.Add(this.btnAddReportlets);
            this.Controls.Add(this.lstInputReportlets);
            this.Controls.Add(this.lbDefineReportlets);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ReportletsPropertyPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
        #endregion

        #region IHelpProvider Members
        string IHelpProvider.GetHelpFile
        {
            get
            {
                // Goes one directory up from the executing assembly's folder into doc;
                // ShowPropertyPages builds the same path for its sheet.
                return System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "..\\doc\\Administrator.chm");
            }
        }

        string IHelpProvider.GetHelpLink
        {
            get
            {
                return Res.GetString("HelpFile.Reportlet.PropertyPage");
            }
        }
        #endregion

        #region public Properties


        public PropertyPage PropertyPage
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
                // Both casts throw InvalidCastException if the host passes a different component
                // or configuration type.
                component = (Report)page.Component;
                config = (ReportConfig)page.Configuration;
                // Runs before the event subscriptions so the page descriptions are in place before
                // initialization can open a sheet.
                SetDefaultPropertyPages();
                page.OnApplyEvent += new EventHandler(this.OnApply);
                page.OnInitializeFormEvent += new EventHandler(this.OnInitForm);
            }
        }


        #endregion

        #region Wizard Events
        /// <summary>
        /// Fills the list when the host initializes the form, since the configuration is not read
        /// at construction.
        /// </summary>
        void OnInitForm(object sender, EventArgs e)
        {
            FillReportlets();
        }

        /// <summary>
        /// Nothing to copy on apply: every edit already went straight into the page's ReportConfig.
        /// </summary>
        void OnApply(object sender, EventArgs e)
        {
        }

        public void OnWizardPageCanceled(object sender, EventArgs e)
        {
        }
        public void OnWizardPageClosed(object sender, EventArgs e)
        {
        }
        #endregion

        #region private user events
        private void OnConfigureReportletClicked(object sender, System.EventArgs e)
        {
            // The sheet serves one item, so it opens only with exactly one selection; the list is
            // refreshed afterwards because the sheet receives the configuration and may change
            // items.
            if (lstInputReportlets.SelectedIndices.Count == 1)
            {
                ShowPropertyPages();
            }

            this.Refresh();
            page.ActivateApply();
        }

        private void OnAddReportletsClicked(object sender, System.EventArgs e)
        {
            // Uses the as cast for the reference info but a hard cast for CollaborationInfo, which
            // throws if that setting holds another type.
            if (reportModel == null)
                reportModel = new ReportModel(page.Settings["CollaborationReferenceInfo"] as CollaborationReferenceInfo, (CollaborationInfo)this.PropertyPage.Settings["CollaborationInfo"]);

            // Removing first lets the Add store the current model under the same key instead of
            // colliding with an earlier entry.
            this.page.Settings.Remove("ReportModel");
            this.page.Settings.Add("ReportModel", reportModel);

            ReportletInfo reportletInfo;
            ApplicationInfo applicationInfo;
            EntityInfo entityInfo;
            CompositeReportletInfo compositeReportletInfo = null;

            // The wizard gets the model plus the context settings copied from this page; its
            // results come back through its own Settings.
            LANSANIA.Server.Extension.Report.UI.AddReportletWizard.WizardForm frm = new WizardForm();
            frm.Settings.Add("ReportModel", reportModel);
            frm.Settings.Add("CollaborationInfo", this.PropertyPage.Settings["CollaborationInfo"]);
            frm.Settings.Add("AssembliesProxy", this.PropertyPage.Settings["AssembliesProxy"]);
            frm.Settings.Add("ReportInfo", this.PropertyPage.Settings["ReportInfo"]);
            frm.Settings.Add("CollaborationReferenceInfo", this.PropertyPage.Settings["CollaborationReferenceInfo"]);
            frm.Settings.Add("ServerService", this.PropertyPage.Settings["ServerService"]);
            CorrelationInfo correlation;
            string correlationName;
            string integrationMethodName;
            int reportletIndex;

            // A cancelled wizard changes nothing; ActivateApply still runs below.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                integrationMethodName = frm.Settings["IntegrationMethodName"] as string;
                reportletInfo = frm.Settings["Reportlet"] as ReportletInfo;
                applicationInfo = frm.Settings["Application"] as ApplicationInfo;
                entityInfo = frm.Settings["Entity"] as EntityInfo;
                compositeReportletInfo = frm.Settings["CompositeReportlet"] as CompositeReportletInfo;
                correlation = frm.Settings["Correlation"] as CorrelationInfo;
                // Stays empty when the wizard returned no correlation.
                correlationName = "";

                if (correlation != null)
                {
                    correlationName = correlation.Name;
                }

                string displayName = frm.Settings["DisplayName"] as string;
                frm = null;

                // A plain reportlet also needs the wizard's Entity and Application results for
                // their names; otherwise the composite result is added.
                if (reportletInfo != null)
                {
                    reportletIndex = config.AddReportletItem(reportletInfo, entityInfo.Name, applicationInfo.Name, correlationName, integrationMethodName, displayName);
                }
                else
                {
                    reportletIndex = config.AddReportletItem(compositeReportletInfo, correlationName, integrationMethodName, displayName);
                }
                this.PropertyPage.PageChangeRequest(typeof(ReportLayoutPropertyPage));
                this.PropertyPage.PageChangeRequest(typeof(ReportletsPropertyPage));

                // Refresh rebuilds the list so the index returned by AddReportletItem is valid,
                // then the new item is selected and its sheet opened at once.
                this.Refresh();
                lstInputReportlets.SelectedIndex = reportletIndex;
                this.ShowPropertyPages();
            }
            page.ActivateApply();
            this.Refresh();

        }
        private void OnRemoveReportletsClicked(object sender, System.EventArgs e)
        {
            string msg = Res.GetString("PropertyPage.ReportletsPropertyPage");
            // The resource text is a format string taking the number of selected items.
            string strConfirm = string.Format(msg, lstInputReportlets.SelectedItems.Count);
            // Button2 makes No the default, so Enter does not delete.
            DialogResult res = MessageBox.Show(this, strConfirm, Res.GetString("PropertyPage.ReportletsPropertyPage.Caption"), MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);


            if (res == DialogResult.Yes)
            {
                if (this.reportModel == null)
                {
                    reportModel = new ReportModel(this.PropertyPage.Settings["CollaborationReferenceInfo"] as CollaborationReferenceInfo, (CollaborationInfo)this.PropertyPage.Settings["CollaborationInfo"]);
                }
                ReportConfig.ReportletItem reportletItem;

                // List positions match ReportLetList because FillReportlets adds items in that
                // order; only the item at SelectedIndex is removed.
                reportletItem = (ReportConfig.ReportletItem)config.ReportLetList[lstInputReportlets.SelectedIndex];
                // A composite reportlet is also removed from the model by caption so the model and
                // the configuration agree.
                if (reportletItem.ReportletType == ReportConfig.ReportletType.CompositeReportlet)
                {
                    reportModel.RemoveCompositeReportletInfo(reportletItem.ReportletCaption);
                }
                config.RemoveReportletItem(lstInputReportlets.SelectedIndex);
                this.Refresh();
            }
            page.ActivateApply();
        }

        private void OnReportletUpClicked(object sender, System.EventArgs e)
        {
            // Needs at least two items and a selection; the first selected index is the one moved.
            if (lstInputReportlets.Items.Count > 1)
            {
                if (lstInputReportlets.SelectedItems.Count > 0)
                {
                    int actualItemIndex = lstInputReportlets.SelectedIndices[0];
                    // Index 0 cannot go up; for index 2, ChangeReportletItem(2, 1) runs and the
                    // selection follows to 1.
                    if (actualItemIndex > 0)
                    {
                        config.ChangeReportletItem(actualItemIndex, actualItemIndex - 1);
                        // Refresh restores the old index, so the selection is set again afterwards
                        // to keep it on the moved item.
                        Refresh();
                        lstInputReportlets.SelectedIndex = actualItemIndex - 1;
                    }
                }
            }
            page.ActivateApply();
        }

        private void OnReportletDownClicked(object sender, System.EventArgs e)
        {
            if (lstInputReportlets.Items.Count > 1)
            {
                if (lstInputReportlets.SelectedItems.Count > 0)
                {
                    int actualItemIndex = lstInputReportlets.SelectedIndices[0];
                    // The last index cannot go down; with three items, index 2 stays, while index
                    // 1 leads to ChangeReportletItem(1, 2).
                    if (actualItemIndex < (lstInputReportlets.Items.Count - 1))
                    {
                        config.ChangeReportletItem(actualItemIndex, actualItemIndex + 1);
                        Refresh();
                        lstInputReportlets.SelectedIndex = actualItemIndex + 1;
                    }
                }
            }
            page.ActivateApply();
        }

        /// <summary>
        /// Configure needs exactly one selected item; remove, up and down need at least one.
        /// </summary>
        private void OnInputReportletsSelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool bItemSelected = lstInputReportlets.SelectedItems.Count > 0;
            bool bSingleSelection = lstInputReportlets.SelectedItems.Count == 1;
            btnConfigureReportlet.Enabled = bSingleSelection;
            btnRemoveReportlets.Enabled = bItemSelected;
            btnReportParameterUp.Enabled = bItemSelected;
            btnReportParameterDown.Enabled = bItemSelected;
        }
        #endregion

        #region private methods
        private void SetDefaultPropertyPages()
        {
            // A Tag that is not a PropertyPageDescription array leaves both descriptions null; an
            // array with one entry leaves only the detail one null.
            PropertyPageDescription[] pageDesc = page.Tag as PropertyPageDescription[];
            if (pageDesc != null)
            {
                if (pageDesc.Length > 0)
                {
                    defaultPropertyPage = pageDesc[0];
                }

                if (pageDesc.Length > 1)
                {
                    detailPropertyPage = pageDesc[1];
                }
            }
        }

        /// <summary>
        /// Builds a modal sheet for the selected item in this order: default page, for composites
        /// the adapter configurator pages, the parameters page, then the detail page.
        /// </summary>
        private void ShowPropertyPages()
        {
            ComponentConfiguratorUI configurator = null;
            ArrayList pageList;
            PropertySheet sheet = new PropertySheet();
            IntegrationMethodInfo methodInfo;
            PropertyPage newPage;
            ReportletInfo reportletInfo = null;
            CompositeReportletInfo compositeReportletInfo = null;
            // Set when an unconfigured composite should open directly on its first adapter page.
            bool forceConfigPageVisible = false;

            sheet.HelpFile = System.IO.Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "..\\doc\\Administrator.chm");
            sheet.HelpLink = "default.htm";

            if (reportModel == null)
                reportModel = new ReportModel((CollaborationReferenceInfo)page.Settings["CollaborationReferenceInfo"], (CollaborationInfo)this.PropertyPage.Settings["CollaborationInfo"]);


            // List entries are the ReportletItem objects FillReportlets added, so the cast keeps
            // the item that drives every branch below.
            ReportConfig.ReportletItem reportletItem = lstInputReportlets.SelectedItem as ReportConfig.ReportletItem;
            try
            {
                if (reportletItem.ReportletType == ReportConfig.ReportletType.Reportlet)
                {
                    reportletInfo = reportModel.GetReportletInfo(reportletItem.ApplicationName, reportletItem.EntityName, reportletItem.ReportletCaption);
                    // The item's IntegrationMethodName picks the method whose DisplayName titles
                    // the sheet.
                    methodInfo = reportletInfo.IntegrationMethodInfos[reportletItem.IntegrationMethodName];
                }
                else
                {
                    compositeReportletInfo = reportModel.GetCompositeReportletInfo(reportletItem.ReportletCaption);
                    methodInfo = compositeReportletInfo.IntegrationMethodInfos[reportletItem.IntegrationMethodName];
                }

                pageList = new ArrayList();

                newPage = new PropertyPage(defaultPropertyPage.Title, null);


                if (reportletItem.ReportletType == ReportConfig.ReportletType.Reportlet)
                {
                    newPage.ControlType = typeof(DefaultPage);
                    newPage.Component = reportletInfo;
                    newPage.Tag = reportletItem;
                }
                else
                {
                    newPage.ControlType = typeof(CompositeReportletDefaultPage);
                    newPage.Component = compositeReportletInfo;
                    newPage.Tag = reportletItem;
                }
                pageList.Add(newPage);

                if (reportletItem.ReportletType == ReportConfig.ReportletType.CompositeReportlet)
                {
                    // A failure while building the configurator only warns; the sheet still opens,
                    // without adapter pages.
                    try
                    {
                        string strConfig = reportModel.GetCompositeReportletConfiguration(reportletItem.ReportletCaption);
                        // The stored configuration string and IsConfigured flag seed the
                        // configurator, which reads the result back after the sheet closes.
                        configurator = new ComponentConfiguratorUI(null, compositeReportletInfo.Reference as LANSANIA.Adapter.Integration.Runtime.ComponentBase, strConfig, compositeReportletInfo.IsConfigured);
                        configurator.PropertySheetTitle = methodInfo.Name;
                        // When not yet configured and adapter pages exist, the sheet starts on the
                        // first adapter page.
                        if (!configurator.IsConfigured && configurator.PropertyPages.Length > 0)
                        {
                            sheet.PageType = configurator.PropertyPages[0].ControlType;
                            forceConfigPageVisible = true;
                        }
                        // The configurator follows the sheet's apply, cancel and close so it knows
                        // whether the user confirmed.
                        sheet.OnApplyEvent += configurator.PropertySheetApply;
                        sheet.OnCancelEvent += configurator.PropertySheetCancel;
                        sheet.OnCloseEvent += configurator.PropertySheetClose;
                        foreach (PropertyPage adapterPage in configurator.PropertyPages)
                        {
                            pageList.Add(adapterPage);
                        }

                    }
                    catch (Exception )
                    {
                        MessageBox.Show(Res.GetString("ReportletsPropertyPage.ErrorOnShowPropertyPagesConfig"),
                         Res.GetString("ReportletsPropertyPage.ErrorOnShowPropertyPages.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }


                newPage = new PropertyPage(Res.GetString("PropertyPage.ReportletParameters.Caption"), null);
                newPage.ControlType = typeof(ReportletParametersPropertyPage);
                // The parameters page gets the report component and configuration, unlike the
                // others, which get the reportlet info.
                newPage.Component = this.component;
                newPage.Tag = reportletItem;
                newPage.Configuration = this.config;
                pageList.Add(newPage);

                newPage = new PropertyPage(detailPropertyPage.Title, null);
                if (reportletItem.ReportletType == ReportConfig.ReportletType.Reportlet)
                {
                    newPage.ControlType = typeof(DetailPage);
                    // The detail page fetches its info from the model again instead of reusing the
                    // one loaded above.
                    newPage.Component = reportModel.GetReportletInfo(reportletItem.ApplicationName, reportletItem.EntityName, reportletItem.ReportletCaption);
                }
                else
                {
                    newPage.ControlType = typeof(CompositeDetailPage);
                    newPage.Component = reportModel.GetCompositeReportletInfo(reportletItem.ReportletCaption);
                }
                newPage.Tag = reportletItem;
                newPage.Configuration = this.config;
                pageList.Add(newPage);


                // The loop variable page hides the page field within this loop.
                foreach (PropertyPage page in pageList)
                {
                    ((ArrayList)sheet.Pages).Add(page);
                }

                sheet.Text = methodInfo.DisplayName;
                // Pages inside the sheet read these settings: the method info, this configuration
                // and the report context.
                sheet.Settings.Add("IntegrationMethodInfo", methodInfo);
                sheet.Settings.Add("Configuration", this.config);
                sheet.Settings.Add("ReportInfo", this.PropertyPage.Settings["ReportInfo"]);
                sheet.Settings.Add("CollaborationReferenceInfo", this.PropertyPage.Settings["CollaborationReferenceInfo"]);
                sheet.ShowDialog(forceConfigPageVisible, this);
            }
            catch (Exception)
            {
                MessageBox.Show(
                    Res.GetString("ReportletsPropertyPage.ErrorOnShowPropertyPages"), 
                    Res.GetString("ReportletsPropertyPage.ErrorOnShowPropertyPages.Caption"),
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
            }
            finally
            {
                // Also runs after an error: a composite's new configuration goes to the model only
                // when the sheet was confirmed and the applied configuration is valid.
                if (reportletItem.ReportletType == ReportConfig.ReportletType.CompositeReportlet)
                {
                    if (configurator != null && configurator.PropertySheetConfirmed && configurator.AppliedConfigurationIsValid)
                    {
                        compositeReportletInfo.Configuration = configurator.Configuration;
                        reportModel.UpdateCompositeReportletInfo(compositeReportletInfo);
                    }
                }
                sheet.Close();
            }
        }


        #endregion

        /// <summary>
        /// The list is rebuilt on every Refresh, which keeps it in line with the configuration
        /// after each edit.
        /// </summary>
        public override void Refresh()
        {
            FillReportlets();
            base.Refresh();
        }

        private void FillReportlets()
        {
            // Restored at the end: with a previous index of 3 and three items the selection stays
            // on 0; with -1 the selection is cleared.
            int selectedIndex = lstInputReportlets.SelectedIndex;
            lstInputReportlets.Items.Clear();
            foreach (ReportConfig.ReportletItem reportletItem in ((ReportConfig)page.Configuration).ReportLetList)
            {
                lstInputReportlets.Items.Add(reportletItem);
            }
            // Up and down are left alone here; the selection change event sets them.
            if (lstInputReportlets.Items.Count > 0)
            {
                lstInputReportlets.SelectedIndex = 0;
                btnRemoveReportlets.Enabled = true;
                btnConfigureReportlet.Enabled = true;
                // this extra logic is necessary, since a .NET bug might establish a wrong selected index.
                if (lstInputReportlets.Items.Count > selectedIndex)
                    lstInputReportlets.SelectedIndex = selectedIndex;
            }
            else
            {
                btnRemoveReportlets.Enabled = false;
                btnConfigureReportlet.Enabled = false;
            }
        }
    }
}
