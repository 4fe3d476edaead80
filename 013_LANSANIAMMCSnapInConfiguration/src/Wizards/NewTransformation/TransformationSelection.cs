/*
 * Wizard page where the user either reuses an existing transformation from the collaboration
 * model's list or chooses to create a new one, and the choice is recorded in the shared Settings
 * store. A "UseExistingTransformation" flag is written when leaving the page in either direction
 * and read back when it is shown again, so the radio choice survives navigation. Selecting a list
 * entry also copies the source and target application and entity infos and the code language into
 * Settings. Next and Back are recomputed through CheckEnabled after every change.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using LANSANIA.MMC.Library.Forms.Wizard;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.MMC.SnapIn.Configuration.Models;

	/// <summary>
	/// Summary description for TransformationSelection.
	/// </summary>
	public class TransformationSelection : WizardPageInterior {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbExistingTransformation;
		private System.Windows.Forms.RadioButton rbCreateTransformation;
		private System.Windows.Forms.ListBox lbTransformations;
		private System.ComponentModel.IContainer components;

		public TransformationSelection() {
			InitializeComponent();
			// Replaces the header image that InitializeComponent loads from resources, so it must
			// follow that call.
			headerPicture.Image = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Image_Transformation_Large.GetImage();
		}

		/// <summary>
		/// Defaults to reusing an existing transformation, then switches to creation when a stored
		/// flag says so or the list is empty.
		/// </summary>
		public override bool OnSetActive() {
			rbExistingTransformation.Enabled = true;
			rbExistingTransformation.Checked = true;
			if (Settings.Contains("UseExistingTransformation")) {
				// The flag is consumed on read, so a later visit that finds no flag falls back to
				// the reuse default.
				if ((bool)Settings["UseExistingTransformation"] == false) {
					rbCreateTransformation.Enabled = true;
					rbCreateTransformation.Checked = true;
				}
				Settings.Remove("UseExistingTransformation");
			}
			lbTransformations.Items.Clear();
            try {
                ListTransformations();
            } catch (System.Net.Sockets.SocketException) {
				// Leaves the buttons as they were and reports the page as not activated.
				MessageBox.Show(this, LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(), LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// An empty list leaves nothing to reuse, so creation is forced whatever the stored
			// flag said.
			if (lbTransformations.Items.Count == 0) {
				rbCreateTransformation.Enabled = true;
				rbCreateTransformation.Checked = true;
			}
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
			return true;
		}

		/// <summary>
		/// Next is allowed when creating, or when reusing with exactly one entry selected; e.g.
		/// reuse checked with nothing selected gives false.
		/// </summary>
		protected override bool CheckEnabled() {
			return (lbTransformations.SelectedItems.Count == 1 && rbExistingTransformation.Checked) || rbCreateTransformation.Checked;
		}

		public override string OnWizardNext() {
			if (rbExistingTransformation.Checked) {
                Settings.Remove("Transformation");
                Settings.Add("Transformation", lbTransformations.SelectedItem);
                Settings.Remove("UseExistingTransformation");
                Settings.Add("UseExistingTransformation", true);
				// Reusing skips the remaining pages and jumps straight to the page named
				// "CompletePage".
				return "CompletePage";
			}
			else if (rbCreateTransformation.Checked) {
				// Creating drops any selected transformation and continues to the base's next
				// page.
				Settings.Remove("Transformation");
				Settings.Remove("UseExistingTransformation");
                Settings.Add("UseExistingTransformation", false);
			}
			// If neither radio button is checked, Settings is left unchanged.
			return base.OnWizardNext();
		}

        /// <summary>
        /// Writes the same entries as Next so that OnSetActive restores the choice when the user
        /// returns here; unlike Next, any state other than reuse counts as creation.
        /// </summary>
        public override string OnWizardBack() {
            if (rbExistingTransformation.Checked) {
                Settings.Remove("Transformation");
                Settings.Add("Transformation", lbTransformations.SelectedItem);
                Settings.Remove("UseExistingTransformation");
                Settings.Add("UseExistingTransformation", true);
            }
            else {
                Settings.Remove("Transformation");
                Settings.Remove("UseExistingTransformation");
                Settings.Add("UseExistingTransformation", false);
            }

            return base.OnWizardBack();
        }

        private void ListTransformations() {
            LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel model = Settings["CollaborationModel"] as LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel;

			try {
                // Repainting is suspended during the fill, and EndUpdate sits in finally so a
                // failing enumeration, such as a lost connection passed up to OnSetActive, still
                // resumes drawing.
                lbTransformations.BeginUpdate();
                lbTransformations.Items.Clear();
                // Each TransformationInfo is wrapped in a TransformationItem, which the selection
                // handler later unwraps.
                foreach (LANSANIA.Server.Definition.Models.TransformationInfo transformationInfo in ((LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.TransformationInfos) {
                    TransformationItem transformationItem = new TransformationItem(transformationInfo);
					lbTransformations.Items.Add(transformationItem);
				}
				if (lbTransformations.Items.Count > 0) {
					// Select gives the list focus but picks no item, so with reuse checked Next
					// stays disabled until the user chooses one.
					lbTransformations.Select();
				}
				else {
					rbExistingTransformation.Checked = false;
                    rbCreateTransformation.Enabled = true;
					rbCreateTransformation.Checked = true;
				}
			}
			finally {
				lbTransformations.EndUpdate();
			}
        }

        #region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TransformationSelection));
            this.rbExistingTransformation = new System.Windows.Forms.RadioButton();
            this.lbTransformations = new System.Windows.Forms.ListBox();
            this.rbCreateTransformation = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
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
            // rbExistingTransformation
            // 
            this.rbExistingTransformation.AccessibleDescription = resources.GetString("rbExistingTransformation.AccessibleDescription");
            this.rbExistingTransformation.AccessibleName = resources.GetString("rbExistingTransformation.AccessibleName");
            this.rbExistingTransformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbExistingTransformation.Anchor")));
            this.rbExistingTransformation.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbExistingTransformation.Appearance")));
            this.rbExistingTransformation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbExistingTransformation.BackgroundImage")));
            this.rbExistingTransformation.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbExistingTransformation.CheckAlign")));
            this.rbExistingTransformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbExistingTransformation.Dock")));
            this.rbExistingTransformation.Enabled = ((bool)(resources.GetObject("rbExistingTransformation.Enabled")));
            this.rbExistingTransformation.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbExistingTransformation.FlatStyle")));
            this.rbExistingTransformation.Font = ((System.Drawing.Font)(resources.GetObject("rbExistingTransformation.Font")));
            this.rbExistingTransformation.Image = ((System.Drawing.Image)(resources.GetObject("rbExistingTransformation.Image")));
            this.rbExistingTransformation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbExistingTransformation.ImageAlign")));
            this.rbExistingTransformation.ImageIndex = ((int)(resources.GetObject("rbExistingTransformation.ImageIndex")));
            this.rbExistingTransformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbExistingTransformation.ImeMode")));
            this.rbExistingTransformation.Location = ((System.Drawing.Point)(resources.GetObject("rbExistingTransformation.Location")));
            this.rbExistingTransformation.Name = "rbExistingTransformation";
            this.rbExistingTransformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbExistingTransformation.RightToLeft")));
            this.rbExistingTransformation.Size = ((System.Drawing.Size)(resources.GetObject("rbExistingTransformation.Size")));
            this.rbExistingTransformation.TabIndex = ((int)(resources.GetObject("rbExistingTransformation.TabIndex")));
            this.rbExistingTransformation.Text = resources.GetString("rbExistingTransformation.Text");
            this.rbExistingTransformation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbExistingTransformation.TextAlign")));
            this.rbExistingTransformation.Visible = ((bool)(resources.GetObject("rbExistingTransformation.Visible")));
            this.rbExistingTransformation.CheckedChanged += new System.EventHandler(this.rbExistingTransformation_CheckedChanged);
            // 
            // lbTransformations
            // 
            this.lbTransformations.AccessibleDescription = resources.GetString("lbTransformations.AccessibleDescription");
            this.lbTransformations.AccessibleName = resources.GetString("lbTransformations.AccessibleName");
            this.lbTransformations.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTransformations.Anchor")));
            this.lbTransformations.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbTransformations.BackgroundImage")));
            this.lbTransformations.ColumnWidth = ((int)(resources.GetObject("lbTransformations.ColumnWidth")));
            this.lbTransformations.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTransformations.Dock")));
            this.lbTransformations.Enabled = ((bool)(resources.GetObject("lbTransformations.Enabled")));
            this.lbTransformations.Font = ((System.Drawing.Font)(resources.GetObject("lbTransformations.Font")));
            this.lbTransformations.HorizontalExtent = ((int)(resources.GetObject("lbTransformations.HorizontalExtent")));
            this.lbTransformations.HorizontalScrollbar = ((bool)(resources.GetObject("lbTransformations.HorizontalScrollbar")));
            this.lbTransformations.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTransformations.ImeMode")));
            this.lbTransformations.IntegralHeight = ((bool)(resources.GetObject("lbTransformations.IntegralHeight")));
            this.lbTransformations.ItemHeight = ((int)(resources.GetObject("lbTransformations.ItemHeight")));
            this.lbTransformations.Location = ((System.Drawing.Point)(resources.GetObject("lbTransformations.Location")));
            this.lbTransformations.Name = "lbTransformations";
            this.lbTransformations.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTransformations.RightToLeft")));
            this.lbTransformations.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbTransformations.ScrollAlwaysVisible")));
            this.lbTransformations.Size = ((System.Drawing.Size)(resources.GetObject("lbTransformations.Size")));
            this.lbTransformations.TabIndex = ((int)(resources.GetObject("lbTransformations.TabIndex")));
            this.lbTransformations.Visible = ((bool)(resources.GetObject("lbTransformations.Visible")));
            this.lbTransformations.SelectedIndexChanged += new System.EventHandler(this.lbTransformations_SelectedIndexChanged);
            // 
            // rbCreateTransformation
            // 
            this.rbCreateTransformation.AccessibleDescription = resources.GetString("rbCreateTransformation.AccessibleDescription");
            this.rbCreateTransformation.AccessibleName = resources.GetString("rbCreateTransformation.AccessibleName");
            this.rbCreateTransformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbCreateTransformation.Anchor")));
            this.rbCreateTransformation.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbCreateTransformation.Appearance")));
            this.rbCreateTransformation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbCreateTransformation.BackgroundImage")));
            this.rbCreateTransformation.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCreateTransformation.CheckAlign")));
            this.rbCreateTransformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbCreateTransformation.Dock")));
            this.rbCreateTransformation.Enabled = ((bool)(resources.GetObject("rbCreateTransformation.Enabled")));
            this.rbCreateTransformation.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbCreateTransformation.FlatStyle")));
            this.rbCreateTransformation.Font = ((System.Drawing.Font)(resources.GetObject("rbCreateTransformation.Font")));
            this.rbCreateTransformation.Image = ((System.Drawing.Image)(resources.GetObject("rbCreateTransformation.Image")));
            this.rbCreateTransformation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCreateTransformation.ImageAlign")));
            this.rbCreateTransformation.ImageIndex = ((int)(resources.GetObject("rbCreateTransformation.ImageIndex")));
            this.rbCreateTransformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbCreateTransformation.ImeMode")));
            this.rbCreateTransformation.Location = ((System.Drawing.Point)(resources.GetObject("rbCreateTransformation.Location")));
            this.rbCreateTransformation.Name = "rbCreateTransformation";
            this.rbCreateTransformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbCreateTransformation.RightToLeft")));
            this.rbCreateTransformation.Size = ((System.Drawing.Size)(resources.GetObject("rbCreateTransformation.Size")));
            this.rbCreateTransformation.TabIndex = ((int)(resources.GetObject("rbCreateTransformation.TabIndex")));
            this.rbCreateTransformation.Text = resources.GetString("rbCreateTransformation.Text");
            this.rbCreateTransformation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCreateTransformation.TextAlign")));
            this.rbCreateTransformation.Visible = ((bool)(resources.GetObject("rbCreateTransformation.Visible")));
            this.rbCreateTransformation.CheckedChanged += new System.EventHandler(this.rbCreateTransformation_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // $this
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.rbCreateTransformation);
            this.Controls.Add(this.lbTransformations);
            this.Controls.Add(this.rbExistingTransformation);
            this.Controls.Add(this.label1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "TransformationSelection";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.rbExistingTransformation, 0);
            this.Controls.SetChildIndex(this.lbTransformations, 0);
            this.Controls.SetChildIndex(this.rbCreateTransformation, 0);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.ResumeLayout(false);

        }
		#endregion

		#endregion

		/// <summary>
		/// Keeps Settings in step with the selection: the chosen item is stored, the derived
		/// entries are cleared first so nothing from a previous selection remains, and with no
		/// selection only the buttons are refreshed.
		/// </summary>
		private void lbTransformations_SelectedIndexChanged(object sender, System.EventArgs e) {
			Settings.Remove("Transformation");
			Settings.Add("Transformation", lbTransformations.SelectedItem);
            Settings.Remove("Transformation");
            Settings.Add("Transformation", lbTransformations.SelectedItem);

            Settings.Remove("SourceApplication");
            Settings.Remove("SourceEntity");
            Settings.Remove("TargetApplication");
            Settings.Remove("TargetEntity");
            Settings.Remove("CodeLanguage");
            // When the selection is cleared, "Transformation" holds the null stored above.
            if (lbTransformations.SelectedItem == null) {
                SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
                return;
            }
            // The TransformationInfo carries only names; the matching info objects are looked up
            // by those names in the collaboration model's collections.
            string sourceApplication = ((TransformationItem)lbTransformations.SelectedItem).TransformationInfo.SourceApplication;
            string targetApplication = ((TransformationItem)lbTransformations.SelectedItem).TransformationInfo.TargetApplication;
            string sourceEntity = ((TransformationItem)lbTransformations.SelectedItem).TransformationInfo.SourceEntity;
            string targetEntity = ((TransformationItem)lbTransformations.SelectedItem).TransformationInfo.TargetEntity;

            // E.g. for a transformation from application A, entity X to application B, entity Y,
            // SourceApplication gets ApplicationInfos[A] and SourceEntity gets its EntityInfos[X];
            // B and Y fill the target entries the same way.
            Settings.Add("SourceApplication", ((CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.ApplicationInfos[sourceApplication]);
            Settings.Add("SourceEntity", ((CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.ApplicationInfos[sourceApplication].EntityInfos[sourceEntity]);
            Settings.Add("TargetApplication", ((CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.ApplicationInfos[targetApplication]);
            Settings.Add("TargetEntity", ((CollaborationModel)Settings["CollaborationModel"]).CollaborationInfo.ApplicationInfos[targetApplication].EntityInfos[targetEntity]);
            Settings.Add("CodeLanguage", ((TransformationItem)lbTransformations.SelectedItem).TransformationInfo.CodeLanguage);
            SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		/// <summary>
		/// Switching the choice raises CheckedChanged on both radio buttons, and each handler
		/// recomputes the buttons from the current state.
		/// </summary>
		private void rbCreateTransformation_CheckedChanged(object sender, System.EventArgs e) {
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		private void rbExistingTransformation_CheckedChanged(object sender, System.EventArgs e) {
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}
	}
}
