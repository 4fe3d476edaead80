using System;
namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Summary description for PropertyControl.
	/// </summary>
	class PropertyControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel propertyPanel;
		private Syncfusion.Windows.Forms.Tools.GradientLabel nameLabel;
		private System.Windows.Forms.Panel seperator1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel panel25;
		private System.Windows.Forms.Panel panel26;
		private System.Windows.Forms.Panel panel27;
		private System.Windows.Forms.Panel panel28;
		private System.Windows.Forms.Panel panel29;
		private System.Windows.Forms.Panel panel30;
		private System.Windows.Forms.Panel panel31;
		private System.Windows.Forms.Panel panel32;
		private System.Windows.Forms.Panel panel33;
		private System.Windows.Forms.Panel panel34;
		private System.Windows.Forms.Panel panel35;
		private System.Windows.Forms.Panel panel36;
		private System.Windows.Forms.Panel panel37;
		private System.Windows.Forms.Panel panel38;
		private System.Windows.Forms.Panel panel39;
		private System.Windows.Forms.Panel panel40;
		private System.Windows.Forms.Label typeLabelText;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.Label propertyNameLabelText;
		private System.Windows.Forms.Label internalNameLabel;
		private System.Windows.Forms.Label readOnlyLabelText;
		private System.Windows.Forms.Label readOnlyLabel;
		private System.Windows.Forms.Label requiredLabelText;
		private System.Windows.Forms.Label requiredLabel;
		private System.Windows.Forms.Label nullableLabelText;
		private System.Windows.Forms.Label nullableLabel;
		private System.Windows.Forms.Label maxLengthLabelText;
		private System.Windows.Forms.Label maxLengthLabel;
		private System.Windows.Forms.Label defaultValueLabelText;
		private System.Windows.Forms.Label defaultValLabel;
		private System.Windows.Forms.Label pathLabelText;
		private System.Windows.Forms.Label pathLabel;
		private System.Windows.Forms.Panel panel41;
		private System.Windows.Forms.Panel panel42;
		private System.Windows.Forms.Panel panel43;
		private System.Windows.Forms.Panel panel44;
		private System.Windows.Forms.Panel panel45;
		private System.Windows.Forms.Panel panel46;
		private System.Windows.Forms.Label identityLabelText;
		private System.Windows.Forms.Label identityLabel;
		private System.Windows.Forms.Label identityProviderLabelText;
		private System.Windows.Forms.Label identityProviderLabel;
		private System.Windows.Forms.Label descriptionLabelText;
		private System.Windows.Forms.Label descriptionLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PropertyControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyControl));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.propertyPanel = new System.Windows.Forms.Panel();
            this.panel45 = new System.Windows.Forms.Panel();
            this.panel46 = new System.Windows.Forms.Panel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionLabelText = new System.Windows.Forms.Label();
            this.panel43 = new System.Windows.Forms.Panel();
            this.panel44 = new System.Windows.Forms.Panel();
            this.identityProviderLabel = new System.Windows.Forms.Label();
            this.identityProviderLabelText = new System.Windows.Forms.Label();
            this.panel41 = new System.Windows.Forms.Panel();
            this.panel42 = new System.Windows.Forms.Panel();
            this.identityLabel = new System.Windows.Forms.Label();
            this.identityLabelText = new System.Windows.Forms.Label();
            this.panel39 = new System.Windows.Forms.Panel();
            this.panel40 = new System.Windows.Forms.Panel();
            this.pathLabel = new System.Windows.Forms.Label();
            this.pathLabelText = new System.Windows.Forms.Label();
            this.panel37 = new System.Windows.Forms.Panel();
            this.panel38 = new System.Windows.Forms.Panel();
            this.defaultValLabel = new System.Windows.Forms.Label();
            this.defaultValueLabelText = new System.Windows.Forms.Label();
            this.panel35 = new System.Windows.Forms.Panel();
            this.panel36 = new System.Windows.Forms.Panel();
            this.maxLengthLabel = new System.Windows.Forms.Label();
            this.maxLengthLabelText = new System.Windows.Forms.Label();
            this.panel33 = new System.Windows.Forms.Panel();
            this.panel34 = new System.Windows.Forms.Panel();
            this.nullableLabel = new System.Windows.Forms.Label();
            this.nullableLabelText = new System.Windows.Forms.Label();
            this.panel31 = new System.Windows.Forms.Panel();
            this.panel32 = new System.Windows.Forms.Panel();
            this.requiredLabel = new System.Windows.Forms.Label();
            this.requiredLabelText = new System.Windows.Forms.Label();
            this.panel29 = new System.Windows.Forms.Panel();
            this.panel30 = new System.Windows.Forms.Panel();
            this.readOnlyLabel = new System.Windows.Forms.Label();
            this.readOnlyLabelText = new System.Windows.Forms.Label();
            this.panel27 = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.internalNameLabel = new System.Windows.Forms.Label();
            this.propertyNameLabelText = new System.Windows.Forms.Label();
            this.panel26 = new System.Windows.Forms.Panel();
            this.panel25 = new System.Windows.Forms.Panel();
            this.typeLabel = new System.Windows.Forms.Label();
            this.typeLabelText = new System.Windows.Forms.Label();
            this.seperator1 = new System.Windows.Forms.Panel();
            this.nameLabel = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mainPanel.SuspendLayout();
            this.propertyPanel.SuspendLayout();
            this.panel46.SuspendLayout();
            this.panel44.SuspendLayout();
            this.panel42.SuspendLayout();
            this.panel40.SuspendLayout();
            this.panel38.SuspendLayout();
            this.panel36.SuspendLayout();
            this.panel34.SuspendLayout();
            this.panel32.SuspendLayout();
            this.panel30.SuspendLayout();
            this.panel28.SuspendLayout();
            this.panel25.SuspendLayout();
            this.seperator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AccessibleDescription = resources.GetString("mainPanel.AccessibleDescription");
            this.mainPanel.AccessibleName = resources.GetString("mainPanel.AccessibleName");
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainPanel.Anchor")));
            this.mainPanel.AutoScroll = ((bool)(resources.GetObject("mainPanel.AutoScroll")));
            this.mainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMargin")));
            this.mainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mainPanel.AutoScrollMinSize")));
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainPanel.BackgroundImage")));
            this.mainPanel.Controls.Add(this.propertyPanel);
            this.mainPanel.Controls.Add(this.seperator1);
            this.mainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainPanel.Dock")));
            this.mainPanel.Enabled = ((bool)(resources.GetObject("mainPanel.Enabled")));
            this.mainPanel.Font = ((System.Drawing.Font)(resources.GetObject("mainPanel.Font")));
            this.mainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainPanel.ImeMode")));
            this.mainPanel.Location = ((System.Drawing.Point)(resources.GetObject("mainPanel.Location")));
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainPanel.RightToLeft")));
            this.mainPanel.Size = ((System.Drawing.Size)(resources.GetObject("mainPanel.Size")));
            this.mainPanel.TabIndex = ((int)(resources.GetObject("mainPanel.TabIndex")));
            this.mainPanel.Text = resources.GetString("mainPanel.Text");
            this.toolTip1.SetToolTip(this.mainPanel, resources.GetString("mainPanel.ToolTip"));
            this.mainPanel.Visible = ((bool)(resources.GetObject("mainPanel.Visible")));
            // 
            // propertyPanel
            // 
            this.propertyPanel.AccessibleDescription = resources.GetString("propertyPanel.AccessibleDescription");
            this.propertyPanel.AccessibleName = resources.GetString("propertyPanel.AccessibleName");
            this.propertyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyPanel.Anchor")));
            this.propertyPanel.AutoScroll = ((bool)(resources.GetObject("propertyPanel.AutoScroll")));
            this.propertyPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("propertyPanel.AutoScrollMargin")));
            this.propertyPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("propertyPanel.AutoScrollMinSize")));
            this.propertyPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyPanel.BackgroundImage")));
            this.propertyPanel.Controls.Add(this.panel45);
            this.propertyPanel.Controls.Add(this.panel46);
            this.propertyPanel.Controls.Add(this.panel43);
            this.propertyPanel.Controls.Add(this.panel44);
            this.propertyPanel.Controls.Add(this.panel41);
            this.propertyPanel.Controls.Add(this.panel42);
            this.propertyPanel.Controls.Add(this.panel39);
            this.propertyPanel.Controls.Add(this.panel40);
            this.propertyPanel.Controls.Add(this.panel37);
            this.propertyPanel.Controls.Add(this.panel38);
            this.propertyPanel.Controls.Add(this.panel35);
            this.propertyPanel.Controls.Add(this.panel36);
            this.propertyPanel.Controls.Add(this.panel33);
            this.propertyPanel.Controls.Add(this.panel34);
            this.propertyPanel.Controls.Add(this.panel31);
            this.propertyPanel.Controls.Add(this.panel32);
            this.propertyPanel.Controls.Add(this.panel29);
            this.propertyPanel.Controls.Add(this.panel30);
            this.propertyPanel.Controls.Add(this.panel27);
            this.propertyPanel.Controls.Add(this.panel28);
            this.propertyPanel.Controls.Add(this.panel26);
            this.propertyPanel.Controls.Add(this.panel25);
            this.propertyPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyPanel.Dock")));
            this.propertyPanel.Enabled = ((bool)(resources.GetObject("propertyPanel.Enabled")));
            this.propertyPanel.Font = ((System.Drawing.Font)(resources.GetObject("propertyPanel.Font")));
            this.propertyPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyPanel.ImeMode")));
            this.propertyPanel.Location = ((System.Drawing.Point)(resources.GetObject("propertyPanel.Location")));
            this.propertyPanel.Name = "propertyPanel";
            this.propertyPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyPanel.RightToLeft")));
            this.propertyPanel.Size = ((System.Drawing.Size)(resources.GetObject("propertyPanel.Size")));
            this.propertyPanel.TabIndex = ((int)(resources.GetObject("propertyPanel.TabIndex")));
            this.propertyPanel.Text = resources.GetString("propertyPanel.Text");
            this.toolTip1.SetToolTip(this.propertyPanel, resources.GetString("propertyPanel.ToolTip"));
            this.propertyPanel.Visible = ((bool)(resources.GetObject("propertyPanel.Visible")));
            // 
            // panel45
            // 
            this.panel45.AccessibleDescription = resources.GetString("panel45.AccessibleDescription");
            this.panel45.AccessibleName = resources.GetString("panel45.AccessibleName");
            this.panel45.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel45.Anchor")));
            this.panel45.AutoScroll = ((bool)(resources.GetObject("panel45.AutoScroll")));
            this.panel45.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel45.AutoScrollMargin")));
            this.panel45.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel45.AutoScrollMinSize")));
            this.panel45.BackColor = System.Drawing.Color.Silver;
            this.panel45.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel45.BackgroundImage")));
            this.panel45.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel45.Dock")));
            this.panel45.Enabled = ((bool)(resources.GetObject("panel45.Enabled")));
            this.panel45.Font = ((System.Drawing.Font)(resources.GetObject("panel45.Font")));
            this.panel45.ForeColor = System.Drawing.Color.Silver;
            this.panel45.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel45.ImeMode")));
            this.panel45.Location = ((System.Drawing.Point)(resources.GetObject("panel45.Location")));
            this.panel45.Name = "panel45";
            this.panel45.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel45.RightToLeft")));
            this.panel45.Size = ((System.Drawing.Size)(resources.GetObject("panel45.Size")));
            this.panel45.TabIndex = ((int)(resources.GetObject("panel45.TabIndex")));
            this.panel45.Text = resources.GetString("panel45.Text");
            this.toolTip1.SetToolTip(this.panel45, resources.GetString("panel45.ToolTip"));
            this.panel45.Visible = ((bool)(resources.GetObject("panel45.Visible")));
            // 
            // panel46
            // 
            this.panel46.AccessibleDescription = resources.GetString("panel46.AccessibleDescription");
            this.panel46.AccessibleName = resources.GetString("panel46.AccessibleName");
            this.panel46.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel46.Anchor")));
            this.panel46.AutoScroll = ((bool)(resources.GetObject("panel46.AutoScroll")));
            this.panel46.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel46.AutoScrollMargin")));
            this.panel46.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel46.AutoScrollMinSize")));
            this.panel46.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel46.BackgroundImage")));
            this.panel46.Controls.Add(this.descriptionLabel);
            this.panel46.Controls.Add(this.descriptionLabelText);
            this.panel46.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel46.Dock")));
            this.panel46.Enabled = ((bool)(resources.GetObject("panel46.Enabled")));
            this.panel46.Font = ((System.Drawing.Font)(resources.GetObject("panel46.Font")));
            this.panel46.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel46.ImeMode")));
            this.panel46.Location = ((System.Drawing.Point)(resources.GetObject("panel46.Location")));
            this.panel46.Name = "panel46";
            this.panel46.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel46.RightToLeft")));
            this.panel46.Size = ((System.Drawing.Size)(resources.GetObject("panel46.Size")));
            this.panel46.TabIndex = ((int)(resources.GetObject("panel46.TabIndex")));
            this.panel46.Text = resources.GetString("panel46.Text");
            this.toolTip1.SetToolTip(this.panel46, resources.GetString("panel46.ToolTip"));
            this.panel46.Visible = ((bool)(resources.GetObject("panel46.Visible")));
            this.panel46.Paint += new System.Windows.Forms.PaintEventHandler(this.panel46_Paint);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AccessibleDescription = resources.GetString("descriptionLabel.AccessibleDescription");
            this.descriptionLabel.AccessibleName = resources.GetString("descriptionLabel.AccessibleName");
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionLabel.Anchor")));
            this.descriptionLabel.AutoSize = ((bool)(resources.GetObject("descriptionLabel.AutoSize")));
            this.descriptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionLabel.Dock")));
            this.descriptionLabel.Enabled = ((bool)(resources.GetObject("descriptionLabel.Enabled")));
            this.descriptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Font")));
            this.descriptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("descriptionLabel.Image")));
            this.descriptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.ImageAlign")));
            this.descriptionLabel.ImageIndex = ((int)(resources.GetObject("descriptionLabel.ImageIndex")));
            this.descriptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionLabel.ImeMode")));
            this.descriptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("descriptionLabel.Location")));
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionLabel.RightToLeft")));
            this.descriptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("descriptionLabel.Size")));
            this.descriptionLabel.TabIndex = ((int)(resources.GetObject("descriptionLabel.TabIndex")));
            this.descriptionLabel.Text = resources.GetString("descriptionLabel.Text");
            this.descriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.descriptionLabel, resources.GetString("descriptionLabel.ToolTip"));
            this.descriptionLabel.Visible = ((bool)(resources.GetObject("descriptionLabel.Visible")));
            // 
            // descriptionLabelText
            // 
            this.descriptionLabelText.AccessibleDescription = resources.GetString("descriptionLabelText.AccessibleDescription");
            this.descriptionLabelText.AccessibleName = resources.GetString("descriptionLabelText.AccessibleName");
            this.descriptionLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("descriptionLabelText.Anchor")));
            this.descriptionLabelText.AutoSize = ((bool)(resources.GetObject("descriptionLabelText.AutoSize")));
            this.descriptionLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("descriptionLabelText.Dock")));
            this.descriptionLabelText.Enabled = ((bool)(resources.GetObject("descriptionLabelText.Enabled")));
            this.descriptionLabelText.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabelText.Font")));
            this.descriptionLabelText.Image = ((System.Drawing.Image)(resources.GetObject("descriptionLabelText.Image")));
            this.descriptionLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabelText.ImageAlign")));
            this.descriptionLabelText.ImageIndex = ((int)(resources.GetObject("descriptionLabelText.ImageIndex")));
            this.descriptionLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("descriptionLabelText.ImeMode")));
            this.descriptionLabelText.Location = ((System.Drawing.Point)(resources.GetObject("descriptionLabelText.Location")));
            this.descriptionLabelText.Name = "descriptionLabelText";
            this.descriptionLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("descriptionLabelText.RightToLeft")));
            this.descriptionLabelText.Size = ((System.Drawing.Size)(resources.GetObject("descriptionLabelText.Size")));
            this.descriptionLabelText.TabIndex = ((int)(resources.GetObject("descriptionLabelText.TabIndex")));
            this.descriptionLabelText.Text = resources.GetString("descriptionLabelText.Text");
            this.descriptionLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("descriptionLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.descriptionLabelText, resources.GetString("descriptionLabelText.ToolTip"));
            this.descriptionLabelText.Visible = ((bool)(resources.GetObject("descriptionLabelText.Visible")));
            // 
            // panel43
            // 
            this.panel43.AccessibleDescription = resources.GetString("panel43.AccessibleDescription");
            this.panel43.AccessibleName = resources.GetString("panel43.AccessibleName");
            this.panel43.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel43.Anchor")));
            this.panel43.AutoScroll = ((bool)(resources.GetObject("panel43.AutoScroll")));
            this.panel43.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel43.AutoScrollMargin")));
            this.panel43.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel43.AutoScrollMinSize")));
            this.panel43.BackColor = System.Drawing.Color.Silver;
            this.panel43.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel43.BackgroundImage")));
            this.panel43.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel43.Dock")));
            this.panel43.Enabled = ((bool)(resources.GetObject("panel43.Enabled")));
            this.panel43.Font = ((System.Drawing.Font)(resources.GetObject("panel43.Font")));
            this.panel43.ForeColor = System.Drawing.Color.Silver;
            this.panel43.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel43.ImeMode")));
            this.panel43.Location = ((System.Drawing.Point)(resources.GetObject("panel43.Location")));
            this.panel43.Name = "panel43";
            this.panel43.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel43.RightToLeft")));
            this.panel43.Size = ((System.Drawing.Size)(resources.GetObject("panel43.Size")));
            this.panel43.TabIndex = ((int)(resources.GetObject("panel43.TabIndex")));
            this.panel43.Text = resources.GetString("panel43.Text");
            this.toolTip1.SetToolTip(this.panel43, resources.GetString("panel43.ToolTip"));
            this.panel43.Visible = ((bool)(resources.GetObject("panel43.Visible")));
            // 
            // panel44
            // 
            this.panel44.AccessibleDescription = resources.GetString("panel44.AccessibleDescription");
            this.panel44.AccessibleName = resources.GetString("panel44.AccessibleName");
            this.panel44.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel44.Anchor")));
            this.panel44.AutoScroll = ((bool)(resources.GetObject("panel44.AutoScroll")));
            this.panel44.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel44.AutoScrollMargin")));
            this.panel44.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel44.AutoScrollMinSize")));
            this.panel44.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel44.BackgroundImage")));
            this.panel44.Controls.Add(this.identityProviderLabel);
            this.panel44.Controls.Add(this.identityProviderLabelText);
            this.panel44.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel44.Dock")));
            this.panel44.Enabled = ((bool)(resources.GetObject("panel44.Enabled")));
            this.panel44.Font = ((System.Drawing.Font)(resources.GetObject("panel44.Font")));
            this.panel44.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel44.ImeMode")));
            this.panel44.Location = ((System.Drawing.Point)(resources.GetObject("panel44.Location")));
            this.panel44.Name = "panel44";
            this.panel44.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel44.RightToLeft")));
            this.panel44.Size = ((System.Drawing.Size)(resources.GetObject("panel44.Size")));
            this.panel44.TabIndex = ((int)(resources.GetObject("panel44.TabIndex")));
            this.panel44.Text = resources.GetString("panel44.Text");
            this.toolTip1.SetToolTip(this.panel44, resources.GetString("panel44.ToolTip"));
            this.panel44.Visible = ((bool)(resources.GetObject("panel44.Visible")));
            // 
            // identityProviderLabel
            // 
            this.identityProviderLabel.AccessibleDescription = resources.GetString("identityProviderLabel.AccessibleDescription");
            this.identityProviderLabel.AccessibleName = resources.GetString("identityProviderLabel.AccessibleName");
            this.identityProviderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("identityProviderLabel.Anchor")));
            this.identityProviderLabel.AutoSize = ((bool)(resources.GetObject("identityProviderLabel.AutoSize")));
            this.identityProviderLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("identityProviderLabel.Dock")));
            this.identityProviderLabel.Enabled = ((bool)(resources.GetObject("identityProviderLabel.Enabled")));
            this.identityProviderLabel.Font = ((System.Drawing.Font)(resources.GetObject("identityProviderLabel.Font")));
            this.identityProviderLabel.Image = ((System.Drawing.Image)(resources.GetObject("identityProviderLabel.Image")));
            this.identityProviderLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityProviderLabel.ImageAlign")));
            this.identityProviderLabel.ImageIndex = ((int)(resources.GetObject("identityProviderLabel.ImageIndex")));
            this.identityProviderLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("identityProviderLabel.ImeMode")));
            this.identityProviderLabel.Location = ((System.Drawing.Point)(resources.GetObject("identityProviderLabel.Location")));
            this.identityProviderLabel.Name = "identityProviderLabel";
            this.identityProviderLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("identityProviderLabel.RightToLeft")));
            this.identityProviderLabel.Size = ((System.Drawing.Size)(resources.GetObject("identityProviderLabel.Size")));
            this.identityProviderLabel.TabIndex = ((int)(resources.GetObject("identityProviderLabel.TabIndex")));
            this.identityProviderLabel.Text = resources.GetString("identityProviderLabel.Text");
            this.identityProviderLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityProviderLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.identityProviderLabel, resources.GetString("identityProviderLabel.ToolTip"));
            this.identityProviderLabel.Visible = ((bool)(resources.GetObject("identityProviderLabel.Visible")));
            // 
            // identityProviderLabelText
            // 
            this.identityProviderLabelText.AccessibleDescription = resources.GetString("identityProviderLabelText.AccessibleDescription");
            this.identityProviderLabelText.AccessibleName = resources.GetString("identityProviderLabelText.AccessibleName");
            this.identityProviderLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("identityProviderLabelText.Anchor")));
            this.identityProviderLabelText.AutoSize = ((bool)(resources.GetObject("identityProviderLabelText.AutoSize")));
            this.identityProviderLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("identityProviderLabelText.Dock")));
            this.identityProviderLabelText.Enabled = ((bool)(resources.GetObject("identityProviderLabelText.Enabled")));
            this.identityProviderLabelText.Font = ((System.Drawing.Font)(resources.GetObject("identityProviderLabelText.Font")));
            this.identityProviderLabelText.Image = ((System.Drawing.Image)(resources.GetObject("identityProviderLabelText.Image")));
            this.identityProviderLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityProviderLabelText.ImageAlign")));
            this.identityProviderLabelText.ImageIndex = ((int)(resources.GetObject("identityProviderLabelText.ImageIndex")));
            this.identityProviderLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("identityProviderLabelText.ImeMode")));
            this.identityProviderLabelText.Location = ((System.Drawing.Point)(resources.GetObject("identityProviderLabelText.Location")));
            this.identityProviderLabelText.Name = "identityProviderLabelText";
            this.identityProviderLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("identityProviderLabelText.RightToLeft")));
            this.identityProviderLabelText.Size = ((System.Drawing.Size)(resources.GetObject("identityProviderLabelText.Size")));
            this.identityProviderLabelText.TabIndex = ((int)(resources.GetObject("identityProviderLabelText.TabIndex")));
            this.identityProviderLabelText.Text = resources.GetString("identityProviderLabelText.Text");
            this.identityProviderLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityProviderLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.identityProviderLabelText, resources.GetString("identityProviderLabelText.ToolTip"));
            this.identityProviderLabelText.Visible = ((bool)(resources.GetObject("identityProviderLabelText.Visible")));
            // 
            // panel41
            // 
            this.panel41.AccessibleDescription = resources.GetString("panel41.AccessibleDescription");
            this.panel41.AccessibleName = resources.GetString("panel41.AccessibleName");
            this.panel41.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel41.Anchor")));
            this.panel41.AutoScroll = ((bool)(resources.GetObject("panel41.AutoScroll")));
            this.panel41.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel41.AutoScrollMargin")));
            this.panel41.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel41.AutoScrollMinSize")));
            this.panel41.BackColor = System.Drawing.Color.Silver;
            this.panel41.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel41.BackgroundImage")));
            this.panel41.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel41.Dock")));
            this.panel41.Enabled = ((bool)(resources.GetObject("panel41.Enabled")));
            this.panel41.Font = ((System.Drawing.Font)(resources.GetObject("panel41.Font")));
            this.panel41.ForeColor = System.Drawing.Color.Silver;
            this.panel41.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel41.ImeMode")));
            this.panel41.Location = ((System.Drawing.Point)(resources.GetObject("panel41.Location")));
            this.panel41.Name = "panel41";
            this.panel41.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel41.RightToLeft")));
            this.panel41.Size = ((System.Drawing.Size)(resources.GetObject("panel41.Size")));
            this.panel41.TabIndex = ((int)(resources.GetObject("panel41.TabIndex")));
            this.panel41.Text = resources.GetString("panel41.Text");
            this.toolTip1.SetToolTip(this.panel41, resources.GetString("panel41.ToolTip"));
            this.panel41.Visible = ((bool)(resources.GetObject("panel41.Visible")));
            // 
            // panel42
            // 
            this.panel42.AccessibleDescription = resources.GetString("panel42.AccessibleDescription");
            this.panel42.AccessibleName = resources.GetString("panel42.AccessibleName");
            this.panel42.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel42.Anchor")));
            this.panel42.AutoScroll = ((bool)(resources.GetObject("panel42.AutoScroll")));
            this.panel42.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel42.AutoScrollMargin")));
            this.panel42.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel42.AutoScrollMinSize")));
            this.panel42.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel42.BackgroundImage")));
            this.panel42.Controls.Add(this.identityLabel);
            this.panel42.Controls.Add(this.identityLabelText);
            this.panel42.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel42.Dock")));
            this.panel42.Enabled = ((bool)(resources.GetObject("panel42.Enabled")));
            this.panel42.Font = ((System.Drawing.Font)(resources.GetObject("panel42.Font")));
            this.panel42.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel42.ImeMode")));
            this.panel42.Location = ((System.Drawing.Point)(resources.GetObject("panel42.Location")));
            this.panel42.Name = "panel42";
            this.panel42.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel42.RightToLeft")));
            this.panel42.Size = ((System.Drawing.Size)(resources.GetObject("panel42.Size")));
            this.panel42.TabIndex = ((int)(resources.GetObject("panel42.TabIndex")));
            this.panel42.Text = resources.GetString("panel42.Text");
            this.toolTip1.SetToolTip(this.panel42, resources.GetString("panel42.ToolTip"));
            this.panel42.Visible = ((bool)(resources.GetObject("panel42.Visible")));
            // 
            // identityLabel
            // 
            this.identityLabel.AccessibleDescription = resources.GetString("identityLabel.AccessibleDescription");
            this.identityLabel.AccessibleName = resources.GetString("identityLabel.AccessibleName");
            this.identityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("identityLabel.Anchor")));
            this.identityLabel.AutoSize = ((bool)(resources.GetObject("identityLabel.AutoSize")));
            this.identityLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("identityLabel.Dock")));
            this.identityLabel.Enabled = ((bool)(resources.GetObject("identityLabel.Enabled")));
            this.identityLabel.Font = ((System.Drawing.Font)(resources.GetObject("identityLabel.Font")));
            this.identityLabel.Image = ((System.Drawing.Image)(resources.GetObject("identityLabel.Image")));
            this.identityLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityLabel.ImageAlign")));
            this.identityLabel.ImageIndex = ((int)(resources.GetObject("identityLabel.ImageIndex")));
            this.identityLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("identityLabel.ImeMode")));
            this.identityLabel.Location = ((System.Drawing.Point)(resources.GetObject("identityLabel.Location")));
            this.identityLabel.Name = "identityLabel";
            this.identityLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("identityLabel.RightToLeft")));
            this.identityLabel.Size = ((System.Drawing.Size)(resources.GetObject("identityLabel.Size")));
            this.identityLabel.TabIndex = ((int)(resources.GetObject("identityLabel.TabIndex")));
            this.identityLabel.Text = resources.GetString("identityLabel.Text");
            this.identityLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.identityLabel, resources.GetString("identityLabel.ToolTip"));
            this.identityLabel.Visible = ((bool)(resources.GetObject("identityLabel.Visible")));
            // 
            // identityLabelText
            // 
            this.identityLabelText.AccessibleDescription = resources.GetString("identityLabelText.AccessibleDescription");
            this.identityLabelText.AccessibleName = resources.GetString("identityLabelText.AccessibleName");
            this.identityLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("identityLabelText.Anchor")));
            this.identityLabelText.AutoSize = ((bool)(resources.GetObject("identityLabelText.AutoSize")));
            this.identityLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("identityLabelText.Dock")));
            this.identityLabelText.Enabled = ((bool)(resources.GetObject("identityLabelText.Enabled")));
            this.identityLabelText.Font = ((System.Drawing.Font)(resources.GetObject("identityLabelText.Font")));
            this.identityLabelText.Image = ((System.Drawing.Image)(resources.GetObject("identityLabelText.Image")));
            this.identityLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityLabelText.ImageAlign")));
            this.identityLabelText.ImageIndex = ((int)(resources.GetObject("identityLabelText.ImageIndex")));
            this.identityLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("identityLabelText.ImeMode")));
            this.identityLabelText.Location = ((System.Drawing.Point)(resources.GetObject("identityLabelText.Location")));
            this.identityLabelText.Name = "identityLabelText";
            this.identityLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("identityLabelText.RightToLeft")));
            this.identityLabelText.Size = ((System.Drawing.Size)(resources.GetObject("identityLabelText.Size")));
            this.identityLabelText.TabIndex = ((int)(resources.GetObject("identityLabelText.TabIndex")));
            this.identityLabelText.Text = resources.GetString("identityLabelText.Text");
            this.identityLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("identityLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.identityLabelText, resources.GetString("identityLabelText.ToolTip"));
            this.identityLabelText.Visible = ((bool)(resources.GetObject("identityLabelText.Visible")));
            // 
            // panel39
            // 
            this.panel39.AccessibleDescription = resources.GetString("panel39.AccessibleDescription");
            this.panel39.AccessibleName = resources.GetString("panel39.AccessibleName");
            this.panel39.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel39.Anchor")));
            this.panel39.AutoScroll = ((bool)(resources.GetObject("panel39.AutoScroll")));
            this.panel39.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel39.AutoScrollMargin")));
            this.panel39.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel39.AutoScrollMinSize")));
            this.panel39.BackColor = System.Drawing.Color.Silver;
            this.panel39.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel39.BackgroundImage")));
            this.panel39.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel39.Dock")));
            this.panel39.Enabled = ((bool)(resources.GetObject("panel39.Enabled")));
            this.panel39.Font = ((System.Drawing.Font)(resources.GetObject("panel39.Font")));
            this.panel39.ForeColor = System.Drawing.Color.Silver;
            this.panel39.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel39.ImeMode")));
            this.panel39.Location = ((System.Drawing.Point)(resources.GetObject("panel39.Location")));
            this.panel39.Name = "panel39";
            this.panel39.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel39.RightToLeft")));
            this.panel39.Size = ((System.Drawing.Size)(resources.GetObject("panel39.Size")));
            this.panel39.TabIndex = ((int)(resources.GetObject("panel39.TabIndex")));
            this.panel39.Text = resources.GetString("panel39.Text");
            this.toolTip1.SetToolTip(this.panel39, resources.GetString("panel39.ToolTip"));
            this.panel39.Visible = ((bool)(resources.GetObject("panel39.Visible")));
            // 
            // panel40
            // 
            this.panel40.AccessibleDescription = resources.GetString("panel40.AccessibleDescription");
            this.panel40.AccessibleName = resources.GetString("panel40.AccessibleName");
            this.panel40.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel40.Anchor")));
            this.panel40.AutoScroll = ((bool)(resources.GetObject("panel40.AutoScroll")));
            this.panel40.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel40.AutoScrollMargin")));
            this.panel40.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel40.AutoScrollMinSize")));
            this.panel40.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel40.BackgroundImage")));
            this.panel40.Controls.Add(this.pathLabel);
            this.panel40.Controls.Add(this.pathLabelText);
            this.panel40.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel40.Dock")));
            this.panel40.Enabled = ((bool)(resources.GetObject("panel40.Enabled")));
            this.panel40.Font = ((System.Drawing.Font)(resources.GetObject("panel40.Font")));
            this.panel40.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel40.ImeMode")));
            this.panel40.Location = ((System.Drawing.Point)(resources.GetObject("panel40.Location")));
            this.panel40.Name = "panel40";
            this.panel40.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel40.RightToLeft")));
            this.panel40.Size = ((System.Drawing.Size)(resources.GetObject("panel40.Size")));
            this.panel40.TabIndex = ((int)(resources.GetObject("panel40.TabIndex")));
            this.panel40.Text = resources.GetString("panel40.Text");
            this.toolTip1.SetToolTip(this.panel40, resources.GetString("panel40.ToolTip"));
            this.panel40.Visible = ((bool)(resources.GetObject("panel40.Visible")));
            // 
            // pathLabel
            // 
            this.pathLabel.AccessibleDescription = resources.GetString("pathLabel.AccessibleDescription");
            this.pathLabel.AccessibleName = resources.GetString("pathLabel.AccessibleName");
            this.pathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pathLabel.Anchor")));
            this.pathLabel.AutoSize = ((bool)(resources.GetObject("pathLabel.AutoSize")));
            this.pathLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pathLabel.Dock")));
            this.pathLabel.Enabled = ((bool)(resources.GetObject("pathLabel.Enabled")));
            this.pathLabel.Font = ((System.Drawing.Font)(resources.GetObject("pathLabel.Font")));
            this.pathLabel.Image = ((System.Drawing.Image)(resources.GetObject("pathLabel.Image")));
            this.pathLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pathLabel.ImageAlign")));
            this.pathLabel.ImageIndex = ((int)(resources.GetObject("pathLabel.ImageIndex")));
            this.pathLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pathLabel.ImeMode")));
            this.pathLabel.Location = ((System.Drawing.Point)(resources.GetObject("pathLabel.Location")));
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pathLabel.RightToLeft")));
            this.pathLabel.Size = ((System.Drawing.Size)(resources.GetObject("pathLabel.Size")));
            this.pathLabel.TabIndex = ((int)(resources.GetObject("pathLabel.TabIndex")));
            this.pathLabel.Text = resources.GetString("pathLabel.Text");
            this.pathLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pathLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.pathLabel, resources.GetString("pathLabel.ToolTip"));
            this.pathLabel.Visible = ((bool)(resources.GetObject("pathLabel.Visible")));
            // 
            // pathLabelText
            // 
            this.pathLabelText.AccessibleDescription = resources.GetString("pathLabelText.AccessibleDescription");
            this.pathLabelText.AccessibleName = resources.GetString("pathLabelText.AccessibleName");
            this.pathLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pathLabelText.Anchor")));
            this.pathLabelText.AutoSize = ((bool)(resources.GetObject("pathLabelText.AutoSize")));
            this.pathLabelText.BackColor = System.Drawing.Color.White;
            this.pathLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pathLabelText.Dock")));
            this.pathLabelText.Enabled = ((bool)(resources.GetObject("pathLabelText.Enabled")));
            this.pathLabelText.Font = ((System.Drawing.Font)(resources.GetObject("pathLabelText.Font")));
            this.pathLabelText.Image = ((System.Drawing.Image)(resources.GetObject("pathLabelText.Image")));
            this.pathLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pathLabelText.ImageAlign")));
            this.pathLabelText.ImageIndex = ((int)(resources.GetObject("pathLabelText.ImageIndex")));
            this.pathLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pathLabelText.ImeMode")));
            this.pathLabelText.Location = ((System.Drawing.Point)(resources.GetObject("pathLabelText.Location")));
            this.pathLabelText.Name = "pathLabelText";
            this.pathLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pathLabelText.RightToLeft")));
            this.pathLabelText.Size = ((System.Drawing.Size)(resources.GetObject("pathLabelText.Size")));
            this.pathLabelText.TabIndex = ((int)(resources.GetObject("pathLabelText.TabIndex")));
            this.pathLabelText.Text = resources.GetString("pathLabelText.Text");
            this.pathLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("pathLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.pathLabelText, resources.GetString("pathLabelText.ToolTip"));
            this.pathLabelText.Visible = ((bool)(resources.GetObject("pathLabelText.Visible")));
            // 
            // panel37
            // 
            this.panel37.AccessibleDescription = resources.GetString("panel37.AccessibleDescription");
            this.panel37.AccessibleName = resources.GetString("panel37.AccessibleName");
            this.panel37.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel37.Anchor")));
            this.panel37.AutoScroll = ((bool)(resources.GetObject("panel37.AutoScroll")));
            this.panel37.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel37.AutoScrollMargin")));
            this.panel37.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel37.AutoScrollMinSize")));
            this.panel37.BackColor = System.Drawing.Color.Silver;
            this.panel37.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel37.BackgroundImage")));
            this.panel37.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel37.Dock")));
            this.panel37.Enabled = ((bool)(resources.GetObject("panel37.Enabled")));
            this.panel37.Font = ((System.Drawing.Font)(resources.GetObject("panel37.Font")));
            this.panel37.ForeColor = System.Drawing.Color.Silver;
            this.panel37.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel37.ImeMode")));
            this.panel37.Location = ((System.Drawing.Point)(resources.GetObject("panel37.Location")));
            this.panel37.Name = "panel37";
            this.panel37.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel37.RightToLeft")));
            this.panel37.Size = ((System.Drawing.Size)(resources.GetObject("panel37.Size")));
            this.panel37.TabIndex = ((int)(resources.GetObject("panel37.TabIndex")));
            this.panel37.Text = resources.GetString("panel37.Text");
            this.toolTip1.SetToolTip(this.panel37, resources.GetString("panel37.ToolTip"));
            this.panel37.Visible = ((bool)(resources.GetObject("panel37.Visible")));
            // 
            // panel38
            // 
            this.panel38.AccessibleDescription = resources.GetString("panel38.AccessibleDescription");
            this.panel38.AccessibleName = resources.GetString("panel38.AccessibleName");
            this.panel38.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel38.Anchor")));
            this.panel38.AutoScroll = ((bool)(resources.GetObject("panel38.AutoScroll")));
            this.panel38.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel38.AutoScrollMargin")));
            this.panel38.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel38.AutoScrollMinSize")));
            this.panel38.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel38.BackgroundImage")));
            this.panel38.Controls.Add(this.defaultValLabel);
            this.panel38.Controls.Add(this.defaultValueLabelText);
            this.panel38.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel38.Dock")));
            this.panel38.Enabled = ((bool)(resources.GetObject("panel38.Enabled")));
            this.panel38.Font = ((System.Drawing.Font)(resources.GetObject("panel38.Font")));
            this.panel38.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel38.ImeMode")));
            this.panel38.Location = ((System.Drawing.Point)(resources.GetObject("panel38.Location")));
            this.panel38.Name = "panel38";
            this.panel38.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel38.RightToLeft")));
            this.panel38.Size = ((System.Drawing.Size)(resources.GetObject("panel38.Size")));
            this.panel38.TabIndex = ((int)(resources.GetObject("panel38.TabIndex")));
            this.panel38.Text = resources.GetString("panel38.Text");
            this.toolTip1.SetToolTip(this.panel38, resources.GetString("panel38.ToolTip"));
            this.panel38.Visible = ((bool)(resources.GetObject("panel38.Visible")));
            // 
            // defaultValLabel
            // 
            this.defaultValLabel.AccessibleDescription = resources.GetString("defaultValLabel.AccessibleDescription");
            this.defaultValLabel.AccessibleName = resources.GetString("defaultValLabel.AccessibleName");
            this.defaultValLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("defaultValLabel.Anchor")));
            this.defaultValLabel.AutoSize = ((bool)(resources.GetObject("defaultValLabel.AutoSize")));
            this.defaultValLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("defaultValLabel.Dock")));
            this.defaultValLabel.Enabled = ((bool)(resources.GetObject("defaultValLabel.Enabled")));
            this.defaultValLabel.Font = ((System.Drawing.Font)(resources.GetObject("defaultValLabel.Font")));
            this.defaultValLabel.Image = ((System.Drawing.Image)(resources.GetObject("defaultValLabel.Image")));
            this.defaultValLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultValLabel.ImageAlign")));
            this.defaultValLabel.ImageIndex = ((int)(resources.GetObject("defaultValLabel.ImageIndex")));
            this.defaultValLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("defaultValLabel.ImeMode")));
            this.defaultValLabel.Location = ((System.Drawing.Point)(resources.GetObject("defaultValLabel.Location")));
            this.defaultValLabel.Name = "defaultValLabel";
            this.defaultValLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("defaultValLabel.RightToLeft")));
            this.defaultValLabel.Size = ((System.Drawing.Size)(resources.GetObject("defaultValLabel.Size")));
            this.defaultValLabel.TabIndex = ((int)(resources.GetObject("defaultValLabel.TabIndex")));
            this.defaultValLabel.Text = resources.GetString("defaultValLabel.Text");
            this.defaultValLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultValLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.defaultValLabel, resources.GetString("defaultValLabel.ToolTip"));
            this.defaultValLabel.Visible = ((bool)(resources.GetObject("defaultValLabel.Visible")));
            // 
            // defaultValueLabelText
            // 
            this.defaultValueLabelText.AccessibleDescription = resources.GetString("defaultValueLabelText.AccessibleDescription");
            this.defaultValueLabelText.AccessibleName = resources.GetString("defaultValueLabelText.AccessibleName");
            this.defaultValueLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("defaultValueLabelText.Anchor")));
            this.defaultValueLabelText.AutoSize = ((bool)(resources.GetObject("defaultValueLabelText.AutoSize")));
            this.defaultValueLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("defaultValueLabelText.Dock")));
            this.defaultValueLabelText.Enabled = ((bool)(resources.GetObject("defaultValueLabelText.Enabled")));
            this.defaultValueLabelText.Font = ((System.Drawing.Font)(resources.GetObject("defaultValueLabelText.Font")));
            this.defaultValueLabelText.Image = ((System.Drawing.Image)(resources.GetObject("defaultValueLabelText.Image")));
            this.defaultValueLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultValueLabelText.ImageAlign")));
            this.defaultValueLabelText.ImageIndex = ((int)(resources.GetObject("defaultValueLabelText.ImageIndex")));
            this.defaultValueLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("defaultValueLabelText.ImeMode")));
            this.defaultValueLabelText.Location = ((System.Drawing.Point)(resources.GetObject("defaultValueLabelText.Location")));
            this.defaultValueLabelText.Name = "defaultValueLabelText";
            this.defaultValueLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("defaultValueLabelText.RightToLeft")));
            this.defaultValueLabelText.Size = ((System.Drawing.Size)(resources.GetObject("defaultValueLabelText.Size")));
            this.defaultValueLabelText.TabIndex = ((int)(resources.GetObject("defaultValueLabelText.TabIndex")));
            this.defaultValueLabelText.Text = resources.GetString("defaultValueLabelText.Text");
            this.defaultValueLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("defaultValueLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.defaultValueLabelText, resources.GetString("defaultValueLabelText.ToolTip"));
            this.defaultValueLabelText.Visible = ((bool)(resources.GetObject("defaultValueLabelText.Visible")));
            // 
            // panel35
            // 
            this.panel35.AccessibleDescription = resources.GetString("panel35.AccessibleDescription");
            this.panel35.AccessibleName = resources.GetString("panel35.AccessibleName");
            this.panel35.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel35.Anchor")));
            this.panel35.AutoScroll = ((bool)(resources.GetObject("panel35.AutoScroll")));
            this.panel35.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel35.AutoScrollMargin")));
            this.panel35.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel35.AutoScrollMinSize")));
            this.panel35.BackColor = System.Drawing.Color.Silver;
            this.panel35.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel35.BackgroundImage")));
            this.panel35.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel35.Dock")));
            this.panel35.Enabled = ((bool)(resources.GetObject("panel35.Enabled")));
            this.panel35.Font = ((System.Drawing.Font)(resources.GetObject("panel35.Font")));
            this.panel35.ForeColor = System.Drawing.Color.Silver;
            this.panel35.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel35.ImeMode")));
            this.panel35.Location = ((System.Drawing.Point)(resources.GetObject("panel35.Location")));
            this.panel35.Name = "panel35";
            this.panel35.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel35.RightToLeft")));
            this.panel35.Size = ((System.Drawing.Size)(resources.GetObject("panel35.Size")));
            this.panel35.TabIndex = ((int)(resources.GetObject("panel35.TabIndex")));
            this.panel35.Text = resources.GetString("panel35.Text");
            this.toolTip1.SetToolTip(this.panel35, resources.GetString("panel35.ToolTip"));
            this.panel35.Visible = ((bool)(resources.GetObject("panel35.Visible")));
            // 
            // panel36
            // 
            this.panel36.AccessibleDescription = resources.GetString("panel36.AccessibleDescription");
            this.panel36.AccessibleName = resources.GetString("panel36.AccessibleName");
            this.panel36.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel36.Anchor")));
            this.panel36.AutoScroll = ((bool)(resources.GetObject("panel36.AutoScroll")));
            this.panel36.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel36.AutoScrollMargin")));
            this.panel36.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel36.AutoScrollMinSize")));
            this.panel36.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel36.BackgroundImage")));
            this.panel36.Controls.Add(this.maxLengthLabel);
            this.panel36.Controls.Add(this.maxLengthLabelText);
            this.panel36.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel36.Dock")));
            this.panel36.Enabled = ((bool)(resources.GetObject("panel36.Enabled")));
            this.panel36.Font = ((System.Drawing.Font)(resources.GetObject("panel36.Font")));
            this.panel36.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel36.ImeMode")));
            this.panel36.Location = ((System.Drawing.Point)(resources.GetObject("panel36.Location")));
            this.panel36.Name = "panel36";
            this.panel36.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel36.RightToLeft")));
            this.panel36.Size = ((System.Drawing.Size)(resources.GetObject("panel36.Size")));
            this.panel36.TabIndex = ((int)(resources.GetObject("panel36.TabIndex")));
            this.panel36.Text = resources.GetString("panel36.Text");
            this.toolTip1.SetToolTip(this.panel36, resources.GetString("panel36.ToolTip"));
            this.panel36.Visible = ((bool)(resources.GetObject("panel36.Visible")));
            // 
            // maxLengthLabel
            // 
            this.maxLengthLabel.AccessibleDescription = resources.GetString("maxLengthLabel.AccessibleDescription");
            this.maxLengthLabel.AccessibleName = resources.GetString("maxLengthLabel.AccessibleName");
            this.maxLengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("maxLengthLabel.Anchor")));
            this.maxLengthLabel.AutoSize = ((bool)(resources.GetObject("maxLengthLabel.AutoSize")));
            this.maxLengthLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("maxLengthLabel.Dock")));
            this.maxLengthLabel.Enabled = ((bool)(resources.GetObject("maxLengthLabel.Enabled")));
            this.maxLengthLabel.Font = ((System.Drawing.Font)(resources.GetObject("maxLengthLabel.Font")));
            this.maxLengthLabel.Image = ((System.Drawing.Image)(resources.GetObject("maxLengthLabel.Image")));
            this.maxLengthLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("maxLengthLabel.ImageAlign")));
            this.maxLengthLabel.ImageIndex = ((int)(resources.GetObject("maxLengthLabel.ImageIndex")));
            this.maxLengthLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("maxLengthLabel.ImeMode")));
            this.maxLengthLabel.Location = ((System.Drawing.Point)(resources.GetObject("maxLengthLabel.Location")));
            this.maxLengthLabel.Name = "maxLengthLabel";
            this.maxLengthLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("maxLengthLabel.RightToLeft")));
            this.maxLengthLabel.Size = ((System.Drawing.Size)(resources.GetObject("maxLengthLabel.Size")));
            this.maxLengthLabel.TabIndex = ((int)(resources.GetObject("maxLengthLabel.TabIndex")));
            this.maxLengthLabel.Text = resources.GetString("maxLengthLabel.Text");
            this.maxLengthLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("maxLengthLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.maxLengthLabel, resources.GetString("maxLengthLabel.ToolTip"));
            this.maxLengthLabel.Visible = ((bool)(resources.GetObject("maxLengthLabel.Visible")));
            // 
            // maxLengthLabelText
            // 
            this.maxLengthLabelText.AccessibleDescription = resources.GetString("maxLengthLabelText.AccessibleDescription");
            this.maxLengthLabelText.AccessibleName = resources.GetString("maxLengthLabelText.AccessibleName");
            this.maxLengthLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("maxLengthLabelText.Anchor")));
            this.maxLengthLabelText.AutoSize = ((bool)(resources.GetObject("maxLengthLabelText.AutoSize")));
            this.maxLengthLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("maxLengthLabelText.Dock")));
            this.maxLengthLabelText.Enabled = ((bool)(resources.GetObject("maxLengthLabelText.Enabled")));
            this.maxLengthLabelText.Font = ((System.Drawing.Font)(resources.GetObject("maxLengthLabelText.Font")));
            this.maxLengthLabelText.Image = ((System.Drawing.Image)(resources.GetObject("maxLengthLabelText.Image")));
            this.maxLengthLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("maxLengthLabelText.ImageAlign")));
            this.maxLengthLabelText.ImageIndex = ((int)(resources.GetObject("maxLengthLabelText.ImageIndex")));
            this.maxLengthLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("maxLengthLabelText.ImeMode")));
            this.maxLengthLabelText.Location = ((System.Drawing.Point)(resources.GetObject("maxLengthLabelText.Location")));
            this.maxLengthLabelText.Name = "maxLengthLabelText";
            this.maxLengthLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("maxLengthLabelText.RightToLeft")));
            this.maxLengthLabelText.Size = ((System.Drawing.Size)(resources.GetObject("maxLengthLabelText.Size")));
            this.maxLengthLabelText.TabIndex = ((int)(resources.GetObject("maxLengthLabelText.TabIndex")));
            this.maxLengthLabelText.Text = resources.GetString("maxLengthLabelText.Text");
            this.maxLengthLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("maxLengthLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.maxLengthLabelText, resources.GetString("maxLengthLabelText.ToolTip"));
            this.maxLengthLabelText.Visible = ((bool)(resources.GetObject("maxLengthLabelText.Visible")));
            // 
            // panel33
            // 
            this.panel33.AccessibleDescription = resources.GetString("panel33.AccessibleDescription");
            this.panel33.AccessibleName = resources.GetString("panel33.AccessibleName");
            this.panel33.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel33.Anchor")));
            this.panel33.AutoScroll = ((bool)(resources.GetObject("panel33.AutoScroll")));
            this.panel33.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel33.AutoScrollMargin")));
            this.panel33.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel33.AutoScrollMinSize")));
            this.panel33.BackColor = System.Drawing.Color.Silver;
            this.panel33.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel33.BackgroundImage")));
            this.panel33.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel33.Dock")));
            this.panel33.Enabled = ((bool)(resources.GetObject("panel33.Enabled")));
            this.panel33.Font = ((System.Drawing.Font)(resources.GetObject("panel33.Font")));
            this.panel33.ForeColor = System.Drawing.Color.Silver;
            this.panel33.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel33.ImeMode")));
            this.panel33.Location = ((System.Drawing.Point)(resources.GetObject("panel33.Location")));
            this.panel33.Name = "panel33";
            this.panel33.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel33.RightToLeft")));
            this.panel33.Size = ((System.Drawing.Size)(resources.GetObject("panel33.Size")));
            this.panel33.TabIndex = ((int)(resources.GetObject("panel33.TabIndex")));
            this.panel33.Text = resources.GetString("panel33.Text");
            this.toolTip1.SetToolTip(this.panel33, resources.GetString("panel33.ToolTip"));
            this.panel33.Visible = ((bool)(resources.GetObject("panel33.Visible")));
            // 
            // panel34
            // 
            this.panel34.AccessibleDescription = resources.GetString("panel34.AccessibleDescription");
            this.panel34.AccessibleName = resources.GetString("panel34.AccessibleName");
            this.panel34.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel34.Anchor")));
            this.panel34.AutoScroll = ((bool)(resources.GetObject("panel34.AutoScroll")));
            this.panel34.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel34.AutoScrollMargin")));
            this.panel34.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel34.AutoScrollMinSize")));
            this.panel34.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel34.BackgroundImage")));
            this.panel34.Controls.Add(this.nullableLabel);
            this.panel34.Controls.Add(this.nullableLabelText);
            this.panel34.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel34.Dock")));
            this.panel34.Enabled = ((bool)(resources.GetObject("panel34.Enabled")));
            this.panel34.Font = ((System.Drawing.Font)(resources.GetObject("panel34.Font")));
            this.panel34.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel34.ImeMode")));
            this.panel34.Location = ((System.Drawing.Point)(resources.GetObject("panel34.Location")));
            this.panel34.Name = "panel34";
            this.panel34.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel34.RightToLeft")));
            this.panel34.Size = ((System.Drawing.Size)(resources.GetObject("panel34.Size")));
            this.panel34.TabIndex = ((int)(resources.GetObject("panel34.TabIndex")));
            this.panel34.Text = resources.GetString("panel34.Text");
            this.toolTip1.SetToolTip(this.panel34, resources.GetString("panel34.ToolTip"));
            this.panel34.Visible = ((bool)(resources.GetObject("panel34.Visible")));
            // 
            // nullableLabel
            // 
            this.nullableLabel.AccessibleDescription = resources.GetString("nullableLabel.AccessibleDescription");
            this.nullableLabel.AccessibleName = resources.GetString("nullableLabel.AccessibleName");
            this.nullableLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nullableLabel.Anchor")));
            this.nullableLabel.AutoSize = ((bool)(resources.GetObject("nullableLabel.AutoSize")));
            this.nullableLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nullableLabel.Dock")));
            this.nullableLabel.Enabled = ((bool)(resources.GetObject("nullableLabel.Enabled")));
            this.nullableLabel.Font = ((System.Drawing.Font)(resources.GetObject("nullableLabel.Font")));
            this.nullableLabel.Image = ((System.Drawing.Image)(resources.GetObject("nullableLabel.Image")));
            this.nullableLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nullableLabel.ImageAlign")));
            this.nullableLabel.ImageIndex = ((int)(resources.GetObject("nullableLabel.ImageIndex")));
            this.nullableLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nullableLabel.ImeMode")));
            this.nullableLabel.Location = ((System.Drawing.Point)(resources.GetObject("nullableLabel.Location")));
            this.nullableLabel.Name = "nullableLabel";
            this.nullableLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nullableLabel.RightToLeft")));
            this.nullableLabel.Size = ((System.Drawing.Size)(resources.GetObject("nullableLabel.Size")));
            this.nullableLabel.TabIndex = ((int)(resources.GetObject("nullableLabel.TabIndex")));
            this.nullableLabel.Text = resources.GetString("nullableLabel.Text");
            this.nullableLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nullableLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.nullableLabel, resources.GetString("nullableLabel.ToolTip"));
            this.nullableLabel.Visible = ((bool)(resources.GetObject("nullableLabel.Visible")));
            // 
            // nullableLabelText
            // 
            this.nullableLabelText.AccessibleDescription = resources.GetString("nullableLabelText.AccessibleDescription");
            this.nullableLabelText.AccessibleName = resources.GetString("nullableLabelText.AccessibleName");
            this.nullableLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nullableLabelText.Anchor")));
            this.nullableLabelText.AutoSize = ((bool)(resources.GetObject("nullableLabelText.AutoSize")));
            this.nullableLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nullableLabelText.Dock")));
            this.nullableLabelText.Enabled = ((bool)(resources.GetObject("nullableLabelText.Enabled")));
            this.nullableLabelText.Font = ((System.Drawing.Font)(resources.GetObject("nullableLabelText.Font")));
            this.nullableLabelText.Image = ((System.Drawing.Image)(resources.GetObject("nullableLabelText.Image")));
            this.nullableLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nullableLabelText.ImageAlign")));
            this.nullableLabelText.ImageIndex = ((int)(resources.GetObject("nullableLabelText.ImageIndex")));
            this.nullableLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nullableLabelText.ImeMode")));
            this.nullableLabelText.Location = ((System.Drawing.Point)(resources.GetObject("nullableLabelText.Location")));
            this.nullableLabelText.Name = "nullableLabelText";
            this.nullableLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nullableLabelText.RightToLeft")));
            this.nullableLabelText.Size = ((System.Drawing.Size)(resources.GetObject("nullableLabelText.Size")));
            this.nullableLabelText.TabIndex = ((int)(resources.GetObject("nullableLabelText.TabIndex")));
            this.nullableLabelText.Text = resources.GetString("nullableLabelText.Text");
            this.nullableLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nullableLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.nullableLabelText, resources.GetString("nullableLabelText.ToolTip"));
            this.nullableLabelText.Visible = ((bool)(resources.GetObject("nullableLabelText.Visible")));
            // 
            // panel31
            // 
            this.panel31.AccessibleDescription = resources.GetString("panel31.AccessibleDescription");
            this.panel31.AccessibleName = resources.GetString("panel31.AccessibleName");
            this.panel31.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel31.Anchor")));
            this.panel31.AutoScroll = ((bool)(resources.GetObject("panel31.AutoScroll")));
            this.panel31.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel31.AutoScrollMargin")));
            this.panel31.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel31.AutoScrollMinSize")));
            this.panel31.BackColor = System.Drawing.Color.Silver;
            this.panel31.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel31.BackgroundImage")));
            this.panel31.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel31.Dock")));
            this.panel31.Enabled = ((bool)(resources.GetObject("panel31.Enabled")));
            this.panel31.Font = ((System.Drawing.Font)(resources.GetObject("panel31.Font")));
            this.panel31.ForeColor = System.Drawing.Color.Silver;
            this.panel31.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel31.ImeMode")));
            this.panel31.Location = ((System.Drawing.Point)(resources.GetObject("panel31.Location")));
            this.panel31.Name = "panel31";
            this.panel31.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel31.RightToLeft")));
            this.panel31.Size = ((System.Drawing.Size)(resources.GetObject("panel31.Size")));
            this.panel31.TabIndex = ((int)(resources.GetObject("panel31.TabIndex")));
            this.panel31.Text = resources.GetString("panel31.Text");
            this.toolTip1.SetToolTip(this.panel31, resources.GetString("panel31.ToolTip"));
            this.panel31.Visible = ((bool)(resources.GetObject("panel31.Visible")));
            // 
            // panel32
            // 
            this.panel32.AccessibleDescription = resources.GetString("panel32.AccessibleDescription");
            this.panel32.AccessibleName = resources.GetString("panel32.AccessibleName");
            this.panel32.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel32.Anchor")));
            this.panel32.AutoScroll = ((bool)(resources.GetObject("panel32.AutoScroll")));
            this.panel32.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel32.AutoScrollMargin")));
            this.panel32.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel32.AutoScrollMinSize")));
            this.panel32.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel32.BackgroundImage")));
            this.panel32.Controls.Add(this.requiredLabel);
            this.panel32.Controls.Add(this.requiredLabelText);
            this.panel32.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel32.Dock")));
            this.panel32.Enabled = ((bool)(resources.GetObject("panel32.Enabled")));
            this.panel32.Font = ((System.Drawing.Font)(resources.GetObject("panel32.Font")));
            this.panel32.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel32.ImeMode")));
            this.panel32.Location = ((System.Drawing.Point)(resources.GetObject("panel32.Location")));
            this.panel32.Name = "panel32";
            this.panel32.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel32.RightToLeft")));
            this.panel32.Size = ((System.Drawing.Size)(resources.GetObject("panel32.Size")));
            this.panel32.TabIndex = ((int)(resources.GetObject("panel32.TabIndex")));
            this.panel32.Text = resources.GetString("panel32.Text");
            this.toolTip1.SetToolTip(this.panel32, resources.GetString("panel32.ToolTip"));
            this.panel32.Visible = ((bool)(resources.GetObject("panel32.Visible")));
            // 
            // requiredLabel
            // 
            this.requiredLabel.AccessibleDescription = resources.GetString("requiredLabel.AccessibleDescription");
            this.requiredLabel.AccessibleName = resources.GetString("requiredLabel.AccessibleName");
            this.requiredLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("requiredLabel.Anchor")));
            this.requiredLabel.AutoSize = ((bool)(resources.GetObject("requiredLabel.AutoSize")));
            this.requiredLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("requiredLabel.Dock")));
            this.requiredLabel.Enabled = ((bool)(resources.GetObject("requiredLabel.Enabled")));
            this.requiredLabel.Font = ((System.Drawing.Font)(resources.GetObject("requiredLabel.Font")));
            this.requiredLabel.Image = ((System.Drawing.Image)(resources.GetObject("requiredLabel.Image")));
            this.requiredLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("requiredLabel.ImageAlign")));
            this.requiredLabel.ImageIndex = ((int)(resources.GetObject("requiredLabel.ImageIndex")));
            this.requiredLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("requiredLabel.ImeMode")));
            this.requiredLabel.Location = ((System.Drawing.Point)(resources.GetObject("requiredLabel.Location")));
            this.requiredLabel.Name = "requiredLabel";
            this.requiredLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("requiredLabel.RightToLeft")));
            this.requiredLabel.Size = ((System.Drawing.Size)(resources.GetObject("requiredLabel.Size")));
            this.requiredLabel.TabIndex = ((int)(resources.GetObject("requiredLabel.TabIndex")));
            this.requiredLabel.Text = resources.GetString("requiredLabel.Text");
            this.requiredLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("requiredLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.requiredLabel, resources.GetString("requiredLabel.ToolTip"));
            this.requiredLabel.Visible = ((bool)(resources.GetObject("requiredLabel.Visible")));
            // 
            // requiredLabelText
            // 
            this.requiredLabelText.AccessibleDescription = resources.GetString("requiredLabelText.AccessibleDescription");
            this.requiredLabelText.AccessibleName = resources.GetString("requiredLabelText.AccessibleName");
            this.requiredLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("requiredLabelText.Anchor")));
            this.requiredLabelText.AutoSize = ((bool)(resources.GetObject("requiredLabelText.AutoSize")));
            this.requiredLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("requiredLabelText.Dock")));
            this.requiredLabelText.Enabled = ((bool)(resources.GetObject("requiredLabelText.Enabled")));
            this.requiredLabelText.Font = ((System.Drawing.Font)(resources.GetObject("requiredLabelText.Font")));
            this.requiredLabelText.Image = ((System.Drawing.Image)(resources.GetObject("requiredLabelText.Image")));
            this.requiredLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("requiredLabelText.ImageAlign")));
            this.requiredLabelText.ImageIndex = ((int)(resources.GetObject("requiredLabelText.ImageIndex")));
            this.requiredLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("requiredLabelText.ImeMode")));
            this.requiredLabelText.Location = ((System.Drawing.Point)(resources.GetObject("requiredLabelText.Location")));
            this.requiredLabelText.Name = "requiredLabelText";
            this.requiredLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("requiredLabelText.RightToLeft")));
            this.requiredLabelText.Size = ((System.Drawing.Size)(resources.GetObject("requiredLabelText.Size")));
            this.requiredLabelText.TabIndex = ((int)(resources.GetObject("requiredLabelText.TabIndex")));
            this.requiredLabelText.Text = resources.GetString("requiredLabelText.Text");
            this.requiredLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("requiredLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.requiredLabelText, resources.GetString("requiredLabelText.ToolTip"));
            this.requiredLabelText.Visible = ((bool)(resources.GetObject("requiredLabelText.Visible")));
            // 
            // panel29
            // 
            this.panel29.AccessibleDescription = resources.GetString("panel29.AccessibleDescription");
            this.panel29.AccessibleName = resources.GetString("panel29.AccessibleName");
            this.panel29.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel29.Anchor")));
            this.panel29.AutoScroll = ((bool)(resources.GetObject("panel29.AutoScroll")));
            this.panel29.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel29.AutoScrollMargin")));
            this.panel29.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel29.AutoScrollMinSize")));
            this.panel29.BackColor = System.Drawing.Color.Silver;
            this.panel29.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel29.BackgroundImage")));
            this.panel29.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel29.Dock")));
            this.panel29.Enabled = ((bool)(resources.GetObject("panel29.Enabled")));
            this.panel29.Font = ((System.Drawing.Font)(resources.GetObject("panel29.Font")));
            this.panel29.ForeColor = System.Drawing.Color.Silver;
            this.panel29.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel29.ImeMode")));
            this.panel29.Location = ((System.Drawing.Point)(resources.GetObject("panel29.Location")));
            this.panel29.Name = "panel29";
            this.panel29.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel29.RightToLeft")));
            this.panel29.Size = ((System.Drawing.Size)(resources.GetObject("panel29.Size")));
            this.panel29.TabIndex = ((int)(resources.GetObject("panel29.TabIndex")));
            this.panel29.Text = resources.GetString("panel29.Text");
            this.toolTip1.SetToolTip(this.panel29, resources.GetString("panel29.ToolTip"));
            this.panel29.Visible = ((bool)(resources.GetObject("panel29.Visible")));
            // 
            // panel30
            // 
            this.panel30.AccessibleDescription = resources.GetString("panel30.AccessibleDescription");
            this.panel30.AccessibleName = resources.GetString("panel30.AccessibleName");
            this.panel30.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel30.Anchor")));
            this.panel30.AutoScroll = ((bool)(resources.GetObject("panel30.AutoScroll")));
            this.panel30.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel30.AutoScrollMargin")));
            this.panel30.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel30.AutoScrollMinSize")));
            this.panel30.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel30.BackgroundImage")));
            this.panel30.Controls.Add(this.readOnlyLabel);
            this.panel30.Controls.Add(this.readOnlyLabelText);
            this.panel30.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel30.Dock")));
            this.panel30.Enabled = ((bool)(resources.GetObject("panel30.Enabled")));
            this.panel30.Font = ((System.Drawing.Font)(resources.GetObject("panel30.Font")));
            this.panel30.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel30.ImeMode")));
            this.panel30.Location = ((System.Drawing.Point)(resources.GetObject("panel30.Location")));
            this.panel30.Name = "panel30";
            this.panel30.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel30.RightToLeft")));
            this.panel30.Size = ((System.Drawing.Size)(resources.GetObject("panel30.Size")));
            this.panel30.TabIndex = ((int)(resources.GetObject("panel30.TabIndex")));
            this.panel30.Text = resources.GetString("panel30.Text");
            this.toolTip1.SetToolTip(this.panel30, resources.GetString("panel30.ToolTip"));
            this.panel30.Visible = ((bool)(resources.GetObject("panel30.Visible")));
            // 
            // readOnlyLabel
            // 
            this.readOnlyLabel.AccessibleDescription = resources.GetString("readOnlyLabel.AccessibleDescription");
            this.readOnlyLabel.AccessibleName = resources.GetString("readOnlyLabel.AccessibleName");
            this.readOnlyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("readOnlyLabel.Anchor")));
            this.readOnlyLabel.AutoSize = ((bool)(resources.GetObject("readOnlyLabel.AutoSize")));
            this.readOnlyLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("readOnlyLabel.Dock")));
            this.readOnlyLabel.Enabled = ((bool)(resources.GetObject("readOnlyLabel.Enabled")));
            this.readOnlyLabel.Font = ((System.Drawing.Font)(resources.GetObject("readOnlyLabel.Font")));
            this.readOnlyLabel.Image = ((System.Drawing.Image)(resources.GetObject("readOnlyLabel.Image")));
            this.readOnlyLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("readOnlyLabel.ImageAlign")));
            this.readOnlyLabel.ImageIndex = ((int)(resources.GetObject("readOnlyLabel.ImageIndex")));
            this.readOnlyLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("readOnlyLabel.ImeMode")));
            this.readOnlyLabel.Location = ((System.Drawing.Point)(resources.GetObject("readOnlyLabel.Location")));
            this.readOnlyLabel.Name = "readOnlyLabel";
            this.readOnlyLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("readOnlyLabel.RightToLeft")));
            this.readOnlyLabel.Size = ((System.Drawing.Size)(resources.GetObject("readOnlyLabel.Size")));
            this.readOnlyLabel.TabIndex = ((int)(resources.GetObject("readOnlyLabel.TabIndex")));
            this.readOnlyLabel.Text = resources.GetString("readOnlyLabel.Text");
            this.readOnlyLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("readOnlyLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.readOnlyLabel, resources.GetString("readOnlyLabel.ToolTip"));
            this.readOnlyLabel.Visible = ((bool)(resources.GetObject("readOnlyLabel.Visible")));
            // 
            // readOnlyLabelText
            // 
            this.readOnlyLabelText.AccessibleDescription = resources.GetString("readOnlyLabelText.AccessibleDescription");
            this.readOnlyLabelText.AccessibleName = resources.GetString("readOnlyLabelText.AccessibleName");
            this.readOnlyLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("readOnlyLabelText.Anchor")));
            this.readOnlyLabelText.AutoSize = ((bool)(resources.GetObject("readOnlyLabelText.AutoSize")));
            this.readOnlyLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("readOnlyLabelText.Dock")));
            this.readOnlyLabelText.Enabled = ((bool)(resources.GetObject("readOnlyLabelText.Enabled")));
            this.readOnlyLabelText.Font = ((System.Drawing.Font)(resources.GetObject("readOnlyLabelText.Font")));
            this.readOnlyLabelText.Image = ((System.Drawing.Image)(resources.GetObject("readOnlyLabelText.Image")));
            this.readOnlyLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("readOnlyLabelText.ImageAlign")));
            this.readOnlyLabelText.ImageIndex = ((int)(resources.GetObject("readOnlyLabelText.ImageIndex")));
            this.readOnlyLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("readOnlyLabelText.ImeMode")));
            this.readOnlyLabelText.Location = ((System.Drawing.Point)(resources.GetObject("readOnlyLabelText.Location")));
            this.readOnlyLabelText.Name = "readOnlyLabelText";
            this.readOnlyLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("readOnlyLabelText.RightToLeft")));
            this.readOnlyLabelText.Size = ((System.Drawing.Size)(resources.GetObject("readOnlyLabelText.Size")));
            this.readOnlyLabelText.TabIndex = ((int)(resources.GetObject("readOnlyLabelText.TabIndex")));
            this.readOnlyLabelText.Text = resources.GetString("readOnlyLabelText.Text");
            this.readOnlyLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("readOnlyLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.readOnlyLabelText, resources.GetString("readOnlyLabelText.ToolTip"));
            this.readOnlyLabelText.Visible = ((bool)(resources.GetObject("readOnlyLabelText.Visible")));
            // 
            // panel27
            // 
            this.panel27.AccessibleDescription = resources.GetString("panel27.AccessibleDescription");
            this.panel27.AccessibleName = resources.GetString("panel27.AccessibleName");
            this.panel27.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel27.Anchor")));
            this.panel27.AutoScroll = ((bool)(resources.GetObject("panel27.AutoScroll")));
            this.panel27.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel27.AutoScrollMargin")));
            this.panel27.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel27.AutoScrollMinSize")));
            this.panel27.BackColor = System.Drawing.Color.Silver;
            this.panel27.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel27.BackgroundImage")));
            this.panel27.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel27.Dock")));
            this.panel27.Enabled = ((bool)(resources.GetObject("panel27.Enabled")));
            this.panel27.Font = ((System.Drawing.Font)(resources.GetObject("panel27.Font")));
            this.panel27.ForeColor = System.Drawing.Color.Silver;
            this.panel27.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel27.ImeMode")));
            this.panel27.Location = ((System.Drawing.Point)(resources.GetObject("panel27.Location")));
            this.panel27.Name = "panel27";
            this.panel27.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel27.RightToLeft")));
            this.panel27.Size = ((System.Drawing.Size)(resources.GetObject("panel27.Size")));
            this.panel27.TabIndex = ((int)(resources.GetObject("panel27.TabIndex")));
            this.panel27.Text = resources.GetString("panel27.Text");
            this.toolTip1.SetToolTip(this.panel27, resources.GetString("panel27.ToolTip"));
            this.panel27.Visible = ((bool)(resources.GetObject("panel27.Visible")));
            // 
            // panel28
            // 
            this.panel28.AccessibleDescription = resources.GetString("panel28.AccessibleDescription");
            this.panel28.AccessibleName = resources.GetString("panel28.AccessibleName");
            this.panel28.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel28.Anchor")));
            this.panel28.AutoScroll = ((bool)(resources.GetObject("panel28.AutoScroll")));
            this.panel28.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel28.AutoScrollMargin")));
            this.panel28.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel28.AutoScrollMinSize")));
            this.panel28.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel28.BackgroundImage")));
            this.panel28.Controls.Add(this.internalNameLabel);
            this.panel28.Controls.Add(this.propertyNameLabelText);
            this.panel28.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel28.Dock")));
            this.panel28.Enabled = ((bool)(resources.GetObject("panel28.Enabled")));
            this.panel28.Font = ((System.Drawing.Font)(resources.GetObject("panel28.Font")));
            this.panel28.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel28.ImeMode")));
            this.panel28.Location = ((System.Drawing.Point)(resources.GetObject("panel28.Location")));
            this.panel28.Name = "panel28";
            this.panel28.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel28.RightToLeft")));
            this.panel28.Size = ((System.Drawing.Size)(resources.GetObject("panel28.Size")));
            this.panel28.TabIndex = ((int)(resources.GetObject("panel28.TabIndex")));
            this.panel28.Text = resources.GetString("panel28.Text");
            this.toolTip1.SetToolTip(this.panel28, resources.GetString("panel28.ToolTip"));
            this.panel28.Visible = ((bool)(resources.GetObject("panel28.Visible")));
            // 
            // internalNameLabel
            // 
            this.internalNameLabel.AccessibleDescription = resources.GetString("internalNameLabel.AccessibleDescription");
            this.internalNameLabel.AccessibleName = resources.GetString("internalNameLabel.AccessibleName");
            this.internalNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("internalNameLabel.Anchor")));
            this.internalNameLabel.AutoSize = ((bool)(resources.GetObject("internalNameLabel.AutoSize")));
            this.internalNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("internalNameLabel.Dock")));
            this.internalNameLabel.Enabled = ((bool)(resources.GetObject("internalNameLabel.Enabled")));
            this.internalNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("internalNameLabel.Font")));
            this.internalNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("internalNameLabel.Image")));
            this.internalNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("internalNameLabel.ImageAlign")));
            this.internalNameLabel.ImageIndex = ((int)(resources.GetObject("internalNameLabel.ImageIndex")));
            this.internalNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("internalNameLabel.ImeMode")));
            this.internalNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("internalNameLabel.Location")));
            this.internalNameLabel.Name = "internalNameLabel";
            this.internalNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("internalNameLabel.RightToLeft")));
            this.internalNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("internalNameLabel.Size")));
            this.internalNameLabel.TabIndex = ((int)(resources.GetObject("internalNameLabel.TabIndex")));
            this.internalNameLabel.Text = resources.GetString("internalNameLabel.Text");
            this.internalNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("internalNameLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.internalNameLabel, resources.GetString("internalNameLabel.ToolTip"));
            this.internalNameLabel.Visible = ((bool)(resources.GetObject("internalNameLabel.Visible")));
            // 
            // propertyNameLabelText
            // 
            this.propertyNameLabelText.AccessibleDescription = resources.GetString("propertyNameLabelText.AccessibleDescription");
            this.propertyNameLabelText.AccessibleName = resources.GetString("propertyNameLabelText.AccessibleName");
            this.propertyNameLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyNameLabelText.Anchor")));
            this.propertyNameLabelText.AutoSize = ((bool)(resources.GetObject("propertyNameLabelText.AutoSize")));
            this.propertyNameLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyNameLabelText.Dock")));
            this.propertyNameLabelText.Enabled = ((bool)(resources.GetObject("propertyNameLabelText.Enabled")));
            this.propertyNameLabelText.Font = ((System.Drawing.Font)(resources.GetObject("propertyNameLabelText.Font")));
            this.propertyNameLabelText.Image = ((System.Drawing.Image)(resources.GetObject("propertyNameLabelText.Image")));
            this.propertyNameLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("propertyNameLabelText.ImageAlign")));
            this.propertyNameLabelText.ImageIndex = ((int)(resources.GetObject("propertyNameLabelText.ImageIndex")));
            this.propertyNameLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyNameLabelText.ImeMode")));
            this.propertyNameLabelText.Location = ((System.Drawing.Point)(resources.GetObject("propertyNameLabelText.Location")));
            this.propertyNameLabelText.Name = "propertyNameLabelText";
            this.propertyNameLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyNameLabelText.RightToLeft")));
            this.propertyNameLabelText.Size = ((System.Drawing.Size)(resources.GetObject("propertyNameLabelText.Size")));
            this.propertyNameLabelText.TabIndex = ((int)(resources.GetObject("propertyNameLabelText.TabIndex")));
            this.propertyNameLabelText.Text = resources.GetString("propertyNameLabelText.Text");
            this.propertyNameLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("propertyNameLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.propertyNameLabelText, resources.GetString("propertyNameLabelText.ToolTip"));
            this.propertyNameLabelText.Visible = ((bool)(resources.GetObject("propertyNameLabelText.Visible")));
            // 
            // panel26
            // 
            this.panel26.AccessibleDescription = resources.GetString("panel26.AccessibleDescription");
            this.panel26.AccessibleName = resources.GetString("panel26.AccessibleName");
            this.panel26.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel26.Anchor")));
            this.panel26.AutoScroll = ((bool)(resources.GetObject("panel26.AutoScroll")));
            this.panel26.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel26.AutoScrollMargin")));
            this.panel26.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel26.AutoScrollMinSize")));
            this.panel26.BackColor = System.Drawing.Color.Silver;
            this.panel26.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel26.BackgroundImage")));
            this.panel26.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel26.Dock")));
            this.panel26.Enabled = ((bool)(resources.GetObject("panel26.Enabled")));
            this.panel26.Font = ((System.Drawing.Font)(resources.GetObject("panel26.Font")));
            this.panel26.ForeColor = System.Drawing.Color.Silver;
            this.panel26.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel26.ImeMode")));
            this.panel26.Location = ((System.Drawing.Point)(resources.GetObject("panel26.Location")));
            this.panel26.Name = "panel26";
            this.panel26.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel26.RightToLeft")));
            this.panel26.Size = ((System.Drawing.Size)(resources.GetObject("panel26.Size")));
            this.panel26.TabIndex = ((int)(resources.GetObject("panel26.TabIndex")));
            this.panel26.Text = resources.GetString("panel26.Text");
            this.toolTip1.SetToolTip(this.panel26, resources.GetString("panel26.ToolTip"));
            this.panel26.Visible = ((bool)(resources.GetObject("panel26.Visible")));
            // 
            // panel25
            // 
            this.panel25.AccessibleDescription = resources.GetString("panel25.AccessibleDescription");
            this.panel25.AccessibleName = resources.GetString("panel25.AccessibleName");
            this.panel25.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel25.Anchor")));
            this.panel25.AutoScroll = ((bool)(resources.GetObject("panel25.AutoScroll")));
            this.panel25.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel25.AutoScrollMargin")));
            this.panel25.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel25.AutoScrollMinSize")));
            this.panel25.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel25.BackgroundImage")));
            this.panel25.Controls.Add(this.typeLabel);
            this.panel25.Controls.Add(this.typeLabelText);
            this.panel25.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel25.Dock")));
            this.panel25.Enabled = ((bool)(resources.GetObject("panel25.Enabled")));
            this.panel25.Font = ((System.Drawing.Font)(resources.GetObject("panel25.Font")));
            this.panel25.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel25.ImeMode")));
            this.panel25.Location = ((System.Drawing.Point)(resources.GetObject("panel25.Location")));
            this.panel25.Name = "panel25";
            this.panel25.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel25.RightToLeft")));
            this.panel25.Size = ((System.Drawing.Size)(resources.GetObject("panel25.Size")));
            this.panel25.TabIndex = ((int)(resources.GetObject("panel25.TabIndex")));
            this.panel25.Text = resources.GetString("panel25.Text");
            this.toolTip1.SetToolTip(this.panel25, resources.GetString("panel25.ToolTip"));
            this.panel25.Visible = ((bool)(resources.GetObject("panel25.Visible")));
            // 
            // typeLabel
            // 
            this.typeLabel.AccessibleDescription = resources.GetString("typeLabel.AccessibleDescription");
            this.typeLabel.AccessibleName = resources.GetString("typeLabel.AccessibleName");
            this.typeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("typeLabel.Anchor")));
            this.typeLabel.AutoSize = ((bool)(resources.GetObject("typeLabel.AutoSize")));
            this.typeLabel.BackColor = System.Drawing.Color.White;
            this.typeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("typeLabel.Dock")));
            this.typeLabel.Enabled = ((bool)(resources.GetObject("typeLabel.Enabled")));
            this.typeLabel.Font = ((System.Drawing.Font)(resources.GetObject("typeLabel.Font")));
            this.typeLabel.Image = ((System.Drawing.Image)(resources.GetObject("typeLabel.Image")));
            this.typeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("typeLabel.ImageAlign")));
            this.typeLabel.ImageIndex = ((int)(resources.GetObject("typeLabel.ImageIndex")));
            this.typeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("typeLabel.ImeMode")));
            this.typeLabel.Location = ((System.Drawing.Point)(resources.GetObject("typeLabel.Location")));
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("typeLabel.RightToLeft")));
            this.typeLabel.Size = ((System.Drawing.Size)(resources.GetObject("typeLabel.Size")));
            this.typeLabel.TabIndex = ((int)(resources.GetObject("typeLabel.TabIndex")));
            this.typeLabel.Text = resources.GetString("typeLabel.Text");
            this.typeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("typeLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.typeLabel, resources.GetString("typeLabel.ToolTip"));
            this.typeLabel.Visible = ((bool)(resources.GetObject("typeLabel.Visible")));
            // 
            // typeLabelText
            // 
            this.typeLabelText.AccessibleDescription = resources.GetString("typeLabelText.AccessibleDescription");
            this.typeLabelText.AccessibleName = resources.GetString("typeLabelText.AccessibleName");
            this.typeLabelText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("typeLabelText.Anchor")));
            this.typeLabelText.AutoSize = ((bool)(resources.GetObject("typeLabelText.AutoSize")));
            this.typeLabelText.BackColor = System.Drawing.Color.White;
            this.typeLabelText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("typeLabelText.Dock")));
            this.typeLabelText.Enabled = ((bool)(resources.GetObject("typeLabelText.Enabled")));
            this.typeLabelText.Font = ((System.Drawing.Font)(resources.GetObject("typeLabelText.Font")));
            this.typeLabelText.Image = ((System.Drawing.Image)(resources.GetObject("typeLabelText.Image")));
            this.typeLabelText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("typeLabelText.ImageAlign")));
            this.typeLabelText.ImageIndex = ((int)(resources.GetObject("typeLabelText.ImageIndex")));
            this.typeLabelText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("typeLabelText.ImeMode")));
            this.typeLabelText.Location = ((System.Drawing.Point)(resources.GetObject("typeLabelText.Location")));
            this.typeLabelText.Name = "typeLabelText";
            this.typeLabelText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("typeLabelText.RightToLeft")));
            this.typeLabelText.Size = ((System.Drawing.Size)(resources.GetObject("typeLabelText.Size")));
            this.typeLabelText.TabIndex = ((int)(resources.GetObject("typeLabelText.TabIndex")));
            this.typeLabelText.Text = resources.GetString("typeLabelText.Text");
            this.typeLabelText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("typeLabelText.TextAlign")));
            this.toolTip1.SetToolTip(this.typeLabelText, resources.GetString("typeLabelText.ToolTip"));
            this.typeLabelText.Visible = ((bool)(resources.GetObject("typeLabelText.Visible")));
            // 
            // seperator1
            // 
            this.seperator1.AccessibleDescription = resources.GetString("seperator1.AccessibleDescription");
            this.seperator1.AccessibleName = resources.GetString("seperator1.AccessibleName");
            this.seperator1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("seperator1.Anchor")));
            this.seperator1.AutoScroll = ((bool)(resources.GetObject("seperator1.AutoScroll")));
            this.seperator1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("seperator1.AutoScrollMargin")));
            this.seperator1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("seperator1.AutoScrollMinSize")));
            this.seperator1.BackColor = System.Drawing.SystemColors.Control;
            this.seperator1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("seperator1.BackgroundImage")));
            this.seperator1.Controls.Add(this.nameLabel);
            this.seperator1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("seperator1.Dock")));
            this.seperator1.Enabled = ((bool)(resources.GetObject("seperator1.Enabled")));
            this.seperator1.Font = ((System.Drawing.Font)(resources.GetObject("seperator1.Font")));
            this.seperator1.ForeColor = System.Drawing.Color.Gray;
            this.seperator1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("seperator1.ImeMode")));
            this.seperator1.Location = ((System.Drawing.Point)(resources.GetObject("seperator1.Location")));
            this.seperator1.Name = "seperator1";
            this.seperator1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("seperator1.RightToLeft")));
            this.seperator1.Size = ((System.Drawing.Size)(resources.GetObject("seperator1.Size")));
            this.seperator1.TabIndex = ((int)(resources.GetObject("seperator1.TabIndex")));
            this.seperator1.Text = resources.GetString("seperator1.Text");
            this.toolTip1.SetToolTip(this.seperator1, resources.GetString("seperator1.ToolTip"));
            this.seperator1.Visible = ((bool)(resources.GetObject("seperator1.Visible")));
            // 
            // nameLabel
            // 
            this.nameLabel.AccessibleDescription = resources.GetString("nameLabel.AccessibleDescription");
            this.nameLabel.AccessibleName = resources.GetString("nameLabel.AccessibleName");
            this.nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nameLabel.Anchor")));
            this.nameLabel.AutoSize = ((bool)(resources.GetObject("nameLabel.AutoSize")));
            this.nameLabel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, new Syncfusion.Drawing.BrushInfoColorArrayList(new System.Drawing.Color[] {
                        System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(218)))), ((int)(((byte)(230))))),
                        System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(237)))), ((int)(((byte)(244)))))}));
            this.nameLabel.BorderSides = System.Windows.Forms.Border3DSide.Bottom;
            this.nameLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.nameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nameLabel.Dock")));
            this.nameLabel.Enabled = ((bool)(resources.GetObject("nameLabel.Enabled")));
            this.nameLabel.Font = ((System.Drawing.Font)(resources.GetObject("nameLabel.Font")));
            this.nameLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.nameLabel.Image = ((System.Drawing.Image)(resources.GetObject("nameLabel.Image")));
            this.nameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameLabel.ImageAlign")));
            this.nameLabel.ImageIndex = ((int)(resources.GetObject("nameLabel.ImageIndex")));
            this.nameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nameLabel.ImeMode")));
            this.nameLabel.Location = ((System.Drawing.Point)(resources.GetObject("nameLabel.Location")));
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nameLabel.RightToLeft")));
            this.nameLabel.Size = ((System.Drawing.Size)(resources.GetObject("nameLabel.Size")));
            this.nameLabel.TabIndex = ((int)(resources.GetObject("nameLabel.TabIndex")));
            this.nameLabel.Text = resources.GetString("nameLabel.Text");
            this.nameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nameLabel.TextAlign")));
            this.toolTip1.SetToolTip(this.nameLabel, resources.GetString("nameLabel.ToolTip"));
            this.nameLabel.Visible = ((bool)(resources.GetObject("nameLabel.Visible")));
            // 
            // PropertyControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.mainPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "PropertyControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.mainPanel.ResumeLayout(false);
            this.propertyPanel.ResumeLayout(false);
            this.panel46.ResumeLayout(false);
            this.panel44.ResumeLayout(false);
            this.panel42.ResumeLayout(false);
            this.panel40.ResumeLayout(false);
            this.panel38.ResumeLayout(false);
            this.panel36.ResumeLayout(false);
            this.panel34.ResumeLayout(false);
            this.panel32.ResumeLayout(false);
            this.panel30.ResumeLayout(false);
            this.panel28.ResumeLayout(false);
            this.panel25.ResumeLayout(false);
            this.seperator1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion	
		
		public LANSANIA.Transformation.Data.TransformationProperty Property
		{
			set
			{
				SetProperty( value );
			}
		}

		private void SetProperty( LANSANIA.Transformation.Data.TransformationProperty property )
		{
			String spacer = @" ";

			if( property != null )
			{
				nameLabel.Text = "  " + property.Caption;				
				
				typeLabel.Text = property.PropertyInformation.DataType;
				toolTip1.SetToolTip( typeLabel, typeLabelText.Text + spacer + typeLabel.Text );
				
				readOnlyLabel.Text = property.PropertyInformation.ReadOnly.ToString();
				toolTip1.SetToolTip( readOnlyLabel, readOnlyLabelText.Text + spacer + readOnlyLabel.Text );
				
				requiredLabel.Text = property.PropertyInformation.Required.ToString();
				toolTip1.SetToolTip( requiredLabel, requiredLabelText.Text + spacer + requiredLabel.Text );
				
				nullableLabel.Text = property.PropertyInformation.Nullable.ToString();
				toolTip1.SetToolTip( nullableLabel, nullableLabelText.Text + spacer + nullableLabel.Text );
								
				defaultValLabel.Text = Convert.ToString( property.PropertyInformation.DefaultValue );
				if( defaultValLabel.Text.Length > 0 )
					toolTip1.SetToolTip( defaultValLabel, defaultValueLabelText.Text + spacer + defaultValLabel.Text );
				
				maxLengthLabel.Text = property.PropertyInformation.MaxLength;
				toolTip1.SetToolTip( maxLengthLabel, maxLengthLabelText.Text + spacer + maxLengthLabel.Text );
				
				pathLabel.Text = property.Path;
				toolTip1.SetToolTip( pathLabel, pathLabelText.Text + spacer + pathLabel.Text );

				internalNameLabel.Text = property.Name;				
				toolTip1.SetToolTip( internalNameLabel, propertyNameLabelText.Text + spacer + internalNameLabel.Text );

				if( property.PropertyInformation.PrimaryIdentity )
				{
					identityLabel.Text = "Primary";		
					toolTip1.SetToolTip( identityLabel, identityLabelText.Text + spacer + identityLabel.Text );
					
					identityProviderLabel.Text = property.PropertyInformation.IdentityProviderName;		
					toolTip1.SetToolTip( identityProviderLabel, identityProviderLabelText.Text + spacer + identityProviderLabel.Text );
				}
				else
				{
					identityLabel.Text = property.PropertyInformation.Identity.ToString();					
					toolTip1.SetToolTip( identityLabel, identityLabelText.Text + spacer + identityLabel.Text );
					if( property.PropertyInformation.Identity )
					{
						identityProviderLabel.Text = property.PropertyInformation.IdentityProviderName;		
						
						toolTip1.SetToolTip( identityProviderLabel, identityProviderLabelText.Text + spacer + identityProviderLabel.Text );
					}
					else
						identityProviderLabel.Text = "";
				}

				descriptionLabel.Text = property.PropertyInformation.Description;
				toolTip1.SetToolTip( descriptionLabel, descriptionLabelText.Text + spacer + descriptionLabel.Text );

				propertyPanel.Visible = true;				
			}
			else
			{
				propertyPanel.Visible = false;
				
				nameLabel.Text = "";
				toolTip1.RemoveAll();
			}				
		}

		private void panel11_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void typeLabel_Click(object sender, System.EventArgs e)
		{

		}

		private void panel46_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}
	}
}
