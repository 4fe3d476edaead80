namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods
{
	partial class CharacteristicsPage
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CharacteristicsPage));
			this.cbUpdate = new System.Windows.Forms.CheckBox();
			this.cbAdd = new System.Windows.Forms.CheckBox();
			this.grpCharacteristics = new System.Windows.Forms.GroupBox();
			this.chkDelete = new System.Windows.Forms.CheckBox();
			this.chkOther = new System.Windows.Forms.CheckBox();
			this.lblMainDescription = new System.Windows.Forms.Label();
			this.lblBaseMethod = new System.Windows.Forms.Label();
			this.txtBaseMethod = new System.Windows.Forms.TextBox();
			this.pnlBaseMethod = new System.Windows.Forms.Panel();
			this.pnlCharacteristics = new System.Windows.Forms.Panel();
			this.grpCharacteristics.SuspendLayout();
			this.pnlBaseMethod.SuspendLayout();
			this.pnlCharacteristics.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbUpdate
			// 
			this.cbUpdate.AccessibleDescription = resources.GetString("cbUpdate.AccessibleDescription");
			this.cbUpdate.AccessibleName = resources.GetString("cbUpdate.AccessibleName");
			this.cbUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbUpdate.Anchor")));
			this.cbUpdate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbUpdate.Appearance")));
			this.cbUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbUpdate.BackgroundImage")));
			this.cbUpdate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUpdate.CheckAlign")));
			this.cbUpdate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbUpdate.Dock")));
			this.cbUpdate.Enabled = ((bool)(resources.GetObject("cbUpdate.Enabled")));
			this.cbUpdate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbUpdate.FlatStyle")));
			this.cbUpdate.Font = ((System.Drawing.Font)(resources.GetObject("cbUpdate.Font")));
			this.cbUpdate.Image = ((System.Drawing.Image)(resources.GetObject("cbUpdate.Image")));
			this.cbUpdate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUpdate.ImageAlign")));
			this.cbUpdate.ImageIndex = ((int)(resources.GetObject("cbUpdate.ImageIndex")));
			this.cbUpdate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbUpdate.ImeMode")));
			this.cbUpdate.Location = ((System.Drawing.Point)(resources.GetObject("cbUpdate.Location")));
			this.cbUpdate.Name = "cbUpdate";
			this.cbUpdate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbUpdate.RightToLeft")));
			this.cbUpdate.Size = ((System.Drawing.Size)(resources.GetObject("cbUpdate.Size")));
			this.cbUpdate.TabIndex = ((int)(resources.GetObject("cbUpdate.TabIndex")));
			this.cbUpdate.Text = resources.GetString("cbUpdate.Text");
			this.cbUpdate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbUpdate.TextAlign")));
			this.cbUpdate.Visible = ((bool)(resources.GetObject("cbUpdate.Visible")));
			this.cbUpdate.CheckedChanged += new System.EventHandler(this.cbUpdate_CheckChanged);
			// 
			// cbAdd
			// 
			this.cbAdd.AccessibleDescription = resources.GetString("cbAdd.AccessibleDescription");
			this.cbAdd.AccessibleName = resources.GetString("cbAdd.AccessibleName");
			this.cbAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbAdd.Anchor")));
			this.cbAdd.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbAdd.Appearance")));
			this.cbAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbAdd.BackgroundImage")));
			this.cbAdd.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbAdd.CheckAlign")));
			this.cbAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbAdd.Dock")));
			this.cbAdd.Enabled = ((bool)(resources.GetObject("cbAdd.Enabled")));
			this.cbAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbAdd.FlatStyle")));
			this.cbAdd.Font = ((System.Drawing.Font)(resources.GetObject("cbAdd.Font")));
			this.cbAdd.Image = ((System.Drawing.Image)(resources.GetObject("cbAdd.Image")));
			this.cbAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbAdd.ImageAlign")));
			this.cbAdd.ImageIndex = ((int)(resources.GetObject("cbAdd.ImageIndex")));
			this.cbAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbAdd.ImeMode")));
			this.cbAdd.Location = ((System.Drawing.Point)(resources.GetObject("cbAdd.Location")));
			this.cbAdd.Name = "cbAdd";
			this.cbAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbAdd.RightToLeft")));
			this.cbAdd.Size = ((System.Drawing.Size)(resources.GetObject("cbAdd.Size")));
			this.cbAdd.TabIndex = ((int)(resources.GetObject("cbAdd.TabIndex")));
			this.cbAdd.Text = resources.GetString("cbAdd.Text");
			this.cbAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbAdd.TextAlign")));
			this.cbAdd.Visible = ((bool)(resources.GetObject("cbAdd.Visible")));
			this.cbAdd.CheckedChanged += new System.EventHandler(this.cbAdd_CheckedChanged);
			// 
			// grpCharacteristics
			// 
			this.grpCharacteristics.AccessibleDescription = resources.GetString("grpCharacteristics.AccessibleDescription");
			this.grpCharacteristics.AccessibleName = resources.GetString("grpCharacteristics.AccessibleName");
			this.grpCharacteristics.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpCharacteristics.Anchor")));
			this.grpCharacteristics.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpCharacteristics.BackgroundImage")));
			this.grpCharacteristics.Controls.Add(this.chkDelete);
			this.grpCharacteristics.Controls.Add(this.cbUpdate);
			this.grpCharacteristics.Controls.Add(this.cbAdd);
			this.grpCharacteristics.Controls.Add(this.chkOther);
			this.grpCharacteristics.Controls.Add(this.lblMainDescription);
			this.grpCharacteristics.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpCharacteristics.Dock")));
			this.grpCharacteristics.Enabled = ((bool)(resources.GetObject("grpCharacteristics.Enabled")));
			this.grpCharacteristics.Font = ((System.Drawing.Font)(resources.GetObject("grpCharacteristics.Font")));
			this.grpCharacteristics.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpCharacteristics.ImeMode")));
			this.grpCharacteristics.Location = ((System.Drawing.Point)(resources.GetObject("grpCharacteristics.Location")));
			this.grpCharacteristics.Name = "grpCharacteristics";
			this.grpCharacteristics.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpCharacteristics.RightToLeft")));
			this.grpCharacteristics.Size = ((System.Drawing.Size)(resources.GetObject("grpCharacteristics.Size")));
			this.grpCharacteristics.TabIndex = ((int)(resources.GetObject("grpCharacteristics.TabIndex")));
			this.grpCharacteristics.TabStop = false;
			this.grpCharacteristics.Text = resources.GetString("grpCharacteristics.Text");
			this.grpCharacteristics.Visible = ((bool)(resources.GetObject("grpCharacteristics.Visible")));
			// 
			// chkDelete
			// 
			this.chkDelete.AccessibleDescription = resources.GetString("chkDelete.AccessibleDescription");
			this.chkDelete.AccessibleName = resources.GetString("chkDelete.AccessibleName");
			this.chkDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkDelete.Anchor")));
			this.chkDelete.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkDelete.Appearance")));
			this.chkDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkDelete.BackgroundImage")));
			this.chkDelete.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDelete.CheckAlign")));
			this.chkDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkDelete.Dock")));
			this.chkDelete.Enabled = ((bool)(resources.GetObject("chkDelete.Enabled")));
			this.chkDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkDelete.FlatStyle")));
			this.chkDelete.Font = ((System.Drawing.Font)(resources.GetObject("chkDelete.Font")));
			this.chkDelete.Image = ((System.Drawing.Image)(resources.GetObject("chkDelete.Image")));
			this.chkDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDelete.ImageAlign")));
			this.chkDelete.ImageIndex = ((int)(resources.GetObject("chkDelete.ImageIndex")));
			this.chkDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkDelete.ImeMode")));
			this.chkDelete.Location = ((System.Drawing.Point)(resources.GetObject("chkDelete.Location")));
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkDelete.RightToLeft")));
			this.chkDelete.Size = ((System.Drawing.Size)(resources.GetObject("chkDelete.Size")));
			this.chkDelete.TabIndex = ((int)(resources.GetObject("chkDelete.TabIndex")));
			this.chkDelete.Text = resources.GetString("chkDelete.Text");
			this.chkDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkDelete.TextAlign")));
			this.chkDelete.Visible = ((bool)(resources.GetObject("chkDelete.Visible")));
			this.chkDelete.CheckedChanged += new System.EventHandler(this.chkDelete_CheckedChanged);
			// 
			// chkOther
			// 
			this.chkOther.AccessibleDescription = resources.GetString("chkOther.AccessibleDescription");
			this.chkOther.AccessibleName = resources.GetString("chkOther.AccessibleName");
			this.chkOther.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkOther.Anchor")));
			this.chkOther.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkOther.Appearance")));
			this.chkOther.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkOther.BackgroundImage")));
			this.chkOther.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOther.CheckAlign")));
			this.chkOther.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkOther.Dock")));
			this.chkOther.Enabled = ((bool)(resources.GetObject("chkOther.Enabled")));
			this.chkOther.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkOther.FlatStyle")));
			this.chkOther.Font = ((System.Drawing.Font)(resources.GetObject("chkOther.Font")));
			this.chkOther.Image = ((System.Drawing.Image)(resources.GetObject("chkOther.Image")));
			this.chkOther.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOther.ImageAlign")));
			this.chkOther.ImageIndex = ((int)(resources.GetObject("chkOther.ImageIndex")));
			this.chkOther.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkOther.ImeMode")));
			this.chkOther.Location = ((System.Drawing.Point)(resources.GetObject("chkOther.Location")));
			this.chkOther.Name = "chkOther";
			this.chkOther.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkOther.RightToLeft")));
			this.chkOther.Size = ((System.Drawing.Size)(resources.GetObject("chkOther.Size")));
			this.chkOther.TabIndex = ((int)(resources.GetObject("chkOther.TabIndex")));
			this.chkOther.Text = resources.GetString("chkOther.Text");
			this.chkOther.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOther.TextAlign")));
			this.chkOther.Visible = ((bool)(resources.GetObject("chkOther.Visible")));
			this.chkOther.CheckedChanged += new System.EventHandler(this.chkOther_CheckedChanged);
			// 
			// lblMainDescription
			// 
			this.lblMainDescription.AccessibleDescription = resources.GetString("lblMainDescription.AccessibleDescription");
			this.lblMainDescription.AccessibleName = resources.GetString("lblMainDescription.AccessibleName");
			this.lblMainDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMainDescription.Anchor")));
			this.lblMainDescription.AutoSize = ((bool)(resources.GetObject("lblMainDescription.AutoSize")));
			this.lblMainDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMainDescription.Dock")));
			this.lblMainDescription.Enabled = ((bool)(resources.GetObject("lblMainDescription.Enabled")));
			this.lblMainDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblMainDescription.Font")));
			this.lblMainDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblMainDescription.Image")));
			this.lblMainDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMainDescription.ImageAlign")));
			this.lblMainDescription.ImageIndex = ((int)(resources.GetObject("lblMainDescription.ImageIndex")));
			this.lblMainDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMainDescription.ImeMode")));
			this.lblMainDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblMainDescription.Location")));
			this.lblMainDescription.Name = "lblMainDescription";
			this.lblMainDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMainDescription.RightToLeft")));
			this.lblMainDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblMainDescription.Size")));
			this.lblMainDescription.TabIndex = ((int)(resources.GetObject("lblMainDescription.TabIndex")));
			this.lblMainDescription.Text = resources.GetString("lblMainDescription.Text");
			this.lblMainDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMainDescription.TextAlign")));
			this.lblMainDescription.Visible = ((bool)(resources.GetObject("lblMainDescription.Visible")));
			// 
			// lblBaseMethod
			// 
			this.lblBaseMethod.AccessibleDescription = resources.GetString("lblBaseMethod.AccessibleDescription");
			this.lblBaseMethod.AccessibleName = resources.GetString("lblBaseMethod.AccessibleName");
			this.lblBaseMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBaseMethod.Anchor")));
			this.lblBaseMethod.AutoSize = ((bool)(resources.GetObject("lblBaseMethod.AutoSize")));
			this.lblBaseMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBaseMethod.Dock")));
			this.lblBaseMethod.Enabled = ((bool)(resources.GetObject("lblBaseMethod.Enabled")));
			this.lblBaseMethod.Font = ((System.Drawing.Font)(resources.GetObject("lblBaseMethod.Font")));
			this.lblBaseMethod.Image = ((System.Drawing.Image)(resources.GetObject("lblBaseMethod.Image")));
			this.lblBaseMethod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseMethod.ImageAlign")));
			this.lblBaseMethod.ImageIndex = ((int)(resources.GetObject("lblBaseMethod.ImageIndex")));
			this.lblBaseMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBaseMethod.ImeMode")));
			this.lblBaseMethod.Location = ((System.Drawing.Point)(resources.GetObject("lblBaseMethod.Location")));
			this.lblBaseMethod.Name = "lblBaseMethod";
			this.lblBaseMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBaseMethod.RightToLeft")));
			this.lblBaseMethod.Size = ((System.Drawing.Size)(resources.GetObject("lblBaseMethod.Size")));
			this.lblBaseMethod.TabIndex = ((int)(resources.GetObject("lblBaseMethod.TabIndex")));
			this.lblBaseMethod.Text = resources.GetString("lblBaseMethod.Text");
			this.lblBaseMethod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseMethod.TextAlign")));
			this.lblBaseMethod.Visible = ((bool)(resources.GetObject("lblBaseMethod.Visible")));
			// 
			// txtBaseMethod
			// 
			this.txtBaseMethod.AccessibleDescription = resources.GetString("txtBaseMethod.AccessibleDescription");
			this.txtBaseMethod.AccessibleName = resources.GetString("txtBaseMethod.AccessibleName");
			this.txtBaseMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBaseMethod.Anchor")));
			this.txtBaseMethod.AutoSize = ((bool)(resources.GetObject("txtBaseMethod.AutoSize")));
			this.txtBaseMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBaseMethod.BackgroundImage")));
			this.txtBaseMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBaseMethod.Dock")));
			this.txtBaseMethod.Enabled = ((bool)(resources.GetObject("txtBaseMethod.Enabled")));
			this.txtBaseMethod.Font = ((System.Drawing.Font)(resources.GetObject("txtBaseMethod.Font")));
			this.txtBaseMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBaseMethod.ImeMode")));
			this.txtBaseMethod.Location = ((System.Drawing.Point)(resources.GetObject("txtBaseMethod.Location")));
			this.txtBaseMethod.MaxLength = ((int)(resources.GetObject("txtBaseMethod.MaxLength")));
			this.txtBaseMethod.Multiline = ((bool)(resources.GetObject("txtBaseMethod.Multiline")));
			this.txtBaseMethod.Name = "txtBaseMethod";
			this.txtBaseMethod.PasswordChar = ((char)(resources.GetObject("txtBaseMethod.PasswordChar")));
			this.txtBaseMethod.ReadOnly = true;
			this.txtBaseMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBaseMethod.RightToLeft")));
			this.txtBaseMethod.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBaseMethod.ScrollBars")));
			this.txtBaseMethod.Size = ((System.Drawing.Size)(resources.GetObject("txtBaseMethod.Size")));
			this.txtBaseMethod.TabIndex = ((int)(resources.GetObject("txtBaseMethod.TabIndex")));
			this.txtBaseMethod.Text = resources.GetString("txtBaseMethod.Text");
			this.txtBaseMethod.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBaseMethod.TextAlign")));
			this.txtBaseMethod.Visible = ((bool)(resources.GetObject("txtBaseMethod.Visible")));
			this.txtBaseMethod.WordWrap = ((bool)(resources.GetObject("txtBaseMethod.WordWrap")));
			// 
			// pnlBaseMethod
			// 
			this.pnlBaseMethod.AccessibleDescription = resources.GetString("pnlBaseMethod.AccessibleDescription");
			this.pnlBaseMethod.AccessibleName = resources.GetString("pnlBaseMethod.AccessibleName");
			this.pnlBaseMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBaseMethod.Anchor")));
			this.pnlBaseMethod.AutoScroll = ((bool)(resources.GetObject("pnlBaseMethod.AutoScroll")));
			this.pnlBaseMethod.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBaseMethod.AutoScrollMargin")));
			this.pnlBaseMethod.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBaseMethod.AutoScrollMinSize")));
			this.pnlBaseMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBaseMethod.BackgroundImage")));
			this.pnlBaseMethod.Controls.Add(this.txtBaseMethod);
			this.pnlBaseMethod.Controls.Add(this.lblBaseMethod);
			this.pnlBaseMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlBaseMethod.Dock")));
			this.pnlBaseMethod.Enabled = ((bool)(resources.GetObject("pnlBaseMethod.Enabled")));
			this.pnlBaseMethod.Font = ((System.Drawing.Font)(resources.GetObject("pnlBaseMethod.Font")));
			this.pnlBaseMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlBaseMethod.ImeMode")));
			this.pnlBaseMethod.Location = ((System.Drawing.Point)(resources.GetObject("pnlBaseMethod.Location")));
			this.pnlBaseMethod.Name = "pnlBaseMethod";
			this.pnlBaseMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlBaseMethod.RightToLeft")));
			this.pnlBaseMethod.Size = ((System.Drawing.Size)(resources.GetObject("pnlBaseMethod.Size")));
			this.pnlBaseMethod.TabIndex = ((int)(resources.GetObject("pnlBaseMethod.TabIndex")));
			this.pnlBaseMethod.Text = resources.GetString("pnlBaseMethod.Text");
			this.pnlBaseMethod.Visible = ((bool)(resources.GetObject("pnlBaseMethod.Visible")));
			// 
			// pnlCharacteristics
			// 
			this.pnlCharacteristics.AccessibleDescription = resources.GetString("pnlCharacteristics.AccessibleDescription");
			this.pnlCharacteristics.AccessibleName = resources.GetString("pnlCharacteristics.AccessibleName");
			this.pnlCharacteristics.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlCharacteristics.Anchor")));
			this.pnlCharacteristics.AutoScroll = ((bool)(resources.GetObject("pnlCharacteristics.AutoScroll")));
			this.pnlCharacteristics.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlCharacteristics.AutoScrollMargin")));
			this.pnlCharacteristics.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlCharacteristics.AutoScrollMinSize")));
			this.pnlCharacteristics.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCharacteristics.BackgroundImage")));
			this.pnlCharacteristics.Controls.Add(this.grpCharacteristics);
			this.pnlCharacteristics.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlCharacteristics.Dock")));
			this.pnlCharacteristics.Enabled = ((bool)(resources.GetObject("pnlCharacteristics.Enabled")));
			this.pnlCharacteristics.Font = ((System.Drawing.Font)(resources.GetObject("pnlCharacteristics.Font")));
			this.pnlCharacteristics.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlCharacteristics.ImeMode")));
			this.pnlCharacteristics.Location = ((System.Drawing.Point)(resources.GetObject("pnlCharacteristics.Location")));
			this.pnlCharacteristics.Name = "pnlCharacteristics";
			this.pnlCharacteristics.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlCharacteristics.RightToLeft")));
			this.pnlCharacteristics.Size = ((System.Drawing.Size)(resources.GetObject("pnlCharacteristics.Size")));
			this.pnlCharacteristics.TabIndex = ((int)(resources.GetObject("pnlCharacteristics.TabIndex")));
			this.pnlCharacteristics.Text = resources.GetString("pnlCharacteristics.Text");
			this.pnlCharacteristics.Visible = ((bool)(resources.GetObject("pnlCharacteristics.Visible")));
			// 
			// CharacteristicsPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.pnlCharacteristics);
			this.Controls.Add(this.pnlBaseMethod);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "CharacteristicsPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.grpCharacteristics.ResumeLayout(false);
			this.pnlBaseMethod.ResumeLayout(false);
			this.pnlCharacteristics.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.CheckBox cbUpdate;
		private System.Windows.Forms.CheckBox cbAdd;
		protected LANSANIA.Adapter.Integration.UI.PropertyPage page;
		private System.Windows.Forms.GroupBox grpCharacteristics;
		private System.Windows.Forms.Label lblMainDescription;
		private System.Windows.Forms.Label lblBaseMethod;
		private System.Windows.Forms.TextBox txtBaseMethod;
		private System.Windows.Forms.Panel pnlBaseMethod;
		private System.Windows.Forms.Panel pnlCharacteristics;
		private System.Windows.Forms.CheckBox chkDelete;
		private System.Windows.Forms.CheckBox chkOther;
	}
}
