/*
 * Lists the collaborations of an assigned server node in two drop-downs and lets the user jump to
 * a chosen collaboration's node or to its activities node. Assigning ContextNode stores the node,
 * subscribes to its collaboration-delete event and fills both combo boxes. Each delete
 * notification refills them. Both buttons look the collaboration up by the combo box's current
 * text, so the entries must be the names that GetCollaboration resolves.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.Server.Definition.Models;
using System.Resources;



using LANSANIA.Server.Definition;

using System.Diagnostics.CodeAnalysis;

namespace LANSANIA.MMC.SnapIn.Configuration.Forms
{
	/// <summary>
	/// Summary description for AISRootForm.
	/// </summary>
	public class AISRootForm : System.Windows.Forms.UserControl, LANSANIA.MMC.Library.ISnapinLink
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.Label lblHeaderDescription;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.PictureBox picCollaboration;
		private System.Windows.Forms.PictureBox picActivity;
		private System.Windows.Forms.PictureBox picNewCollaboration;
		private System.Windows.Forms.Button btnConfigureCollaboration;
		private System.Windows.Forms.Button buttonConfigureActivity;
		private System.Windows.Forms.Label lblCollaborationActivity;
		private System.Windows.Forms.Label label2lblCollaborationConfiguration;
		private System.Windows.Forms.Label lblCollaborationCreate;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.ComboBox cmbConfiguration;
		private System.Windows.Forms.ComboBox cmbMonitoring;

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="Temporary waiting for the designer")]
		private System.Windows.Forms.LinkLabel lbtnNewCollaboration;
		private System.Windows.Forms.Label lblHeaderTitle;
		private System.Windows.Forms.Panel pnltopMost;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Set only through ContextNode; stays null when the assigned node is not a ServerNode, and
		/// then every handler here does nothing.
		/// </summary>
		private ServerNode contextNode;
		public AISRootForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Rebuilds both combo boxes from the context node's collaborations. Nothing changes when
		/// no node is assigned.
		/// </summary>
		public void cmb_Fill() 
		{
			if (this.contextNode!=null) 
			{			
				ServerModel sm=contextNode.ServerModel;				
                // Each entry's Value is cast to CollaborationNode, so a value of any other type
                // would throw here.
                System.Collections.IEnumerator idxx=(this.contextNode.sortedListCollaboration.GetEnumerator());
                
				// Clearing first lets repeated calls, such as those after a delete, replace the
				// lists instead of appending duplicates.
				this.cmbConfiguration.Items.Clear();
				this.cmbMonitoring.Items.Clear();
				while(idxx.MoveNext())
				{
					// Both lists get the same names in the same enumeration order.
					this.cmbConfiguration.Items.Add(((CollaborationNode)((DictionaryEntry)idxx.Current).Value).CollaborationReferenceInfo.Name);
					this.cmbMonitoring.Items.Add(((CollaborationNode)((DictionaryEntry)idxx.Current).Value).CollaborationReferenceInfo.Name);
				}
				// Preselects the first collaboration in both lists; with no collaborations,
				// nothing is selected.
				if(this.cmbConfiguration.Items.Count!=0)
				{
					this.cmbConfiguration.SelectedIndex=0;
					this.cmbMonitoring.SelectedIndex=0;
				}
			}
		}
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		/// 


		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AISRootForm));
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblHeaderDescription = new System.Windows.Forms.Label();
			this.lblAction = new System.Windows.Forms.Label();
			this.picCollaboration = new System.Windows.Forms.PictureBox();
			this.picActivity = new System.Windows.Forms.PictureBox();
			this.picNewCollaboration = new System.Windows.Forms.PictureBox();
			this.cmbConfiguration = new System.Windows.Forms.ComboBox();
			this.btnConfigureCollaboration = new System.Windows.Forms.Button();
			this.buttonConfigureActivity = new System.Windows.Forms.Button();
			this.cmbMonitoring = new System.Windows.Forms.ComboBox();
			this.lblCollaborationActivity = new System.Windows.Forms.Label();
			this.label2lblCollaborationConfiguration = new System.Windows.Forms.Label();
			this.lblCollaborationCreate = new System.Windows.Forms.Label();
			this.lbtnNewCollaboration = new System.Windows.Forms.LinkLabel();
			this.lblHeaderTitle = new System.Windows.Forms.Label();
			this.pnltopMost = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pnlTop.SuspendLayout();
			this.pnltopMost.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// picLogo
			// 
			this.picLogo.AccessibleDescription = resources.GetString("picLogo.AccessibleDescription");
			this.picLogo.AccessibleName = resources.GetString("picLogo.AccessibleName");
			this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picLogo.Anchor")));
			this.picLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLogo.BackgroundImage")));
			this.picLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picLogo.Dock")));
			this.picLogo.Enabled = ((bool)(resources.GetObject("picLogo.Enabled")));
			this.picLogo.Font = ((System.Drawing.Font)(resources.GetObject("picLogo.Font")));
			this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject("picLogo.Image")));
			this.picLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picLogo.ImeMode")));
			this.picLogo.Location = ((System.Drawing.Point)(resources.GetObject("picLogo.Location")));
			this.picLogo.Name = "picLogo";
			this.picLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picLogo.RightToLeft")));
			this.picLogo.Size = ((System.Drawing.Size)(resources.GetObject("picLogo.Size")));
			this.picLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picLogo.SizeMode")));
			this.picLogo.TabIndex = ((int)(resources.GetObject("picLogo.TabIndex")));
			this.picLogo.TabStop = false;
			this.picLogo.Text = resources.GetString("picLogo.Text");
			this.picLogo.Visible = ((bool)(resources.GetObject("picLogo.Visible")));
			// 
			// pnlTop
			// 
			this.pnlTop.AccessibleDescription = resources.GetString("pnlTop.AccessibleDescription");
			this.pnlTop.AccessibleName = resources.GetString("pnlTop.AccessibleName");
			this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlTop.Anchor")));
			this.pnlTop.AutoScroll = ((bool)(resources.GetObject("pnlTop.AutoScroll")));
			this.pnlTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMargin")));
			this.pnlTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMinSize")));
			this.pnlTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTop.BackgroundImage")));
			this.pnlTop.Controls.Add(this.lblHeaderDescription);
			this.pnlTop.Controls.Add(this.picLogo);
			this.pnlTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlTop.Dock")));
			this.pnlTop.Enabled = ((bool)(resources.GetObject("pnlTop.Enabled")));
			this.pnlTop.Font = ((System.Drawing.Font)(resources.GetObject("pnlTop.Font")));
			this.pnlTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlTop.ImeMode")));
			this.pnlTop.Location = ((System.Drawing.Point)(resources.GetObject("pnlTop.Location")));
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlTop.RightToLeft")));
			this.pnlTop.Size = ((System.Drawing.Size)(resources.GetObject("pnlTop.Size")));
			this.pnlTop.TabIndex = ((int)(resources.GetObject("pnlTop.TabIndex")));
			this.pnlTop.Text = resources.GetString("pnlTop.Text");
			this.pnlTop.Visible = ((bool)(resources.GetObject("pnlTop.Visible")));
			// 
			// lblHeaderDescription
			// 
			this.lblHeaderDescription.AccessibleDescription = resources.GetString("lblHeaderDescription.AccessibleDescription");
			this.lblHeaderDescription.AccessibleName = resources.GetString("lblHeaderDescription.AccessibleName");
			this.lblHeaderDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHeaderDescription.Anchor")));
			this.lblHeaderDescription.AutoSize = ((bool)(resources.GetObject("lblHeaderDescription.AutoSize")));
			this.lblHeaderDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHeaderDescription.Dock")));
			this.lblHeaderDescription.Enabled = ((bool)(resources.GetObject("lblHeaderDescription.Enabled")));
			this.lblHeaderDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblHeaderDescription.Font")));
			this.lblHeaderDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblHeaderDescription.Image")));
			this.lblHeaderDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeaderDescription.ImageAlign")));
			this.lblHeaderDescription.ImageIndex = ((int)(resources.GetObject("lblHeaderDescription.ImageIndex")));
			this.lblHeaderDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHeaderDescription.ImeMode")));
			this.lblHeaderDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblHeaderDescription.Location")));
			this.lblHeaderDescription.Name = "lblHeaderDescription";
			this.lblHeaderDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHeaderDescription.RightToLeft")));
			this.lblHeaderDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblHeaderDescription.Size")));
			this.lblHeaderDescription.TabIndex = ((int)(resources.GetObject("lblHeaderDescription.TabIndex")));
			this.lblHeaderDescription.Text = resources.GetString("lblHeaderDescription.Text");
			this.lblHeaderDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeaderDescription.TextAlign")));
			this.lblHeaderDescription.Visible = ((bool)(resources.GetObject("lblHeaderDescription.Visible")));
			// 
			// lblAction
			// 
			this.lblAction.AccessibleDescription = resources.GetString("lblAction.AccessibleDescription");
			this.lblAction.AccessibleName = resources.GetString("lblAction.AccessibleName");
			this.lblAction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAction.Anchor")));
			this.lblAction.AutoSize = ((bool)(resources.GetObject("lblAction.AutoSize")));
			this.lblAction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAction.Dock")));
			this.lblAction.Enabled = ((bool)(resources.GetObject("lblAction.Enabled")));
			this.lblAction.Font = ((System.Drawing.Font)(resources.GetObject("lblAction.Font")));
			this.lblAction.Image = ((System.Drawing.Image)(resources.GetObject("lblAction.Image")));
			this.lblAction.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAction.ImageAlign")));
			this.lblAction.ImageIndex = ((int)(resources.GetObject("lblAction.ImageIndex")));
			this.lblAction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAction.ImeMode")));
			this.lblAction.Location = ((System.Drawing.Point)(resources.GetObject("lblAction.Location")));
			this.lblAction.Name = "lblAction";
			this.lblAction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAction.RightToLeft")));
			this.lblAction.Size = ((System.Drawing.Size)(resources.GetObject("lblAction.Size")));
			this.lblAction.TabIndex = ((int)(resources.GetObject("lblAction.TabIndex")));
			this.lblAction.Text = resources.GetString("lblAction.Text");
			this.lblAction.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAction.TextAlign")));
			this.lblAction.Visible = ((bool)(resources.GetObject("lblAction.Visible")));
			// 
			// picCollaboration
			// 
			this.picCollaboration.AccessibleDescription = resources.GetString("picCollaboration.AccessibleDescription");
			this.picCollaboration.AccessibleName = resources.GetString("picCollaboration.AccessibleName");
			this.picCollaboration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picCollaboration.Anchor")));
			this.picCollaboration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picCollaboration.BackgroundImage")));
			this.picCollaboration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picCollaboration.Dock")));
			this.picCollaboration.Enabled = ((bool)(resources.GetObject("picCollaboration.Enabled")));
			this.picCollaboration.Font = ((System.Drawing.Font)(resources.GetObject("picCollaboration.Font")));
			this.picCollaboration.Image = ((System.Drawing.Image)(resources.GetObject("picCollaboration.Image")));
			this.picCollaboration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picCollaboration.ImeMode")));
			this.picCollaboration.Location = ((System.Drawing.Point)(resources.GetObject("picCollaboration.Location")));
			this.picCollaboration.Name = "picCollaboration";
			this.picCollaboration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picCollaboration.RightToLeft")));
			this.picCollaboration.Size = ((System.Drawing.Size)(resources.GetObject("picCollaboration.Size")));
			this.picCollaboration.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picCollaboration.SizeMode")));
			this.picCollaboration.TabIndex = ((int)(resources.GetObject("picCollaboration.TabIndex")));
			this.picCollaboration.TabStop = false;
			this.picCollaboration.Text = resources.GetString("picCollaboration.Text");
			this.picCollaboration.Visible = ((bool)(resources.GetObject("picCollaboration.Visible")));
			// 
			// picActivity
			// 
			this.picActivity.AccessibleDescription = resources.GetString("picActivity.AccessibleDescription");
			this.picActivity.AccessibleName = resources.GetString("picActivity.AccessibleName");
			this.picActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picActivity.Anchor")));
			this.picActivity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picActivity.BackgroundImage")));
			this.picActivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picActivity.Dock")));
			this.picActivity.Enabled = ((bool)(resources.GetObject("picActivity.Enabled")));
			this.picActivity.Font = ((System.Drawing.Font)(resources.GetObject("picActivity.Font")));
			this.picActivity.Image = ((System.Drawing.Image)(resources.GetObject("picActivity.Image")));
			this.picActivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picActivity.ImeMode")));
			this.picActivity.Location = ((System.Drawing.Point)(resources.GetObject("picActivity.Location")));
			this.picActivity.Name = "picActivity";
			this.picActivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picActivity.RightToLeft")));
			this.picActivity.Size = ((System.Drawing.Size)(resources.GetObject("picActivity.Size")));
			this.picActivity.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picActivity.SizeMode")));
			this.picActivity.TabIndex = ((int)(resources.GetObject("picActivity.TabIndex")));
			this.picActivity.TabStop = false;
			this.picActivity.Text = resources.GetString("picActivity.Text");
			this.picActivity.Visible = ((bool)(resources.GetObject("picActivity.Visible")));
			// 
			// picNewCollaboration
			// 
			this.picNewCollaboration.AccessibleDescription = resources.GetString("picNewCollaboration.AccessibleDescription");
			this.picNewCollaboration.AccessibleName = resources.GetString("picNewCollaboration.AccessibleName");
			this.picNewCollaboration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picNewCollaboration.Anchor")));
			this.picNewCollaboration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picNewCollaboration.BackgroundImage")));
			this.picNewCollaboration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picNewCollaboration.Dock")));
			this.picNewCollaboration.Enabled = ((bool)(resources.GetObject("picNewCollaboration.Enabled")));
			this.picNewCollaboration.Font = ((System.Drawing.Font)(resources.GetObject("picNewCollaboration.Font")));
			this.picNewCollaboration.Image = ((System.Drawing.Image)(resources.GetObject("picNewCollaboration.Image")));
			this.picNewCollaboration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picNewCollaboration.ImeMode")));
			this.picNewCollaboration.Location = ((System.Drawing.Point)(resources.GetObject("picNewCollaboration.Location")));
			this.picNewCollaboration.Name = "picNewCollaboration";
			this.picNewCollaboration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picNewCollaboration.RightToLeft")));
			this.picNewCollaboration.Size = ((System.Drawing.Size)(resources.GetObject("picNewCollaboration.Size")));
			this.picNewCollaboration.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picNewCollaboration.SizeMode")));
			this.picNewCollaboration.TabIndex = ((int)(resources.GetObject("picNewCollaboration.TabIndex")));
			this.picNewCollaboration.TabStop = false;
			this.picNewCollaboration.Text = resources.GetString("picNewCollaboration.Text");
			this.picNewCollaboration.Visible = ((bool)(resources.GetObject("picNewCollaboration.Visible")));
			// 
			// cmbConfiguration
			// 
			this.cmbConfiguration.AccessibleDescription = resources.GetString("cmbConfiguration.AccessibleDescription");
			this.cmbConfiguration.AccessibleName = resources.GetString("cmbConfiguration.AccessibleName");
			this.cmbConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbConfiguration.Anchor")));
			this.cmbConfiguration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbConfiguration.BackgroundImage")));
			this.cmbConfiguration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbConfiguration.Dock")));
			this.cmbConfiguration.Enabled = ((bool)(resources.GetObject("cmbConfiguration.Enabled")));
			this.cmbConfiguration.Font = ((System.Drawing.Font)(resources.GetObject("cmbConfiguration.Font")));
			this.cmbConfiguration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbConfiguration.ImeMode")));
			this.cmbConfiguration.IntegralHeight = ((bool)(resources.GetObject("cmbConfiguration.IntegralHeight")));
			this.cmbConfiguration.ItemHeight = ((int)(resources.GetObject("cmbConfiguration.ItemHeight")));
			this.cmbConfiguration.Location = ((System.Drawing.Point)(resources.GetObject("cmbConfiguration.Location")));
			this.cmbConfiguration.MaxDropDownItems = ((int)(resources.GetObject("cmbConfiguration.MaxDropDownItems")));
			this.cmbConfiguration.MaxLength = ((int)(resources.GetObject("cmbConfiguration.MaxLength")));
			this.cmbConfiguration.Name = "cmbConfiguration";
			this.cmbConfiguration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbConfiguration.RightToLeft")));
			this.cmbConfiguration.Size = ((System.Drawing.Size)(resources.GetObject("cmbConfiguration.Size")));
			this.cmbConfiguration.TabIndex = ((int)(resources.GetObject("cmbConfiguration.TabIndex")));
			this.cmbConfiguration.Text = resources.GetString("cmbConfiguration.Text");
			this.cmbConfiguration.Visible = ((bool)(resources.GetObject("cmbConfiguration.Visible")));
			// 
			// btnConfigureCollaboration
			// 
			this.btnConfigureCollaboration.AccessibleDescription = resources.GetString("btnConfigureCollaboration.AccessibleDescription");
			this.btnConfigureCollaboration.AccessibleName = resources.GetString("btnConfigureCollaboration.AccessibleName");
			this.btnConfigureCollaboration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnConfigureCollaboration.Anchor")));
			this.btnConfigureCollaboration.BackColor = System.Drawing.SystemColors.Control;
			this.btnConfigureCollaboration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfigureCollaboration.BackgroundImage")));
			this.btnConfigureCollaboration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnConfigureCollaboration.Dock")));
			this.btnConfigureCollaboration.Enabled = ((bool)(resources.GetObject("btnConfigureCollaboration.Enabled")));
			this.btnConfigureCollaboration.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnConfigureCollaboration.FlatStyle")));
			this.btnConfigureCollaboration.Font = ((System.Drawing.Font)(resources.GetObject("btnConfigureCollaboration.Font")));
			this.btnConfigureCollaboration.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigureCollaboration.Image")));
			this.btnConfigureCollaboration.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigureCollaboration.ImageAlign")));
			this.btnConfigureCollaboration.ImageIndex = ((int)(resources.GetObject("btnConfigureCollaboration.ImageIndex")));
			this.btnConfigureCollaboration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnConfigureCollaboration.ImeMode")));
			this.btnConfigureCollaboration.Location = ((System.Drawing.Point)(resources.GetObject("btnConfigureCollaboration.Location")));
			this.btnConfigureCollaboration.Name = "btnConfigureCollaboration";
			this.btnConfigureCollaboration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnConfigureCollaboration.RightToLeft")));
			this.btnConfigureCollaboration.Size = ((System.Drawing.Size)(resources.GetObject("btnConfigureCollaboration.Size")));
			this.btnConfigureCollaboration.TabIndex = ((int)(resources.GetObject("btnConfigureCollaboration.TabIndex")));
			this.btnConfigureCollaboration.Text = resources.GetString("btnConfigureCollaboration.Text");
			this.btnConfigureCollaboration.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigureCollaboration.TextAlign")));
			this.btnConfigureCollaboration.Visible = ((bool)(resources.GetObject("btnConfigureCollaboration.Visible")));
			this.btnConfigureCollaboration.Click += new System.EventHandler(this.btnConfigureCollaboration_Click);
			// 
			// buttonConfigureActivity
			// 
			this.buttonConfigureActivity.AccessibleDescription = resources.GetString("buttonConfigureActivity.AccessibleDescription");
			this.buttonConfigureActivity.AccessibleName = resources.GetString("buttonConfigureActivity.AccessibleName");
			this.buttonConfigureActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonConfigureActivity.Anchor")));
			this.buttonConfigureActivity.BackColor = System.Drawing.SystemColors.Control;
			this.buttonConfigureActivity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonConfigureActivity.BackgroundImage")));
			this.buttonConfigureActivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonConfigureActivity.Dock")));
			this.buttonConfigureActivity.Enabled = ((bool)(resources.GetObject("buttonConfigureActivity.Enabled")));
			this.buttonConfigureActivity.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonConfigureActivity.FlatStyle")));
			this.buttonConfigureActivity.Font = ((System.Drawing.Font)(resources.GetObject("buttonConfigureActivity.Font")));
			this.buttonConfigureActivity.Image = ((System.Drawing.Image)(resources.GetObject("buttonConfigureActivity.Image")));
			this.buttonConfigureActivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonConfigureActivity.ImageAlign")));
			this.buttonConfigureActivity.ImageIndex = ((int)(resources.GetObject("buttonConfigureActivity.ImageIndex")));
			this.buttonConfigureActivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonConfigureActivity.ImeMode")));
			this.buttonConfigureActivity.Location = ((System.Drawing.Point)(resources.GetObject("buttonConfigureActivity.Location")));
			this.buttonConfigureActivity.Name = "buttonConfigureActivity";
			this.buttonConfigureActivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonConfigureActivity.RightToLeft")));
			this.buttonConfigureActivity.Size = ((System.Drawing.Size)(resources.GetObject("buttonConfigureActivity.Size")));
			this.buttonConfigureActivity.TabIndex = ((int)(resources.GetObject("buttonConfigureActivity.TabIndex")));
			this.buttonConfigureActivity.Text = resources.GetString("buttonConfigureActivity.Text");
			this.buttonConfigureActivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonConfigureActivity.TextAlign")));
			this.buttonConfigureActivity.Visible = ((bool)(resources.GetObject("buttonConfigureActivity.Visible")));
			this.buttonConfigureActivity.Click += new System.EventHandler(this.buttonConfigureActivity_Click);
			// 
			// cmbMonitoring
			// 
			this.cmbMonitoring.AccessibleDescription = resources.GetString("cmbMonitoring.AccessibleDescription");
			this.cmbMonitoring.AccessibleName = resources.GetString("cmbMonitoring.AccessibleName");
			this.cmbMonitoring.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbMonitoring.Anchor")));
			this.cmbMonitoring.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbMonitoring.BackgroundImage")));
			this.cmbMonitoring.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbMonitoring.Dock")));
			this.cmbMonitoring.Enabled = ((bool)(resources.GetObject("cmbMonitoring.Enabled")));
			this.cmbMonitoring.Font = ((System.Drawing.Font)(resources.GetObject("cmbMonitoring.Font")));
			this.cmbMonitoring.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbMonitoring.ImeMode")));
			this.cmbMonitoring.IntegralHeight = ((bool)(resources.GetObject("cmbMonitoring.IntegralHeight")));
			this.cmbMonitoring.ItemHeight = ((int)(resources.GetObject("cmbMonitoring.ItemHeight")));
			this.cmbMonitoring.Location = ((System.Drawing.Point)(resources.GetObject("cmbMonitoring.Location")));
			this.cmbMonitoring.MaxDropDownItems = ((int)(resources.GetObject("cmbMonitoring.MaxDropDownItems")));
			this.cmbMonitoring.MaxLength = ((int)(resources.GetObject("cmbMonitoring.MaxLength")));
			this.cmbMonitoring.Name = "cmbMonitoring";
			this.cmbMonitoring.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbMonitoring.RightToLeft")));
			this.cmbMonitoring.Size = ((System.Drawing.Size)(resources.GetObject("cmbMonitoring.Size")));
			this.cmbMonitoring.TabIndex = ((int)(resources.GetObject("cmbMonitoring.TabIndex")));
			this.cmbMonitoring.Text = resources.GetString("cmbMonitoring.Text");
			this.cmbMonitoring.Visible = ((bool)(resources.GetObject("cmbMonitoring.Visible")));
			// 
			// lblCollaborationActivity
			// 
			this.lblCollaborationActivity.AccessibleDescription = resources.GetString("lblCollaborationActivity.AccessibleDescription");
			this.lblCollaborationActivity.AccessibleName = resources.GetString("lblCollaborationActivity.AccessibleName");
			this.lblCollaborationActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCollaborationActivity.Anchor")));
			this.lblCollaborationActivity.AutoSize = ((bool)(resources.GetObject("lblCollaborationActivity.AutoSize")));
			this.lblCollaborationActivity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCollaborationActivity.Dock")));
			this.lblCollaborationActivity.Enabled = ((bool)(resources.GetObject("lblCollaborationActivity.Enabled")));
			this.lblCollaborationActivity.Font = ((System.Drawing.Font)(resources.GetObject("lblCollaborationActivity.Font")));
			this.lblCollaborationActivity.Image = ((System.Drawing.Image)(resources.GetObject("lblCollaborationActivity.Image")));
			this.lblCollaborationActivity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCollaborationActivity.ImageAlign")));
			this.lblCollaborationActivity.ImageIndex = ((int)(resources.GetObject("lblCollaborationActivity.ImageIndex")));
			this.lblCollaborationActivity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCollaborationActivity.ImeMode")));
			this.lblCollaborationActivity.Location = ((System.Drawing.Point)(resources.GetObject("lblCollaborationActivity.Location")));
			this.lblCollaborationActivity.Name = "lblCollaborationActivity";
			this.lblCollaborationActivity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCollaborationActivity.RightToLeft")));
			this.lblCollaborationActivity.Size = ((System.Drawing.Size)(resources.GetObject("lblCollaborationActivity.Size")));
			this.lblCollaborationActivity.TabIndex = ((int)(resources.GetObject("lblCollaborationActivity.TabIndex")));
			this.lblCollaborationActivity.Text = resources.GetString("lblCollaborationActivity.Text");
			this.lblCollaborationActivity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCollaborationActivity.TextAlign")));
			this.lblCollaborationActivity.Visible = ((bool)(resources.GetObject("lblCollaborationActivity.Visible")));
			// 
			// label2lblCollaborationConfiguration
			// 
			this.label2lblCollaborationConfiguration.AccessibleDescription = resources.GetString("label2lblCollaborationConfiguration.AccessibleDescription");
			this.label2lblCollaborationConfiguration.AccessibleName = resources.GetString("label2lblCollaborationConfiguration.AccessibleName");
			this.label2lblCollaborationConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2lblCollaborationConfiguration.Anchor")));
			this.label2lblCollaborationConfiguration.AutoSize = ((bool)(resources.GetObject("label2lblCollaborationConfiguration.AutoSize")));
			this.label2lblCollaborationConfiguration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2lblCollaborationConfiguration.Dock")));
			this.label2lblCollaborationConfiguration.Enabled = ((bool)(resources.GetObject("label2lblCollaborationConfiguration.Enabled")));
			this.label2lblCollaborationConfiguration.Font = ((System.Drawing.Font)(resources.GetObject("label2lblCollaborationConfiguration.Font")));
			this.label2lblCollaborationConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("label2lblCollaborationConfiguration.Image")));
			this.label2lblCollaborationConfiguration.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2lblCollaborationConfiguration.ImageAlign")));
			this.label2lblCollaborationConfiguration.ImageIndex = ((int)(resources.GetObject("label2lblCollaborationConfiguration.ImageIndex")));
			this.label2lblCollaborationConfiguration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2lblCollaborationConfiguration.ImeMode")));
			this.label2lblCollaborationConfiguration.Location = ((System.Drawing.Point)(resources.GetObject("label2lblCollaborationConfiguration.Location")));
			this.label2lblCollaborationConfiguration.Name = "label2lblCollaborationConfiguration";
			this.label2lblCollaborationConfiguration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2lblCollaborationConfiguration.RightToLeft")));
			this.label2lblCollaborationConfiguration.Size = ((System.Drawing.Size)(resources.GetObject("label2lblCollaborationConfiguration.Size")));
			this.label2lblCollaborationConfiguration.TabIndex = ((int)(resources.GetObject("label2lblCollaborationConfiguration.TabIndex")));
			this.label2lblCollaborationConfiguration.Text = resources.GetString("label2lblCollaborationConfiguration.Text");
			this.label2lblCollaborationConfiguration.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2lblCollaborationConfiguration.TextAlign")));
			this.label2lblCollaborationConfiguration.Visible = ((bool)(resources.GetObject("label2lblCollaborationConfiguration.Visible")));
			// 
			// lblCollaborationCreate
			// 
			this.lblCollaborationCreate.AccessibleDescription = resources.GetString("lblCollaborationCreate.AccessibleDescription");
			this.lblCollaborationCreate.AccessibleName = resources.GetString("lblCollaborationCreate.AccessibleName");
			this.lblCollaborationCreate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCollaborationCreate.Anchor")));
			this.lblCollaborationCreate.AutoSize = ((bool)(resources.GetObject("lblCollaborationCreate.AutoSize")));
			this.lblCollaborationCreate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCollaborationCreate.Dock")));
			this.lblCollaborationCreate.Enabled = ((bool)(resources.GetObject("lblCollaborationCreate.Enabled")));
			this.lblCollaborationCreate.Font = ((System.Drawing.Font)(resources.GetObject("lblCollaborationCreate.Font")));
			this.lblCollaborationCreate.Image = ((System.Drawing.Image)(resources.GetObject("lblCollaborationCreate.Image")));
			this.lblCollaborationCreate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCollaborationCreate.ImageAlign")));
			this.lblCollaborationCreate.ImageIndex = ((int)(resources.GetObject("lblCollaborationCreate.ImageIndex")));
			this.lblCollaborationCreate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCollaborationCreate.ImeMode")));
			this.lblCollaborationCreate.Location = ((System.Drawing.Point)(resources.GetObject("lblCollaborationCreate.Location")));
			this.lblCollaborationCreate.Name = "lblCollaborationCreate";
			this.lblCollaborationCreate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCollaborationCreate.RightToLeft")));
			this.lblCollaborationCreate.Size = ((System.Drawing.Size)(resources.GetObject("lblCollaborationCreate.Size")));
			this.lblCollaborationCreate.TabIndex = ((int)(resources.GetObject("lblCollaborationCreate.TabIndex")));
			this.lblCollaborationCreate.Text = resources.GetString("lblCollaborationCreate.Text");
			this.lblCollaborationCreate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCollaborationCreate.TextAlign")));
			this.lblCollaborationCreate.Visible = ((bool)(resources.GetObject("lblCollaborationCreate.Visible")));
			this.lblCollaborationCreate.Click += new System.EventHandler(this.lblCollaborationCreate_Click);
			// 
			// lbtnNewCollaboration
			// 
			this.lbtnNewCollaboration.AccessibleDescription = resources.GetString("lbtnNewCollaboration.AccessibleDescription");
			this.lbtnNewCollaboration.AccessibleName = resources.GetString("lbtnNewCollaboration.AccessibleName");
			this.lbtnNewCollaboration.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbtnNewCollaboration.Anchor")));
			this.lbtnNewCollaboration.AutoSize = ((bool)(resources.GetObject("lbtnNewCollaboration.AutoSize")));
			this.lbtnNewCollaboration.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbtnNewCollaboration.Dock")));
			this.lbtnNewCollaboration.Enabled = ((bool)(resources.GetObject("lbtnNewCollaboration.Enabled")));
			this.lbtnNewCollaboration.Font = ((System.Drawing.Font)(resources.GetObject("lbtnNewCollaboration.Font")));
			this.lbtnNewCollaboration.Image = ((System.Drawing.Image)(resources.GetObject("lbtnNewCollaboration.Image")));
			this.lbtnNewCollaboration.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbtnNewCollaboration.ImageAlign")));
			this.lbtnNewCollaboration.ImageIndex = ((int)(resources.GetObject("lbtnNewCollaboration.ImageIndex")));
			this.lbtnNewCollaboration.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbtnNewCollaboration.ImeMode")));
			this.lbtnNewCollaboration.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("lbtnNewCollaboration.LinkArea")));
			this.lbtnNewCollaboration.Location = ((System.Drawing.Point)(resources.GetObject("lbtnNewCollaboration.Location")));
			this.lbtnNewCollaboration.Name = "lbtnNewCollaboration";
			this.lbtnNewCollaboration.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbtnNewCollaboration.RightToLeft")));
			this.lbtnNewCollaboration.Size = ((System.Drawing.Size)(resources.GetObject("lbtnNewCollaboration.Size")));
			this.lbtnNewCollaboration.TabIndex = ((int)(resources.GetObject("lbtnNewCollaboration.TabIndex")));
			this.lbtnNewCollaboration.TabStop = true;
			this.lbtnNewCollaboration.Text = resources.GetString("lbtnNewCollaboration.Text");
			this.lbtnNewCollaboration.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbtnNewCollaboration.TextAlign")));
			this.lbtnNewCollaboration.Visible = ((bool)(resources.GetObject("lbtnNewCollaboration.Visible")));
			this.lbtnNewCollaboration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtnNewCollaboration_LinkClicked);
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.AccessibleDescription = resources.GetString("lblHeaderTitle.AccessibleDescription");
			this.lblHeaderTitle.AccessibleName = resources.GetString("lblHeaderTitle.AccessibleName");
			this.lblHeaderTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHeaderTitle.Anchor")));
			this.lblHeaderTitle.AutoSize = ((bool)(resources.GetObject("lblHeaderTitle.AutoSize")));
			this.lblHeaderTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(176)), ((System.Byte)(211)), ((System.Byte)(204)));
			this.lblHeaderTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHeaderTitle.Dock")));
			this.lblHeaderTitle.Enabled = ((bool)(resources.GetObject("lblHeaderTitle.Enabled")));
			this.lblHeaderTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblHeaderTitle.Font")));
			this.lblHeaderTitle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblHeaderTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblHeaderTitle.Image")));
			this.lblHeaderTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeaderTitle.ImageAlign")));
			this.lblHeaderTitle.ImageIndex = ((int)(resources.GetObject("lblHeaderTitle.ImageIndex")));
			this.lblHeaderTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHeaderTitle.ImeMode")));
			this.lblHeaderTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblHeaderTitle.Location")));
			this.lblHeaderTitle.Name = "lblHeaderTitle";
			this.lblHeaderTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHeaderTitle.RightToLeft")));
			this.lblHeaderTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblHeaderTitle.Size")));
			this.lblHeaderTitle.TabIndex = ((int)(resources.GetObject("lblHeaderTitle.TabIndex")));
			this.lblHeaderTitle.Text = resources.GetString("lblHeaderTitle.Text");
			this.lblHeaderTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHeaderTitle.TextAlign")));
			this.lblHeaderTitle.Visible = ((bool)(resources.GetObject("lblHeaderTitle.Visible")));
			// 
			// pnltopMost
			// 
			this.pnltopMost.AccessibleDescription = resources.GetString("pnltopMost.AccessibleDescription");
			this.pnltopMost.AccessibleName = resources.GetString("pnltopMost.AccessibleName");
			this.pnltopMost.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnltopMost.Anchor")));
			this.pnltopMost.AutoScroll = ((bool)(resources.GetObject("pnltopMost.AutoScroll")));
			this.pnltopMost.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnltopMost.AutoScrollMargin")));
			this.pnltopMost.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnltopMost.AutoScrollMinSize")));
			this.pnltopMost.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(176)), ((System.Byte)(211)), ((System.Byte)(204)));
			this.pnltopMost.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnltopMost.BackgroundImage")));
			this.pnltopMost.Controls.Add(this.lblHeaderTitle);
			this.pnltopMost.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnltopMost.Dock")));
			this.pnltopMost.Enabled = ((bool)(resources.GetObject("pnltopMost.Enabled")));
			this.pnltopMost.Font = ((System.Drawing.Font)(resources.GetObject("pnltopMost.Font")));
			this.pnltopMost.ForeColor = System.Drawing.SystemColors.WindowText;
			this.pnltopMost.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnltopMost.ImeMode")));
			this.pnltopMost.Location = ((System.Drawing.Point)(resources.GetObject("pnltopMost.Location")));
			this.pnltopMost.Name = "pnltopMost";
			this.pnltopMost.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnltopMost.RightToLeft")));
			this.pnltopMost.Size = ((System.Drawing.Size)(resources.GetObject("pnltopMost.Size")));
			this.pnltopMost.TabIndex = ((int)(resources.GetObject("pnltopMost.TabIndex")));
			this.pnltopMost.Text = resources.GetString("pnltopMost.Text");
			this.pnltopMost.Visible = ((bool)(resources.GetObject("pnltopMost.Visible")));
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.Controls.Add(this.label2lblCollaborationConfiguration);
			this.panel1.Controls.Add(this.lblCollaborationActivity);
			this.panel1.Controls.Add(this.btnConfigureCollaboration);
			this.panel1.Controls.Add(this.cmbConfiguration);
			this.panel1.Controls.Add(this.lbtnNewCollaboration);
			this.panel1.Controls.Add(this.lblCollaborationCreate);
			this.panel1.Controls.Add(this.lblAction);
			this.panel1.Controls.Add(this.cmbMonitoring);
			this.panel1.Controls.Add(this.buttonConfigureActivity);
			this.panel1.Controls.Add(this.picNewCollaboration);
			this.panel1.Controls.Add(this.picActivity);
			this.panel1.Controls.Add(this.picCollaboration);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = resources.GetString("panel2.AccessibleDescription");
			this.panel2.AccessibleName = resources.GetString("panel2.AccessibleName");
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel2.Anchor")));
			this.panel2.AutoScroll = ((bool)(resources.GetObject("panel2.AutoScroll")));
			this.panel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMargin")));
			this.panel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel2.AutoScrollMinSize")));
			this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel2.Dock")));
			this.panel2.DockPadding.Bottom = 10;
			this.panel2.DockPadding.Left = 40;
			this.panel2.DockPadding.Right = 10;
			this.panel2.DockPadding.Top = 10;
			this.panel2.Enabled = ((bool)(resources.GetObject("panel2.Enabled")));
			this.panel2.Font = ((System.Drawing.Font)(resources.GetObject("panel2.Font")));
			this.panel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel2.ImeMode")));
			this.panel2.Location = ((System.Drawing.Point)(resources.GetObject("panel2.Location")));
			this.panel2.Name = "panel2";
			this.panel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel2.RightToLeft")));
			this.panel2.Size = ((System.Drawing.Size)(resources.GetObject("panel2.Size")));
			this.panel2.TabIndex = ((int)(resources.GetObject("panel2.TabIndex")));
			this.panel2.Text = resources.GetString("panel2.Text");
			this.panel2.Visible = ((bool)(resources.GetObject("panel2.Visible")));
			// 
			// AISRootForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnltopMost);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "AISRootForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.AISRootForm_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnltopMost.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void AISRootForm_Load(object sender, System.EventArgs e)
		{
		}

		private void lbtnNewCollaboration_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lblCollaborationCreate_Click(object sender, System.EventArgs e)
		{
		}

		private void btnConfigureCollaboration_Click(object sender, System.EventArgs e)
		{
			if(this.contextNode!=null)
			{			
				// Matches by the displayed name; an empty or unknown name gives null and the click
				// is ignored.
				CollaborationNode cn = this.contextNode.GetCollaboration(this.cmbConfiguration.Text.ToString());
				if(cn!=null) 
				{
					cn.Select();
				}
			}		
		}

		private void buttonConfigureActivity_Click(object sender, System.EventArgs e)
		{
			if(this.contextNode!=null) 
			{
				CollaborationNode colNode = this.contextNode.GetCollaboration(this.cmbMonitoring.Text.ToString());
				if(colNode!=null) 
				{
					// The node is expanded before its activities node is selected, in that order.
					colNode.OnExpand();
					colNode.SelectActivitiesNode();
				}
			}
		}
		#region ISnapinLink Membri di 

		public LANSANIA.MMC.Library.BaseNode ContextNode
		{
			get
			{
				return this.contextNode;
			}
			set
			{
				// A node of any other type becomes null here.
				this.contextNode = value as ServerNode;
				if(this.contextNode!=null)
				{
					this.contextNode.OnCollaborationDelete += new EventHandler(contextNode_OnCollaborationDelete);
				}
				// Refills even when the node is null, which leaves the current items untouched.
				this.cmb_Fill();
			}
		}

        private void contextNode_OnCollaborationDelete(object sender, EventArgs e)
        {
            this.cmb_Fill();
        }

		#endregion
	}
}
