/*
 * Shows a node's created and last-updated dates, editable notes, and adapter name, version,
 * location and date on a property page. Assigning PropertyPage connects this control's handlers to
 * the page's initialize, apply, validate and page-changed events, so that assignment must come
 * before those events are raised. On initialize, the page's base node is cast to two optional
 * interfaces and the labels are filled from them. Apply writes the notes back, and a page change
 * refreshes the last-updated label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.Remoting;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Application
{
	[ComVisible(false)]
	public class DetailPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label lblCreated;
		private System.Windows.Forms.Label lblCreatedValue;
		private System.Windows.Forms.Label lblLastUpdated;
		private System.Windows.Forms.Label lblLastUpdatedValue;
		private System.Windows.Forms.Label lblNotes;
		private System.Windows.Forms.TextBox tbNotes;
		protected LANSANIA.Adapter.Integration.UI.PropertyPage page;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lbAdapterName;
		private System.Windows.Forms.Label lbVersion;
		private System.Windows.Forms.Label lbVersionValue;
		private System.Windows.Forms.Label lbAdapterNameValue;

		/// <summary>
		/// Set in onInitForm and read by onApply and onPageChange. It stays null when the node
		/// lacks the interface, which turns both handlers into no-ops.
		/// </summary>
		private IDetailPropertyPage				descriptionInterface = null;
		private System.Windows.Forms.Label lbLocation2;
		private System.Windows.Forms.Label lbDate;
		private System.Windows.Forms.Label lbLocationValue;
		private System.Windows.Forms.Label lbDateValue;

		/// <summary>
		/// Separate from descriptionInterface, so a node may support either interface, both, or
		/// neither.
		/// </summary>
		private IAdapterPage					adapterInterface	=	null;


		/// <summary>
		/// Only builds the controls from resources. No node data appears until the page raises its
		/// initialize event.
		/// </summary>
		public DetailPage()
		{
			// This call is required by the Windows.Forms Form Designer.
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


		#region IPropertyPageContext implementation

		/// <summary>
		/// Property page accesor.
		/// </summary>
		/// <value>Associated property page.</value>
		public LANSANIA.Adapter.Integration.UI.PropertyPage PropertyPage
		{
			get
			{
				return page;
			}
			set
			{
				this.page = value;

				// Each assignment adds another set of subscriptions to the given page. Handlers
				// attached to an earlier page are not removed.
				page.OnApplyEvent += new EventHandler(onApply);
				page.OnValidateEvent += new EventHandler(onValidate);
				page.OnPageChangedEvent += new EventHandler(onPageChange);
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}
		#endregion

		#region IHelpProvider Members

		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpFile
		{
			get
			{
				// Relies on the base node implementing IHelpNode, because the as-cast yields null
				// otherwise.
				return (this.page.BaseNode as IHelpNode).HelpFile;
			}
		}

		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpLink
		{
			get
			{
				return (this.page.BaseNode as IHelpNode).HelpLink;
			}
		}

		#endregion

		/// <summary>
		/// Page initialization. Loads all data to this form.
		/// </summary>
		private void onInitForm(object sender, EventArgs e)
		{
			descriptionInterface	=	this.page.BaseNode	as	IDetailPropertyPage;
			if(descriptionInterface != null)
			{
				lblCreatedValue.Text		=	descriptionInterface.DateCreated.ToString();
				lblLastUpdatedValue.Text	=	descriptionInterface.LastUpdated.ToString();
				tbNotes.Text				=	descriptionInterface.Description;

				// The same DisplayNameUpdateable flag is checked again in onApply, so read-only
				// notes are never written back.
				tbNotes.ReadOnly			=	!descriptionInterface.DisplayNameUpdateable;
			}
			else
			{
				// The missing interface is logged only when the node is a BaseNode. Any other node
				// is skipped silently.
				BaseNode bn	=	this.page.BaseNode as BaseNode;
				if(bn != null)
				{
					bn.Snapin.LogManager.Append("Node doesn't support IDetailPropertyPage interface");
				}
			}
			adapterInterface	=	this.page.BaseNode	as	IAdapterPage;
			if(adapterInterface != null)
			{
				lbAdapterNameValue.Text=adapterInterface.AdapterName.ToString();
				lbVersionValue.Text=adapterInterface.Version.ToString();
				lbLocationValue.Text=adapterInterface.Location.ToString();
				lbDateValue.Text=adapterInterface.Date.ToString();
				
			}
			else
			{
				BaseNode bn	=	this.page.BaseNode as BaseNode;
				if(bn != null)
				{
					bn.Snapin.LogManager.Append("Node doesn't support IAdapterPage interface");
				}
			}
		}

		/// <summary>
		/// "Apply" button has been clicked on.
		/// </summary>
		private void onApply(object sender, EventArgs e)
		{
			if(descriptionInterface!=null)
			{
				// Guards the write so that notes edited while the flag is false are never sent to
				// the node.
				if(descriptionInterface.DisplayNameUpdateable)
				{
					descriptionInterface.Description		=	tbNotes.Text;
				}
			}
		}

		/// <summary>
		/// Controls validation.
		/// </summary>
		private void onValidate(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Refresh page.
		/// </summary>
		private void onPageChange(object sender, System.EventArgs e)
		{
			// Only the last-updated text is refreshed. The created date, notes and adapter details
			// keep the values loaded in onInitForm.
			if(descriptionInterface != null)
			{
				lblLastUpdatedValue.Text	=	descriptionInterface.LastUpdated.ToString();
			};
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (DetailPage));
			this.lblCreated = new System.Windows.Forms.Label();
			this.lblCreatedValue = new System.Windows.Forms.Label();
			this.lblLastUpdated = new System.Windows.Forms.Label();
			this.lblLastUpdatedValue = new System.Windows.Forms.Label();
			this.lblNotes = new System.Windows.Forms.Label();
			this.tbNotes = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lbVersionValue = new System.Windows.Forms.Label();
			this.lbVersion = new System.Windows.Forms.Label();
			this.lbAdapterNameValue = new System.Windows.Forms.Label();
			this.lbAdapterName = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbLocationValue = new System.Windows.Forms.Label();
			this.lbLocation2 = new System.Windows.Forms.Label();
			this.lbDateValue = new System.Windows.Forms.Label();
			this.lbDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblCreated
			// 
			this.lblCreated.AccessibleDescription = resources.GetString("lblCreated.AccessibleDescription");
			this.lblCreated.AccessibleName = resources.GetString("lblCreated.AccessibleName");
			this.lblCreated.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCreated.Anchor")));
			this.lblCreated.AutoSize = ((bool)(resources.GetObject("lblCreated.AutoSize")));
			this.lblCreated.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCreated.Dock")));
			this.lblCreated.Enabled = ((bool)(resources.GetObject("lblCreated.Enabled")));
			this.lblCreated.Font = ((System.Drawing.Font)(resources.GetObject("lblCreated.Font")));
			this.lblCreated.Image = ((System.Drawing.Image)(resources.GetObject("lblCreated.Image")));
			this.lblCreated.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCreated.ImageAlign")));
			this.lblCreated.ImageIndex = ((int)(resources.GetObject("lblCreated.ImageIndex")));
			this.lblCreated.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCreated.ImeMode")));
			this.lblCreated.Location = ((System.Drawing.Point)(resources.GetObject("lblCreated.Location")));
			this.lblCreated.Name = "lblCreated";
			this.lblCreated.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCreated.RightToLeft")));
			this.lblCreated.Size = ((System.Drawing.Size)(resources.GetObject("lblCreated.Size")));
			this.lblCreated.TabIndex = ((int)(resources.GetObject("lblCreated.TabIndex")));
			this.lblCreated.Text = resources.GetString("lblCreated.Text");
			this.lblCreated.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCreated.TextAlign")));
			this.lblCreated.Visible = ((bool)(resources.GetObject("lblCreated.Visible")));
			// 
			// lblCreatedValue
			// 
			this.lblCreatedValue.AccessibleDescription = resources.GetString("lblCreatedValue.AccessibleDescription");
			this.lblCreatedValue.AccessibleName = resources.GetString("lblCreatedValue.AccessibleName");
			this.lblCreatedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCreatedValue.Anchor")));
			this.lblCreatedValue.AutoSize = ((bool)(resources.GetObject("lblCreatedValue.AutoSize")));
			this.lblCreatedValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCreatedValue.Dock")));
			this.lblCreatedValue.Enabled = ((bool)(resources.GetObject("lblCreatedValue.Enabled")));
			this.lblCreatedValue.Font = ((System.Drawing.Font)(resources.GetObject("lblCreatedValue.Font")));
			this.lblCreatedValue.Image = ((System.Drawing.Image)(resources.GetObject("lblCreatedValue.Image")));
			this.lblCreatedValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCreatedValue.ImageAlign")));
			this.lblCreatedValue.ImageIndex = ((int)(resources.GetObject("lblCreatedValue.ImageIndex")));
			this.lblCreatedValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCreatedValue.ImeMode")));
			this.lblCreatedValue.Location = ((System.Drawing.Point)(resources.GetObject("lblCreatedValue.Location")));
			this.lblCreatedValue.Name = "lblCreatedValue";
			this.lblCreatedValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCreatedValue.RightToLeft")));
			this.lblCreatedValue.Size = ((System.Drawing.Size)(resources.GetObject("lblCreatedValue.Size")));
			this.lblCreatedValue.TabIndex = ((int)(resources.GetObject("lblCreatedValue.TabIndex")));
			this.lblCreatedValue.Text = resources.GetString("lblCreatedValue.Text");
			this.lblCreatedValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCreatedValue.TextAlign")));
			this.lblCreatedValue.Visible = ((bool)(resources.GetObject("lblCreatedValue.Visible")));
			// 
			// lblLastUpdated
			// 
			this.lblLastUpdated.AccessibleDescription = resources.GetString("lblLastUpdated.AccessibleDescription");
			this.lblLastUpdated.AccessibleName = resources.GetString("lblLastUpdated.AccessibleName");
			this.lblLastUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLastUpdated.Anchor")));
			this.lblLastUpdated.AutoSize = ((bool)(resources.GetObject("lblLastUpdated.AutoSize")));
			this.lblLastUpdated.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLastUpdated.Dock")));
			this.lblLastUpdated.Enabled = ((bool)(resources.GetObject("lblLastUpdated.Enabled")));
			this.lblLastUpdated.Font = ((System.Drawing.Font)(resources.GetObject("lblLastUpdated.Font")));
			this.lblLastUpdated.Image = ((System.Drawing.Image)(resources.GetObject("lblLastUpdated.Image")));
			this.lblLastUpdated.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastUpdated.ImageAlign")));
			this.lblLastUpdated.ImageIndex = ((int)(resources.GetObject("lblLastUpdated.ImageIndex")));
			this.lblLastUpdated.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLastUpdated.ImeMode")));
			this.lblLastUpdated.Location = ((System.Drawing.Point)(resources.GetObject("lblLastUpdated.Location")));
			this.lblLastUpdated.Name = "lblLastUpdated";
			this.lblLastUpdated.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLastUpdated.RightToLeft")));
			this.lblLastUpdated.Size = ((System.Drawing.Size)(resources.GetObject("lblLastUpdated.Size")));
			this.lblLastUpdated.TabIndex = ((int)(resources.GetObject("lblLastUpdated.TabIndex")));
			this.lblLastUpdated.Text = resources.GetString("lblLastUpdated.Text");
			this.lblLastUpdated.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastUpdated.TextAlign")));
			this.lblLastUpdated.Visible = ((bool)(resources.GetObject("lblLastUpdated.Visible")));
			// 
			// lblLastUpdatedValue
			// 
			this.lblLastUpdatedValue.AccessibleDescription = resources.GetString("lblLastUpdatedValue.AccessibleDescription");
			this.lblLastUpdatedValue.AccessibleName = resources.GetString("lblLastUpdatedValue.AccessibleName");
			this.lblLastUpdatedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLastUpdatedValue.Anchor")));
			this.lblLastUpdatedValue.AutoSize = ((bool)(resources.GetObject("lblLastUpdatedValue.AutoSize")));
			this.lblLastUpdatedValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLastUpdatedValue.Dock")));
			this.lblLastUpdatedValue.Enabled = ((bool)(resources.GetObject("lblLastUpdatedValue.Enabled")));
			this.lblLastUpdatedValue.Font = ((System.Drawing.Font)(resources.GetObject("lblLastUpdatedValue.Font")));
			this.lblLastUpdatedValue.Image = ((System.Drawing.Image)(resources.GetObject("lblLastUpdatedValue.Image")));
			this.lblLastUpdatedValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastUpdatedValue.ImageAlign")));
			this.lblLastUpdatedValue.ImageIndex = ((int)(resources.GetObject("lblLastUpdatedValue.ImageIndex")));
			this.lblLastUpdatedValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLastUpdatedValue.ImeMode")));
			this.lblLastUpdatedValue.Location = ((System.Drawing.Point)(resources.GetObject("lblLastUpdatedValue.Location")));
			this.lblLastUpdatedValue.Name = "lblLastUpdatedValue";
			this.lblLastUpdatedValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLastUpdatedValue.RightToLeft")));
			this.lblLastUpdatedValue.Size = ((System.Drawing.Size)(resources.GetObject("lblLastUpdatedValue.Size")));
			this.lblLastUpdatedValue.TabIndex = ((int)(resources.GetObject("lblLastUpdatedValue.TabIndex")));
			this.lblLastUpdatedValue.Text = resources.GetString("lblLastUpdatedValue.Text");
			this.lblLastUpdatedValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLastUpdatedValue.TextAlign")));
			this.lblLastUpdatedValue.Visible = ((bool)(resources.GetObject("lblLastUpdatedValue.Visible")));
			// 
			// lblNotes
			// 
			this.lblNotes.AccessibleDescription = resources.GetString("lblNotes.AccessibleDescription");
			this.lblNotes.AccessibleName = resources.GetString("lblNotes.AccessibleName");
			this.lblNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNotes.Anchor")));
			this.lblNotes.AutoSize = ((bool)(resources.GetObject("lblNotes.AutoSize")));
			this.lblNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNotes.Dock")));
			this.lblNotes.Enabled = ((bool)(resources.GetObject("lblNotes.Enabled")));
			this.lblNotes.Font = ((System.Drawing.Font)(resources.GetObject("lblNotes.Font")));
			this.lblNotes.Image = ((System.Drawing.Image)(resources.GetObject("lblNotes.Image")));
			this.lblNotes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNotes.ImageAlign")));
			this.lblNotes.ImageIndex = ((int)(resources.GetObject("lblNotes.ImageIndex")));
			this.lblNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNotes.ImeMode")));
			this.lblNotes.Location = ((System.Drawing.Point)(resources.GetObject("lblNotes.Location")));
			this.lblNotes.Name = "lblNotes";
			this.lblNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNotes.RightToLeft")));
			this.lblNotes.Size = ((System.Drawing.Size)(resources.GetObject("lblNotes.Size")));
			this.lblNotes.TabIndex = ((int)(resources.GetObject("lblNotes.TabIndex")));
			this.lblNotes.Text = resources.GetString("lblNotes.Text");
			this.lblNotes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNotes.TextAlign")));
			this.lblNotes.Visible = ((bool)(resources.GetObject("lblNotes.Visible")));
			// 
			// tbNotes
			// 
			this.tbNotes.AcceptsReturn = true;
			this.tbNotes.AccessibleDescription = resources.GetString("tbNotes.AccessibleDescription");
			this.tbNotes.AccessibleName = resources.GetString("tbNotes.AccessibleName");
			this.tbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbNotes.Anchor")));
			this.tbNotes.AutoSize = ((bool)(resources.GetObject("tbNotes.AutoSize")));
			this.tbNotes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbNotes.BackgroundImage")));
			this.tbNotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbNotes.Dock")));
			this.tbNotes.Enabled = ((bool)(resources.GetObject("tbNotes.Enabled")));
			this.tbNotes.Font = ((System.Drawing.Font)(resources.GetObject("tbNotes.Font")));
			this.tbNotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbNotes.ImeMode")));
			this.tbNotes.Location = ((System.Drawing.Point)(resources.GetObject("tbNotes.Location")));
			this.tbNotes.MaxLength = ((int)(resources.GetObject("tbNotes.MaxLength")));
			this.tbNotes.Multiline = ((bool)(resources.GetObject("tbNotes.Multiline")));
			this.tbNotes.Name = "tbNotes";
			this.tbNotes.PasswordChar = ((char)(resources.GetObject("tbNotes.PasswordChar")));
			this.tbNotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbNotes.RightToLeft")));
			this.tbNotes.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbNotes.ScrollBars")));
			this.tbNotes.Size = ((System.Drawing.Size)(resources.GetObject("tbNotes.Size")));
			this.tbNotes.TabIndex = ((int)(resources.GetObject("tbNotes.TabIndex")));
			this.tbNotes.Text = resources.GetString("tbNotes.Text");
			this.tbNotes.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbNotes.TextAlign")));
			this.tbNotes.Visible = ((bool)(resources.GetObject("tbNotes.Visible")));
			this.tbNotes.WordWrap = ((bool)(resources.GetObject("tbNotes.WordWrap")));
			this.tbNotes.TextChanged += new System.EventHandler(this.tbNotes_TextChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
			this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
			this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
			this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
			this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
			this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
			this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
			this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
			this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
			this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
			// 
			// lbVersionValue
			// 
			this.lbVersionValue.AccessibleDescription = resources.GetString("lbVersionValue.AccessibleDescription");
			this.lbVersionValue.AccessibleName = resources.GetString("lbVersionValue.AccessibleName");
			this.lbVersionValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbVersionValue.Anchor")));
			this.lbVersionValue.AutoSize = ((bool)(resources.GetObject("lbVersionValue.AutoSize")));
			this.lbVersionValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbVersionValue.Dock")));
			this.lbVersionValue.Enabled = ((bool)(resources.GetObject("lbVersionValue.Enabled")));
			this.lbVersionValue.Font = ((System.Drawing.Font)(resources.GetObject("lbVersionValue.Font")));
			this.lbVersionValue.Image = ((System.Drawing.Image)(resources.GetObject("lbVersionValue.Image")));
			this.lbVersionValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVersionValue.ImageAlign")));
			this.lbVersionValue.ImageIndex = ((int)(resources.GetObject("lbVersionValue.ImageIndex")));
			this.lbVersionValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbVersionValue.ImeMode")));
			this.lbVersionValue.Location = ((System.Drawing.Point)(resources.GetObject("lbVersionValue.Location")));
			this.lbVersionValue.Name = "lbVersionValue";
			this.lbVersionValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbVersionValue.RightToLeft")));
			this.lbVersionValue.Size = ((System.Drawing.Size)(resources.GetObject("lbVersionValue.Size")));
			this.lbVersionValue.TabIndex = ((int)(resources.GetObject("lbVersionValue.TabIndex")));
			this.lbVersionValue.Text = resources.GetString("lbVersionValue.Text");
			this.lbVersionValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVersionValue.TextAlign")));
			this.lbVersionValue.Visible = ((bool)(resources.GetObject("lbVersionValue.Visible")));
			// 
			// lbVersion
			// 
			this.lbVersion.AccessibleDescription = resources.GetString("lbVersion.AccessibleDescription");
			this.lbVersion.AccessibleName = resources.GetString("lbVersion.AccessibleName");
			this.lbVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbVersion.Anchor")));
			this.lbVersion.AutoSize = ((bool)(resources.GetObject("lbVersion.AutoSize")));
			this.lbVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbVersion.Dock")));
			this.lbVersion.Enabled = ((bool)(resources.GetObject("lbVersion.Enabled")));
			this.lbVersion.Font = ((System.Drawing.Font)(resources.GetObject("lbVersion.Font")));
			this.lbVersion.Image = ((System.Drawing.Image)(resources.GetObject("lbVersion.Image")));
			this.lbVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVersion.ImageAlign")));
			this.lbVersion.ImageIndex = ((int)(resources.GetObject("lbVersion.ImageIndex")));
			this.lbVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbVersion.ImeMode")));
			this.lbVersion.Location = ((System.Drawing.Point)(resources.GetObject("lbVersion.Location")));
			this.lbVersion.Name = "lbVersion";
			this.lbVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbVersion.RightToLeft")));
			this.lbVersion.Size = ((System.Drawing.Size)(resources.GetObject("lbVersion.Size")));
			this.lbVersion.TabIndex = ((int)(resources.GetObject("lbVersion.TabIndex")));
			this.lbVersion.Text = resources.GetString("lbVersion.Text");
			this.lbVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbVersion.TextAlign")));
			this.lbVersion.Visible = ((bool)(resources.GetObject("lbVersion.Visible")));
			// 
			// lbAdapterNameValue
			// 
			this.lbAdapterNameValue.AccessibleDescription = resources.GetString("lbAdapterNameValue.AccessibleDescription");
			this.lbAdapterNameValue.AccessibleName = resources.GetString("lbAdapterNameValue.AccessibleName");
			this.lbAdapterNameValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbAdapterNameValue.Anchor")));
			this.lbAdapterNameValue.AutoSize = ((bool)(resources.GetObject("lbAdapterNameValue.AutoSize")));
			this.lbAdapterNameValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbAdapterNameValue.Dock")));
			this.lbAdapterNameValue.Enabled = ((bool)(resources.GetObject("lbAdapterNameValue.Enabled")));
			this.lbAdapterNameValue.Font = ((System.Drawing.Font)(resources.GetObject("lbAdapterNameValue.Font")));
			this.lbAdapterNameValue.Image = ((System.Drawing.Image)(resources.GetObject("lbAdapterNameValue.Image")));
			this.lbAdapterNameValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAdapterNameValue.ImageAlign")));
			this.lbAdapterNameValue.ImageIndex = ((int)(resources.GetObject("lbAdapterNameValue.ImageIndex")));
			this.lbAdapterNameValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbAdapterNameValue.ImeMode")));
			this.lbAdapterNameValue.Location = ((System.Drawing.Point)(resources.GetObject("lbAdapterNameValue.Location")));
			this.lbAdapterNameValue.Name = "lbAdapterNameValue";
			this.lbAdapterNameValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbAdapterNameValue.RightToLeft")));
			this.lbAdapterNameValue.Size = ((System.Drawing.Size)(resources.GetObject("lbAdapterNameValue.Size")));
			this.lbAdapterNameValue.TabIndex = ((int)(resources.GetObject("lbAdapterNameValue.TabIndex")));
			this.lbAdapterNameValue.Text = resources.GetString("lbAdapterNameValue.Text");
			this.lbAdapterNameValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAdapterNameValue.TextAlign")));
			this.lbAdapterNameValue.Visible = ((bool)(resources.GetObject("lbAdapterNameValue.Visible")));
			// 
			// lbAdapterName
			// 
			this.lbAdapterName.AccessibleDescription = resources.GetString("lbAdapterName.AccessibleDescription");
			this.lbAdapterName.AccessibleName = resources.GetString("lbAdapterName.AccessibleName");
			this.lbAdapterName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbAdapterName.Anchor")));
			this.lbAdapterName.AutoSize = ((bool)(resources.GetObject("lbAdapterName.AutoSize")));
			this.lbAdapterName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbAdapterName.Dock")));
			this.lbAdapterName.Enabled = ((bool)(resources.GetObject("lbAdapterName.Enabled")));
			this.lbAdapterName.Font = ((System.Drawing.Font)(resources.GetObject("lbAdapterName.Font")));
			this.lbAdapterName.Image = ((System.Drawing.Image)(resources.GetObject("lbAdapterName.Image")));
			this.lbAdapterName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAdapterName.ImageAlign")));
			this.lbAdapterName.ImageIndex = ((int)(resources.GetObject("lbAdapterName.ImageIndex")));
			this.lbAdapterName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbAdapterName.ImeMode")));
			this.lbAdapterName.Location = ((System.Drawing.Point)(resources.GetObject("lbAdapterName.Location")));
			this.lbAdapterName.Name = "lbAdapterName";
			this.lbAdapterName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbAdapterName.RightToLeft")));
			this.lbAdapterName.Size = ((System.Drawing.Size)(resources.GetObject("lbAdapterName.Size")));
			this.lbAdapterName.TabIndex = ((int)(resources.GetObject("lbAdapterName.TabIndex")));
			this.lbAdapterName.Text = resources.GetString("lbAdapterName.Text");
			this.lbAdapterName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbAdapterName.TextAlign")));
			this.lbAdapterName.Visible = ((bool)(resources.GetObject("lbAdapterName.Visible")));
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// lbLocationValue
			// 
			this.lbLocationValue.AccessibleDescription = resources.GetString("lbLocationValue.AccessibleDescription");
			this.lbLocationValue.AccessibleName = resources.GetString("lbLocationValue.AccessibleName");
			this.lbLocationValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbLocationValue.Anchor")));
			this.lbLocationValue.AutoSize = ((bool)(resources.GetObject("lbLocationValue.AutoSize")));
			this.lbLocationValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbLocationValue.Dock")));
			this.lbLocationValue.Enabled = ((bool)(resources.GetObject("lbLocationValue.Enabled")));
			this.lbLocationValue.Font = ((System.Drawing.Font)(resources.GetObject("lbLocationValue.Font")));
			this.lbLocationValue.Image = ((System.Drawing.Image)(resources.GetObject("lbLocationValue.Image")));
			this.lbLocationValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbLocationValue.ImageAlign")));
			this.lbLocationValue.ImageIndex = ((int)(resources.GetObject("lbLocationValue.ImageIndex")));
			this.lbLocationValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbLocationValue.ImeMode")));
			this.lbLocationValue.Location = ((System.Drawing.Point)(resources.GetObject("lbLocationValue.Location")));
			this.lbLocationValue.Name = "lbLocationValue";
			this.lbLocationValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbLocationValue.RightToLeft")));
			this.lbLocationValue.Size = ((System.Drawing.Size)(resources.GetObject("lbLocationValue.Size")));
			this.lbLocationValue.TabIndex = ((int)(resources.GetObject("lbLocationValue.TabIndex")));
			this.lbLocationValue.Text = resources.GetString("lbLocationValue.Text");
			this.lbLocationValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbLocationValue.TextAlign")));
			this.lbLocationValue.Visible = ((bool)(resources.GetObject("lbLocationValue.Visible")));
			// 
			// lbLocation2
			// 
			this.lbLocation2.AccessibleDescription = resources.GetString("lbLocation2.AccessibleDescription");
			this.lbLocation2.AccessibleName = resources.GetString("lbLocation2.AccessibleName");
			this.lbLocation2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbLocation2.Anchor")));
			this.lbLocation2.AutoSize = ((bool)(resources.GetObject("lbLocation2.AutoSize")));
			this.lbLocation2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbLocation2.Dock")));
			this.lbLocation2.Enabled = ((bool)(resources.GetObject("lbLocation2.Enabled")));
			this.lbLocation2.Font = ((System.Drawing.Font)(resources.GetObject("lbLocation2.Font")));
			this.lbLocation2.Image = ((System.Drawing.Image)(resources.GetObject("lbLocation2.Image")));
			this.lbLocation2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbLocation2.ImageAlign")));
			this.lbLocation2.ImageIndex = ((int)(resources.GetObject("lbLocation2.ImageIndex")));
			this.lbLocation2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbLocation2.ImeMode")));
			this.lbLocation2.Location = ((System.Drawing.Point)(resources.GetObject("lbLocation2.Location")));
			this.lbLocation2.Name = "lbLocation2";
			this.lbLocation2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbLocation2.RightToLeft")));
			this.lbLocation2.Size = ((System.Drawing.Size)(resources.GetObject("lbLocation2.Size")));
			this.lbLocation2.TabIndex = ((int)(resources.GetObject("lbLocation2.TabIndex")));
			this.lbLocation2.Text = resources.GetString("lbLocation2.Text");
			this.lbLocation2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbLocation2.TextAlign")));
			this.lbLocation2.Visible = ((bool)(resources.GetObject("lbLocation2.Visible")));
			// 
			// lbDateValue
			// 
			this.lbDateValue.AccessibleDescription = resources.GetString("lbDateValue.AccessibleDescription");
			this.lbDateValue.AccessibleName = resources.GetString("lbDateValue.AccessibleName");
			this.lbDateValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDateValue.Anchor")));
			this.lbDateValue.AutoSize = ((bool)(resources.GetObject("lbDateValue.AutoSize")));
			this.lbDateValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDateValue.Dock")));
			this.lbDateValue.Enabled = ((bool)(resources.GetObject("lbDateValue.Enabled")));
			this.lbDateValue.Font = ((System.Drawing.Font)(resources.GetObject("lbDateValue.Font")));
			this.lbDateValue.Image = ((System.Drawing.Image)(resources.GetObject("lbDateValue.Image")));
			this.lbDateValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDateValue.ImageAlign")));
			this.lbDateValue.ImageIndex = ((int)(resources.GetObject("lbDateValue.ImageIndex")));
			this.lbDateValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDateValue.ImeMode")));
			this.lbDateValue.Location = ((System.Drawing.Point)(resources.GetObject("lbDateValue.Location")));
			this.lbDateValue.Name = "lbDateValue";
			this.lbDateValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDateValue.RightToLeft")));
			this.lbDateValue.Size = ((System.Drawing.Size)(resources.GetObject("lbDateValue.Size")));
			this.lbDateValue.TabIndex = ((int)(resources.GetObject("lbDateValue.TabIndex")));
			this.lbDateValue.Text = resources.GetString("lbDateValue.Text");
			this.lbDateValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDateValue.TextAlign")));
			this.lbDateValue.Visible = ((bool)(resources.GetObject("lbDateValue.Visible")));
			// 
			// lbDate
			// 
			this.lbDate.AccessibleDescription = resources.GetString("lbDate.AccessibleDescription");
			this.lbDate.AccessibleName = resources.GetString("lbDate.AccessibleName");
			this.lbDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDate.Anchor")));
			this.lbDate.AutoSize = ((bool)(resources.GetObject("lbDate.AutoSize")));
			this.lbDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDate.Dock")));
			this.lbDate.Enabled = ((bool)(resources.GetObject("lbDate.Enabled")));
			this.lbDate.Font = ((System.Drawing.Font)(resources.GetObject("lbDate.Font")));
			this.lbDate.Image = ((System.Drawing.Image)(resources.GetObject("lbDate.Image")));
			this.lbDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDate.ImageAlign")));
			this.lbDate.ImageIndex = ((int)(resources.GetObject("lbDate.ImageIndex")));
			this.lbDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDate.ImeMode")));
			this.lbDate.Location = ((System.Drawing.Point)(resources.GetObject("lbDate.Location")));
			this.lbDate.Name = "lbDate";
			this.lbDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDate.RightToLeft")));
			this.lbDate.Size = ((System.Drawing.Size)(resources.GetObject("lbDate.Size")));
			this.lbDate.TabIndex = ((int)(resources.GetObject("lbDate.TabIndex")));
			this.lbDate.Text = resources.GetString("lbDate.Text");
			this.lbDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbDate.TextAlign")));
			this.lbDate.Visible = ((bool)(resources.GetObject("lbDate.Visible")));
			// 
			// DetailPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lbLocationValue);
			this.Controls.Add(this.lbLocation2);
			this.Controls.Add(this.lbDateValue);
			this.Controls.Add(this.lbDate);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lbVersionValue);
			this.Controls.Add(this.lbVersion);
			this.Controls.Add(this.lbAdapterNameValue);
			this.Controls.Add(this.lbAdapterName);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.tbNotes);
			this.Controls.Add(this.lblNotes);
			this.Controls.Add(this.lblLastUpdatedValue);
			this.Controls.Add(this.lblLastUpdated);
			this.Controls.Add(this.lblCreatedValue);
			this.Controls.Add(this.lblCreated);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DetailPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting tbNotes.Text in onInitForm also raises this event when the text differs, so
		/// loading a description can already enable Apply.
		/// </summary>
		private void tbNotes_TextChanged(object sender, System.EventArgs e)
		{
			// activate apply button when changed
			page.ActivateApply();
		}

	}
}
