/*
 * Lets the user pick one parameter of an integration method in a new-predefined-method wizard.
 * OnSetActive reads the IntegrationMethodInfo from the shared Settings and fills the list view
 * through ListConfiguredComponents and AddIntegrationMethod. It then reselects an earlier choice
 * or selects the first row. Selection changes drive the Next button through CheckEnabled, and
 * OnWizardNext stores the chosen parameter's Name in Settings under "IntegrationMethodParam". A
 * SocketException shows a lost-server warning and disables both navigation buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod
{
    public class SelectTokenPage : WizardPageInterior
    {
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ListView lsv_Parameters;
        private System.Windows.Forms.ColumnHeader cmh_Name;
        private System.Windows.Forms.ColumnHeader cmh_Type;
        private IContainer components;

        IntegrationMethodInfo integrationMethodInfo;

        public SelectTokenPage()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            headerPicture.Image = Resource_Image_PredefinedMethod_Large.GetImage();
        }

        public override bool OnSetActive()
        {
            // Cleared before the base check and before refilling, so returning to the page does
            // not append a second copy of each parameter.
            lsv_Parameters.Items.Clear();

            if (!base.OnSetActive())
                return false;

            integrationMethodInfo = Settings["IntegrationMethodInfo"] as IntegrationMethodInfo;

            try
            {
                ListConfiguredComponents();

                // A stored entry means the page was visited before. Its value is compared with
                // each row's text and the first match is selected. The method returns true whether
                // or not a row matches, without falling back to the first row.
                if (Settings.ContainsKey("IntegrationMethodParam"))
                {
                    string token = Settings["IntegrationMethodParam"] as string;
                    foreach (ListViewItem i in lsv_Parameters.Items)
                    {
                        if (i.Text == token)
                        {
                            i.Selected = true;
                            return true;
                        }
                    }
                    return true;
                }
                else
                {
                    // First visit: preselect the first row so Next can be enabled at once. An
                    // empty list leaves nothing selected, and CheckEnabled stays false.
                    if (lsv_Parameters.Items.Count > 0)
                    {
                        lsv_Parameters.Items[0].Selected = true;
                    }
                }
            }
            catch (SocketException)
            {
                System.Windows.Forms.MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledNext);
                return false;
            }
            return true;
        }

        /// <summary>
        /// MultiSelect is off, so the count is 0 or 1, and Next is allowed only at 1.
        /// </summary>
        protected override bool CheckEnabled()
        {
            return (lsv_Parameters.SelectedItems.Count > 0);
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

        void ListConfiguredComponents()
        {
            AddIntegrationMethod(integrationMethodInfo);
        }

        /// <summary>
        /// Adds one row for each parameter whose IsRetval is false and keeps the
        /// IntegrationParameterInfo in Tag for OnWizardNext.
        /// </summary>
        private void AddIntegrationMethod(IntegrationMethodInfo integrationMethodInfo)
        {
            string imageKey = null;

            foreach (IntegrationParameterInfo item in integrationMethodInfo.IntegrationParameterInfos)
            {
                if (!item.IsRetval)
                {

                    ListViewItem newInvocation = new ListViewItem(item.DisplayName);
                    newInvocation.Tag = item;

                    // In-only gets image 1, neither in nor out gets 2, and in-and-out gets 3. An
                    // out-only parameter matches none of these and keeps the item's default image
                    // index.
                    if (item.IsIn && !item.IsOut)
                        newInvocation.ImageIndex = 1;

                    if (!item.IsIn && !item.IsOut)
                        newInvocation.ImageIndex = 2;

                    if (item.IsIn && item.IsOut)
                        newInvocation.ImageIndex = 3;

                    imageKey = item.TypeFullName;

                    // The second column shows only the text after the last dot, so "System.Int32"
                    // becomes "Int32". A name with no dot is shown whole.
                    string[] lastPart = imageKey.Split('.');
                    newInvocation.SubItems.Add((string)lastPart.GetValue(lastPart.Length - 1));
                    lsv_Parameters.Items.Add(newInvocation);
                }
            }
        }

        //inherited from WizardPageInterior
        public override string OnWizardNext()
        {
            try
            {
                // Any earlier choice is removed first, so the key is added afresh with the current
                // selection.
                if (Settings.ContainsKey("IntegrationMethodParam"))
                {
                    Settings.Remove("IntegrationMethodParam");
                }

                // Indexing SelectedItems[0] relies on Next being enabled only while CheckEnabled
                // is true.
                Settings.Add("IntegrationMethodParam", ((IntegrationParameterInfo)lsv_Parameters.SelectedItems[0].Tag).Name);
                return base.OnWizardNext();
            }
            catch (SocketException)
            {
                // On a lost connection both buttons are disabled, "ConfiguredComponent" is dropped
                // from Settings, and an empty string is returned instead of the base result.
                MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledNext);
                Settings.Remove("ConfiguredComponent");
                return "";
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectTokenPage));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lsv_Parameters = new System.Windows.Forms.ListView();
            this.cmh_Name = new System.Windows.Forms.ColumnHeader();
            this.cmh_Type = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();

            // titleLabel
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = resources.GetString("titleLabel.Text");

            // subtitleLabel
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Text = resources.GetString("subtitleLabel.Text");

            // headerPanel
            this.headerPanel.Name = "headerPanel";

            // headerPicture
            this.headerPicture.Name = "headerPicture";

            // headerSeparator
            this.headerSeparator.Name = "headerSeparator";

            // imageList1
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;

            // lsv_Parameters
            this.lsv_Parameters.AccessibleDescription = resources.GetString("lsv_Parameters.AccessibleDescription");
            this.lsv_Parameters.AccessibleName = resources.GetString("lsv_Parameters.AccessibleName");
            this.lsv_Parameters.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lsv_Parameters.Alignment")));
            this.lsv_Parameters.AllowColumnReorder = true;
            this.lsv_Parameters.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lsv_Parameters.Anchor")));
            this.lsv_Parameters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lsv_Parameters.BackgroundImage")));
            this.lsv_Parameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                              this.cmh_Name,
                                                                                              this.cmh_Type});
            this.lsv_Parameters.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lsv_Parameters.Dock")));
            this.lsv_Parameters.Enabled = ((bool)(resources.GetObject("lsv_Parameters.Enabled")));
            this.lsv_Parameters.Font = ((System.Drawing.Font)(resources.GetObject("lsv_Parameters.Font")));
            this.lsv_Parameters.FullRowSelect = true;
            this.lsv_Parameters.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lsv_Parameters.ImeMode")));
            this.lsv_Parameters.LabelWrap = ((bool)(resources.GetObject("lsv_Parameters.LabelWrap")));
            this.lsv_Parameters.Location = ((System.Drawing.Point)(resources.GetObject("lsv_Parameters.Location")));
            this.lsv_Parameters.MultiSelect = false;
            this.lsv_Parameters.Name = "lsv_Parameters";
            this.lsv_Parameters.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lsv_Parameters.RightToLeft")));
            this.lsv_Parameters.Size = ((System.Drawing.Size)(resources.GetObject("lsv_Parameters.Size")));
            this.lsv_Parameters.SmallImageList = this.imageList1;
            this.lsv_Parameters.TabIndex = ((int)(resources.GetObject("lsv_Parameters.TabIndex")));
            this.lsv_Parameters.Text = resources.GetString("lsv_Parameters.Text");
            this.lsv_Parameters.View = System.Windows.Forms.View.Details;
            this.lsv_Parameters.Visible = ((bool)(resources.GetObject("lsv_Parameters.Visible")));
            this.lsv_Parameters.SelectedIndexChanged += new System.EventHandler(this.lsv_Parameters_SelectedIndexChanged);

            // cmh_Name
            this.cmh_Name.Text = resources.GetString("cmh_Name.Text");
            this.cmh_Name.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("cmh_Name.TextAlign")));
            this.cmh_Name.Width = ((int)(resources.GetObject("cmh_Name.Width")));

            // cmh_Type
            this.cmh_Type.Text = resources.GetString("cmh_Type.Text");
            this.cmh_Type.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("cmh_Type.TextAlign")));
            this.cmh_Type.Width = ((int)(resources.GetObject("cmh_Type.Width")));

            // SelectTokenPage
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lsv_Parameters);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SelectTokenPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.Controls.SetChildIndex(this.lsv_Parameters, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private void lsv_Parameters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Back stays enabled. Next follows CheckEnabled on each selection change, including
            // when the selection is cleared.
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
        }
    }
}
