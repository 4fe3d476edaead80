/*
 * Lets the user give each parameter of an integration method a constant value, shown in a list
 * view with one of three editors: journal token, identity (provider plus value) or simple text.
 * onInitForm fills the list from the model's IntegrationMethodInfo, putting each parameter's
 * Clone() result in the item's Tag. Selecting an item maps its ConstantType to
 * InvocationValueTypes and shows the matching editor. Leaving an item, or validating the page,
 * runs ValidateEntries: it checks the editor, writes ConstValue and ConstValueActive into the Tag
 * object, and asks the user about values that are invalid or could not be checked. onApply copies
 * those two fields back into the model's entries by Name. PropertyPage must be assigned first,
 * because it wires these handlers and nearly every handler calls page.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using LANSANIA.MMC.SnapIn.Configuration.Models;
	using LANSANIA.MMC.SnapIn.Configuration.Models.Providers;

	using LANSANIA.Adapter.Integration;
	using LANSANIA.Adapter.Integration.UI;
	using LANSANIA.Adapter.Integration.Runtime;

	using LANSANIA.Server.Definition.Models;

	using LANSANIA.MMC.SnapIn.Configuration.Misc;
	using LANSANIA.MMC.SnapIn.Configuration.Resources;
	using LANSANIA.MMC.SnapIn.Configuration.Controls;


	[System.Runtime.InteropServices.ComVisible(false)]
	public class ParametersPage : System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider
	{
		#region InvocationValueTypes

		/// <summary>
		/// Member names must match System.Type.Name of the parameter's ConstantType exactly,
		/// because GetInvocationValueType maps them with Enum.Parse; renaming a member stops that
		/// type from being recognised.
		/// </summary>
		private enum InvocationValueTypes
		{
			AisString,
			String,
			AisBoolean,
			Boolean,
			AisInt,
			Int32,
			AisLong,
			Int64,
			AisDateTime,
			DateTime,
			AisByte,
			Byte,
			AisDecimal,
			Decimal,
			AisDouble,
			Double,
			AisGuid,
			Guid,
			AisShort,
			Int16,
			AisSingle,
			Single,
			AisBinary,
			ByteArray,
			Identity,
			IJournalToken,
			Unknown
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// A provider returning more than this many identity values gets a free text box instead of
		/// the values combo, e.g. 11 values switch to txtIdentityValue and 10 still fill the list.
		/// </summary>
		private const int MAX_NUMBER_OF_IDENTITIES = 10;

		private LANSANIA.MMC.SnapIn.Configuration.Controls.ListViewAdv lsvParameters;
		private System.Windows.Forms.Label lblMainDescription;
		private System.Windows.Forms.ImageList smallImgList;		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlSimpleValue;
		private Panel pnlIdentity;
		private Panel pnlJournalToken;
		private Label lblSimpleValue;
		private TextBox txtSimpleValue;
		private GroupBox grpSimpleValue;
		private GroupBox grpIdentity;
		private Label lblIdentityProviders;
		private TextBox txtIdentityValue;
		private Label lblIdentityValue;
		private ComboBox cboIdentityProviders;
		private ComboBox cboIdentityValues;
		private Label lblTokenDescription;

		/// <summary>
		/// Set through the PropertyPage property; nearly every handler calls page.ActivateApply, so
		/// none may run before it is assigned.
		/// </summary>
		protected PropertyPage page = null;
		/// <summary>
		/// Taken from page.Settings["Model"] in onInitForm; it supplies the identity providers and
		/// the default provider name.
		/// </summary>
		private BaseCollaborationDocumentModel baseModel = null;
		/// <summary>
		/// The same object as baseModel, cast to the provider interface; it is both the source for
		/// the list and the target of onApply.
		/// </summary>
		private IIntegrationMethodProvider integrationMethodProvider = null;
		/// <summary>
		/// Provider name that SelectDefaultIdentityProvider tries first; it may be null, and then
		/// the first provider in the combo is chosen.
		/// </summary>
		private string defaultIdentityProviderName;
		/// <summary>
		/// Reset by onInitForm so that the provider combo is filled only once per form
		/// initialisation, on the first identity parameter shown.
		/// </summary>
		private bool identityProvidersLoaded;

		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private RadioButton rbtIdentitySetValues;
		private RadioButton rbtIdentityIsNull;
		private Panel pnlIdentitySetValues;
		private Panel pnlSimpleSetValues;
		private RadioButton rbtSimpleIsNull;
		private RadioButton rbtSimpleSetValues;
		private CheckBox chkIdentitySetEmptyString;
		private CheckBox chkSimpleSetEmptyString;

		#endregion

		#region Constructors

		public ParametersPage()
		{
			InitializeComponent();
		}

		#endregion
			
		#region Private Methods

		/// <summary>
		/// Removes every image from smallImgList, the list that the image indexes from
		/// GetListViewItemImageIndex point into.
		/// </summary>
		private void InitImageLists()
		{
			smallImgList.Images.Clear();
		}

		#endregion
		
		#region Protected Methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Region Windows Form Designer generated code

		/// <summary>
		/// Designer code: it builds each control from the localized resource set and hooks the
		/// event handlers below; the three editor panels start with the visibility stored in
		/// resources and are then switched by the Show* methods.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ParametersPage));
			this.lsvParameters = new LANSANIA.MMC.SnapIn.Configuration.Controls.ListViewAdv();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.smallImgList = new System.Windows.Forms.ImageList(this.components);
			this.lblMainDescription = new System.Windows.Forms.Label();
			this.pnlSimpleValue = new System.Windows.Forms.Panel();
			this.grpSimpleValue = new System.Windows.Forms.GroupBox();
			this.rbtSimpleIsNull = new System.Windows.Forms.RadioButton();
			this.pnlSimpleSetValues = new System.Windows.Forms.Panel();
			this.lblSimpleValue = new System.Windows.Forms.Label();
			this.txtSimpleValue = new System.Windows.Forms.TextBox();
			this.chkSimpleSetEmptyString = new System.Windows.Forms.CheckBox();
			this.rbtSimpleSetValues = new System.Windows.Forms.RadioButton();
			this.pnlJournalToken = new System.Windows.Forms.Panel();
			this.lblTokenDescription = new System.Windows.Forms.Label();
			this.pnlIdentity = new System.Windows.Forms.Panel();
			this.grpIdentity = new System.Windows.Forms.GroupBox();
			this.pnlIdentitySetValues = new System.Windows.Forms.Panel();
			this.cboIdentityProviders = new System.Windows.Forms.ComboBox();
			this.lblIdentityProviders = new System.Windows.Forms.Label();
			this.lblIdentityValue = new System.Windows.Forms.Label();
			this.cboIdentityValues = new System.Windows.Forms.ComboBox();
			this.chkIdentitySetEmptyString = new System.Windows.Forms.CheckBox();
			this.txtIdentityValue = new System.Windows.Forms.TextBox();
			this.rbtIdentityIsNull = new System.Windows.Forms.RadioButton();
			this.rbtIdentitySetValues = new System.Windows.Forms.RadioButton();
			this.pnlSimpleValue.SuspendLayout();
			this.grpSimpleValue.SuspendLayout();
			this.pnlSimpleSetValues.SuspendLayout();
			this.pnlJournalToken.SuspendLayout();
			this.pnlIdentity.SuspendLayout();
			this.grpIdentity.SuspendLayout();
			this.pnlIdentitySetValues.SuspendLayout();
			this.SuspendLayout();
			// 
			// lsvParameters
			// 
			this.lsvParameters.AccessibleDescription = resources.GetString("lsvParameters.AccessibleDescription");
			this.lsvParameters.AccessibleName = resources.GetString("lsvParameters.AccessibleName");
			this.lsvParameters.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lsvParameters.Alignment")));
			this.lsvParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lsvParameters.Anchor")));
			this.lsvParameters.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lsvParameters.BackgroundImage")));
			this.lsvParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2});
			this.lsvParameters.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lsvParameters.Dock")));
			this.lsvParameters.Enabled = ((bool)(resources.GetObject("lsvParameters.Enabled")));
			this.lsvParameters.Font = ((System.Drawing.Font)(resources.GetObject("lsvParameters.Font")));
			this.lsvParameters.FullRowSelect = true;
			this.lsvParameters.HideSelection = false;
			this.lsvParameters.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lsvParameters.ImeMode")));
			this.lsvParameters.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
        ((System.Windows.Forms.ListViewItem)(resources.GetObject("lsvParameters.Items"))),
        ((System.Windows.Forms.ListViewItem)(resources.GetObject("lsvParameters.Items1"))),
        ((System.Windows.Forms.ListViewItem)(resources.GetObject("lsvParameters.Items2"))),
        ((System.Windows.Forms.ListViewItem)(resources.GetObject("lsvParameters.Items3")))});
			this.lsvParameters.LabelWrap = ((bool)(resources.GetObject("lsvParameters.LabelWrap")));
			this.lsvParameters.Location = ((System.Drawing.Point)(resources.GetObject("lsvParameters.Location")));
			this.lsvParameters.MultiSelect = false;
			this.lsvParameters.Name = "lsvParameters";
			this.lsvParameters.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lsvParameters.RightToLeft")));
			this.lsvParameters.Size = ((System.Drawing.Size)(resources.GetObject("lsvParameters.Size")));
			this.lsvParameters.SmallImageList = this.smallImgList;
			this.lsvParameters.TabIndex = ((int)(resources.GetObject("lsvParameters.TabIndex")));
			this.lsvParameters.Text = resources.GetString("lsvParameters.Text");
			this.lsvParameters.View = System.Windows.Forms.View.Details;
			this.lsvParameters.Visible = ((bool)(resources.GetObject("lsvParameters.Visible")));
			this.lsvParameters.SelectedIndexChanged += new System.EventHandler(this.lsvParameters_SelectedIndexChanged);
			this.lsvParameters.SelectedIndexChanging += new LANSANIA.MMC.SnapIn.Configuration.Controls.ListViewAdv.SelectedIndexChangingEventHandler(this.lsvParameters_SelectedIndexChanging);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// smallImgList
			// 
			this.smallImgList.ImageSize = ((System.Drawing.Size)(resources.GetObject("smallImgList.ImageSize")));
			this.smallImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImgList.ImageStream")));
			this.smallImgList.TransparentColor = System.Drawing.Color.Transparent;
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
			// pnlSimpleValue
			// 
			this.pnlSimpleValue.AccessibleDescription = resources.GetString("pnlSimpleValue.AccessibleDescription");
			this.pnlSimpleValue.AccessibleName = resources.GetString("pnlSimpleValue.AccessibleName");
			this.pnlSimpleValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlSimpleValue.Anchor")));
			this.pnlSimpleValue.AutoScroll = ((bool)(resources.GetObject("pnlSimpleValue.AutoScroll")));
			this.pnlSimpleValue.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlSimpleValue.AutoScrollMargin")));
			this.pnlSimpleValue.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlSimpleValue.AutoScrollMinSize")));
			this.pnlSimpleValue.BackColor = System.Drawing.SystemColors.Control;
			this.pnlSimpleValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSimpleValue.BackgroundImage")));
			this.pnlSimpleValue.Controls.Add(this.grpSimpleValue);
			this.pnlSimpleValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlSimpleValue.Dock")));
			this.pnlSimpleValue.Enabled = ((bool)(resources.GetObject("pnlSimpleValue.Enabled")));
			this.pnlSimpleValue.Font = ((System.Drawing.Font)(resources.GetObject("pnlSimpleValue.Font")));
			this.pnlSimpleValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlSimpleValue.ImeMode")));
			this.pnlSimpleValue.Location = ((System.Drawing.Point)(resources.GetObject("pnlSimpleValue.Location")));
			this.pnlSimpleValue.Name = "pnlSimpleValue";
			this.pnlSimpleValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlSimpleValue.RightToLeft")));
			this.pnlSimpleValue.Size = ((System.Drawing.Size)(resources.GetObject("pnlSimpleValue.Size")));
			this.pnlSimpleValue.TabIndex = ((int)(resources.GetObject("pnlSimpleValue.TabIndex")));
			this.pnlSimpleValue.Text = resources.GetString("pnlSimpleValue.Text");
			this.pnlSimpleValue.Visible = ((bool)(resources.GetObject("pnlSimpleValue.Visible")));
			// 
			// grpSimpleValue
			// 
			this.grpSimpleValue.AccessibleDescription = resources.GetString("grpSimpleValue.AccessibleDescription");
			this.grpSimpleValue.AccessibleName = resources.GetString("grpSimpleValue.AccessibleName");
			this.grpSimpleValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpSimpleValue.Anchor")));
			this.grpSimpleValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpSimpleValue.BackgroundImage")));
			this.grpSimpleValue.Controls.Add(this.rbtSimpleIsNull);
			this.grpSimpleValue.Controls.Add(this.pnlSimpleSetValues);
			this.grpSimpleValue.Controls.Add(this.rbtSimpleSetValues);
			this.grpSimpleValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpSimpleValue.Dock")));
			this.grpSimpleValue.Enabled = ((bool)(resources.GetObject("grpSimpleValue.Enabled")));
			this.grpSimpleValue.Font = ((System.Drawing.Font)(resources.GetObject("grpSimpleValue.Font")));
			this.grpSimpleValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpSimpleValue.ImeMode")));
			this.grpSimpleValue.Location = ((System.Drawing.Point)(resources.GetObject("grpSimpleValue.Location")));
			this.grpSimpleValue.Name = "grpSimpleValue";
			this.grpSimpleValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpSimpleValue.RightToLeft")));
			this.grpSimpleValue.Size = ((System.Drawing.Size)(resources.GetObject("grpSimpleValue.Size")));
			this.grpSimpleValue.TabIndex = ((int)(resources.GetObject("grpSimpleValue.TabIndex")));
			this.grpSimpleValue.TabStop = false;
			this.grpSimpleValue.Text = resources.GetString("grpSimpleValue.Text");
			this.grpSimpleValue.Visible = ((bool)(resources.GetObject("grpSimpleValue.Visible")));
			// 
			// rbtSimpleIsNull
			// 
			this.rbtSimpleIsNull.AccessibleDescription = resources.GetString("rbtSimpleIsNull.AccessibleDescription");
			this.rbtSimpleIsNull.AccessibleName = resources.GetString("rbtSimpleIsNull.AccessibleName");
			this.rbtSimpleIsNull.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbtSimpleIsNull.Anchor")));
			this.rbtSimpleIsNull.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbtSimpleIsNull.Appearance")));
			this.rbtSimpleIsNull.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtSimpleIsNull.BackgroundImage")));
			this.rbtSimpleIsNull.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtSimpleIsNull.CheckAlign")));
			this.rbtSimpleIsNull.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbtSimpleIsNull.Dock")));
			this.rbtSimpleIsNull.Enabled = ((bool)(resources.GetObject("rbtSimpleIsNull.Enabled")));
			this.rbtSimpleIsNull.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbtSimpleIsNull.FlatStyle")));
			this.rbtSimpleIsNull.Font = ((System.Drawing.Font)(resources.GetObject("rbtSimpleIsNull.Font")));
			this.rbtSimpleIsNull.Image = ((System.Drawing.Image)(resources.GetObject("rbtSimpleIsNull.Image")));
			this.rbtSimpleIsNull.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtSimpleIsNull.ImageAlign")));
			this.rbtSimpleIsNull.ImageIndex = ((int)(resources.GetObject("rbtSimpleIsNull.ImageIndex")));
			this.rbtSimpleIsNull.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbtSimpleIsNull.ImeMode")));
			this.rbtSimpleIsNull.Location = ((System.Drawing.Point)(resources.GetObject("rbtSimpleIsNull.Location")));
			this.rbtSimpleIsNull.Name = "rbtSimpleIsNull";
			this.rbtSimpleIsNull.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbtSimpleIsNull.RightToLeft")));
			this.rbtSimpleIsNull.Size = ((System.Drawing.Size)(resources.GetObject("rbtSimpleIsNull.Size")));
			this.rbtSimpleIsNull.TabIndex = ((int)(resources.GetObject("rbtSimpleIsNull.TabIndex")));
			this.rbtSimpleIsNull.Text = resources.GetString("rbtSimpleIsNull.Text");
			this.rbtSimpleIsNull.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtSimpleIsNull.TextAlign")));
			this.rbtSimpleIsNull.Visible = ((bool)(resources.GetObject("rbtSimpleIsNull.Visible")));
			this.rbtSimpleIsNull.CheckedChanged += new System.EventHandler(this.rbtSimpleIsNull_CheckedChanged);
			// 
			// pnlSimpleSetValues
			// 
			this.pnlSimpleSetValues.AccessibleDescription = resources.GetString("pnlSimpleSetValues.AccessibleDescription");
			this.pnlSimpleSetValues.AccessibleName = resources.GetString("pnlSimpleSetValues.AccessibleName");
			this.pnlSimpleSetValues.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlSimpleSetValues.Anchor")));
			this.pnlSimpleSetValues.AutoScroll = ((bool)(resources.GetObject("pnlSimpleSetValues.AutoScroll")));
			this.pnlSimpleSetValues.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlSimpleSetValues.AutoScrollMargin")));
			this.pnlSimpleSetValues.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlSimpleSetValues.AutoScrollMinSize")));
			this.pnlSimpleSetValues.BackColor = System.Drawing.SystemColors.Control;
			this.pnlSimpleSetValues.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSimpleSetValues.BackgroundImage")));
			this.pnlSimpleSetValues.Controls.Add(this.lblSimpleValue);
			this.pnlSimpleSetValues.Controls.Add(this.txtSimpleValue);
			this.pnlSimpleSetValues.Controls.Add(this.chkSimpleSetEmptyString);
			this.pnlSimpleSetValues.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlSimpleSetValues.Dock")));
			this.pnlSimpleSetValues.Enabled = ((bool)(resources.GetObject("pnlSimpleSetValues.Enabled")));
			this.pnlSimpleSetValues.Font = ((System.Drawing.Font)(resources.GetObject("pnlSimpleSetValues.Font")));
			this.pnlSimpleSetValues.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlSimpleSetValues.ImeMode")));
			this.pnlSimpleSetValues.Location = ((System.Drawing.Point)(resources.GetObject("pnlSimpleSetValues.Location")));
			this.pnlSimpleSetValues.Name = "pnlSimpleSetValues";
			this.pnlSimpleSetValues.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlSimpleSetValues.RightToLeft")));
			this.pnlSimpleSetValues.Size = ((System.Drawing.Size)(resources.GetObject("pnlSimpleSetValues.Size")));
			this.pnlSimpleSetValues.TabIndex = ((int)(resources.GetObject("pnlSimpleSetValues.TabIndex")));
			this.pnlSimpleSetValues.Text = resources.GetString("pnlSimpleSetValues.Text");
			this.pnlSimpleSetValues.Visible = ((bool)(resources.GetObject("pnlSimpleSetValues.Visible")));
			// 
			// lblSimpleValue
			// 
			this.lblSimpleValue.AccessibleDescription = resources.GetString("lblSimpleValue.AccessibleDescription");
			this.lblSimpleValue.AccessibleName = resources.GetString("lblSimpleValue.AccessibleName");
			this.lblSimpleValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSimpleValue.Anchor")));
			this.lblSimpleValue.AutoSize = ((bool)(resources.GetObject("lblSimpleValue.AutoSize")));
			this.lblSimpleValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSimpleValue.Dock")));
			this.lblSimpleValue.Enabled = ((bool)(resources.GetObject("lblSimpleValue.Enabled")));
			this.lblSimpleValue.Font = ((System.Drawing.Font)(resources.GetObject("lblSimpleValue.Font")));
			this.lblSimpleValue.Image = ((System.Drawing.Image)(resources.GetObject("lblSimpleValue.Image")));
			this.lblSimpleValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSimpleValue.ImageAlign")));
			this.lblSimpleValue.ImageIndex = ((int)(resources.GetObject("lblSimpleValue.ImageIndex")));
			this.lblSimpleValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSimpleValue.ImeMode")));
			this.lblSimpleValue.Location = ((System.Drawing.Point)(resources.GetObject("lblSimpleValue.Location")));
			this.lblSimpleValue.Name = "lblSimpleValue";
			this.lblSimpleValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSimpleValue.RightToLeft")));
			this.lblSimpleValue.Size = ((System.Drawing.Size)(resources.GetObject("lblSimpleValue.Size")));
			this.lblSimpleValue.TabIndex = ((int)(resources.GetObject("lblSimpleValue.TabIndex")));
			this.lblSimpleValue.Text = resources.GetString("lblSimpleValue.Text");
			this.lblSimpleValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSimpleValue.TextAlign")));
			this.lblSimpleValue.Visible = ((bool)(resources.GetObject("lblSimpleValue.Visible")));
			// 
			// txtSimpleValue
			// 
			this.txtSimpleValue.AccessibleDescription = resources.GetString("txtSimpleValue.AccessibleDescription");
			this.txtSimpleValue.AccessibleName = resources.GetString("txtSimpleValue.AccessibleName");
			this.txtSimpleValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSimpleValue.Anchor")));
			this.txtSimpleValue.AutoSize = ((bool)(resources.GetObject("txtSimpleValue.AutoSize")));
			this.txtSimpleValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSimpleValue.BackgroundImage")));
			this.txtSimpleValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSimpleValue.Dock")));
			this.txtSimpleValue.Enabled = ((bool)(resources.GetObject("txtSimpleValue.Enabled")));
			this.txtSimpleValue.Font = ((System.Drawing.Font)(resources.GetObject("txtSimpleValue.Font")));
			this.txtSimpleValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSimpleValue.ImeMode")));
			this.txtSimpleValue.Location = ((System.Drawing.Point)(resources.GetObject("txtSimpleValue.Location")));
			this.txtSimpleValue.MaxLength = ((int)(resources.GetObject("txtSimpleValue.MaxLength")));
			this.txtSimpleValue.Multiline = ((bool)(resources.GetObject("txtSimpleValue.Multiline")));
			this.txtSimpleValue.Name = "txtSimpleValue";
			this.txtSimpleValue.PasswordChar = ((char)(resources.GetObject("txtSimpleValue.PasswordChar")));
			this.txtSimpleValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSimpleValue.RightToLeft")));
			this.txtSimpleValue.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSimpleValue.ScrollBars")));
			this.txtSimpleValue.Size = ((System.Drawing.Size)(resources.GetObject("txtSimpleValue.Size")));
			this.txtSimpleValue.TabIndex = ((int)(resources.GetObject("txtSimpleValue.TabIndex")));
			this.txtSimpleValue.Text = resources.GetString("txtSimpleValue.Text");
			this.txtSimpleValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSimpleValue.TextAlign")));
			this.txtSimpleValue.Visible = ((bool)(resources.GetObject("txtSimpleValue.Visible")));
			this.txtSimpleValue.WordWrap = ((bool)(resources.GetObject("txtSimpleValue.WordWrap")));
			this.txtSimpleValue.TextChanged += new System.EventHandler(this.txtSimpleValue_TextChanged);
			// 
			// chkSimpleSetEmptyString
			// 
			this.chkSimpleSetEmptyString.AccessibleDescription = resources.GetString("chkSimpleSetEmptyString.AccessibleDescription");
			this.chkSimpleSetEmptyString.AccessibleName = resources.GetString("chkSimpleSetEmptyString.AccessibleName");
			this.chkSimpleSetEmptyString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSimpleSetEmptyString.Anchor")));
			this.chkSimpleSetEmptyString.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSimpleSetEmptyString.Appearance")));
			this.chkSimpleSetEmptyString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSimpleSetEmptyString.BackgroundImage")));
			this.chkSimpleSetEmptyString.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSimpleSetEmptyString.CheckAlign")));
			this.chkSimpleSetEmptyString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSimpleSetEmptyString.Dock")));
			this.chkSimpleSetEmptyString.Enabled = ((bool)(resources.GetObject("chkSimpleSetEmptyString.Enabled")));
			this.chkSimpleSetEmptyString.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSimpleSetEmptyString.FlatStyle")));
			this.chkSimpleSetEmptyString.Font = ((System.Drawing.Font)(resources.GetObject("chkSimpleSetEmptyString.Font")));
			this.chkSimpleSetEmptyString.Image = ((System.Drawing.Image)(resources.GetObject("chkSimpleSetEmptyString.Image")));
			this.chkSimpleSetEmptyString.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSimpleSetEmptyString.ImageAlign")));
			this.chkSimpleSetEmptyString.ImageIndex = ((int)(resources.GetObject("chkSimpleSetEmptyString.ImageIndex")));
			this.chkSimpleSetEmptyString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSimpleSetEmptyString.ImeMode")));
			this.chkSimpleSetEmptyString.Location = ((System.Drawing.Point)(resources.GetObject("chkSimpleSetEmptyString.Location")));
			this.chkSimpleSetEmptyString.Name = "chkSimpleSetEmptyString";
			this.chkSimpleSetEmptyString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSimpleSetEmptyString.RightToLeft")));
			this.chkSimpleSetEmptyString.Size = ((System.Drawing.Size)(resources.GetObject("chkSimpleSetEmptyString.Size")));
			this.chkSimpleSetEmptyString.TabIndex = ((int)(resources.GetObject("chkSimpleSetEmptyString.TabIndex")));
			this.chkSimpleSetEmptyString.Text = resources.GetString("chkSimpleSetEmptyString.Text");
			this.chkSimpleSetEmptyString.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSimpleSetEmptyString.TextAlign")));
			this.chkSimpleSetEmptyString.Visible = ((bool)(resources.GetObject("chkSimpleSetEmptyString.Visible")));
			this.chkSimpleSetEmptyString.CheckedChanged += new System.EventHandler(this.chkSimpleSetEmptyString_CheckedChanged);
			// 
			// rbtSimpleSetValues
			// 
			this.rbtSimpleSetValues.AccessibleDescription = resources.GetString("rbtSimpleSetValues.AccessibleDescription");
			this.rbtSimpleSetValues.AccessibleName = resources.GetString("rbtSimpleSetValues.AccessibleName");
			this.rbtSimpleSetValues.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbtSimpleSetValues.Anchor")));
			this.rbtSimpleSetValues.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbtSimpleSetValues.Appearance")));
			this.rbtSimpleSetValues.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtSimpleSetValues.BackgroundImage")));
			this.rbtSimpleSetValues.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtSimpleSetValues.CheckAlign")));
			this.rbtSimpleSetValues.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbtSimpleSetValues.Dock")));
			this.rbtSimpleSetValues.Enabled = ((bool)(resources.GetObject("rbtSimpleSetValues.Enabled")));
			this.rbtSimpleSetValues.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbtSimpleSetValues.FlatStyle")));
			this.rbtSimpleSetValues.Font = ((System.Drawing.Font)(resources.GetObject("rbtSimpleSetValues.Font")));
			this.rbtSimpleSetValues.Image = ((System.Drawing.Image)(resources.GetObject("rbtSimpleSetValues.Image")));
			this.rbtSimpleSetValues.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtSimpleSetValues.ImageAlign")));
			this.rbtSimpleSetValues.ImageIndex = ((int)(resources.GetObject("rbtSimpleSetValues.ImageIndex")));
			this.rbtSimpleSetValues.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbtSimpleSetValues.ImeMode")));
			this.rbtSimpleSetValues.Location = ((System.Drawing.Point)(resources.GetObject("rbtSimpleSetValues.Location")));
			this.rbtSimpleSetValues.Name = "rbtSimpleSetValues";
			this.rbtSimpleSetValues.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbtSimpleSetValues.RightToLeft")));
			this.rbtSimpleSetValues.Size = ((System.Drawing.Size)(resources.GetObject("rbtSimpleSetValues.Size")));
			this.rbtSimpleSetValues.TabIndex = ((int)(resources.GetObject("rbtSimpleSetValues.TabIndex")));
			this.rbtSimpleSetValues.Text = resources.GetString("rbtSimpleSetValues.Text");
			this.rbtSimpleSetValues.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtSimpleSetValues.TextAlign")));
			this.rbtSimpleSetValues.Visible = ((bool)(resources.GetObject("rbtSimpleSetValues.Visible")));
			this.rbtSimpleSetValues.CheckedChanged += new System.EventHandler(this.rbtSimpleSetValues_CheckedChanged);
			// 
			// pnlJournalToken
			// 
			this.pnlJournalToken.AccessibleDescription = resources.GetString("pnlJournalToken.AccessibleDescription");
			this.pnlJournalToken.AccessibleName = resources.GetString("pnlJournalToken.AccessibleName");
			this.pnlJournalToken.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlJournalToken.Anchor")));
			this.pnlJournalToken.AutoScroll = ((bool)(resources.GetObject("pnlJournalToken.AutoScroll")));
			this.pnlJournalToken.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlJournalToken.AutoScrollMargin")));
			this.pnlJournalToken.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlJournalToken.AutoScrollMinSize")));
			this.pnlJournalToken.BackColor = System.Drawing.SystemColors.Control;
			this.pnlJournalToken.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlJournalToken.BackgroundImage")));
			this.pnlJournalToken.Controls.Add(this.lblTokenDescription);
			this.pnlJournalToken.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlJournalToken.Dock")));
			this.pnlJournalToken.Enabled = ((bool)(resources.GetObject("pnlJournalToken.Enabled")));
			this.pnlJournalToken.Font = ((System.Drawing.Font)(resources.GetObject("pnlJournalToken.Font")));
			this.pnlJournalToken.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlJournalToken.ImeMode")));
			this.pnlJournalToken.Location = ((System.Drawing.Point)(resources.GetObject("pnlJournalToken.Location")));
			this.pnlJournalToken.Name = "pnlJournalToken";
			this.pnlJournalToken.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlJournalToken.RightToLeft")));
			this.pnlJournalToken.Size = ((System.Drawing.Size)(resources.GetObject("pnlJournalToken.Size")));
			this.pnlJournalToken.TabIndex = ((int)(resources.GetObject("pnlJournalToken.TabIndex")));
			this.pnlJournalToken.Text = resources.GetString("pnlJournalToken.Text");
			this.pnlJournalToken.Visible = ((bool)(resources.GetObject("pnlJournalToken.Visible")));
			// 
			// lblTokenDescription
			// 
			this.lblTokenDescription.AccessibleDescription = resources.GetString("lblTokenDescription.AccessibleDescription");
			this.lblTokenDescription.AccessibleName = resources.GetString("lblTokenDescription.AccessibleName");
			this.lblTokenDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTokenDescription.Anchor")));
			this.lblTokenDescription.AutoSize = ((bool)(resources.GetObject("lblTokenDescription.AutoSize")));
			this.lblTokenDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTokenDescription.Dock")));
			this.lblTokenDescription.Enabled = ((bool)(resources.GetObject("lblTokenDescription.Enabled")));
			this.lblTokenDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblTokenDescription.Font")));
			this.lblTokenDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblTokenDescription.Image")));
			this.lblTokenDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTokenDescription.ImageAlign")));
			this.lblTokenDescription.ImageIndex = ((int)(resources.GetObject("lblTokenDescription.ImageIndex")));
			this.lblTokenDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTokenDescription.ImeMode")));
			this.lblTokenDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblTokenDescription.Location")));
			this.lblTokenDescription.Name = "lblTokenDescription";
			this.lblTokenDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTokenDescription.RightToLeft")));
			this.lblTokenDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblTokenDescription.Size")));
			this.lblTokenDescription.TabIndex = ((int)(resources.GetObject("lblTokenDescription.TabIndex")));
			this.lblTokenDescription.Text = resources.GetString("lblTokenDescription.Text");
			this.lblTokenDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTokenDescription.TextAlign")));
			this.lblTokenDescription.Visible = ((bool)(resources.GetObject("lblTokenDescription.Visible")));
			// 
			// pnlIdentity
			// 
			this.pnlIdentity.AccessibleDescription = resources.GetString("pnlIdentity.AccessibleDescription");
			this.pnlIdentity.AccessibleName = resources.GetString("pnlIdentity.AccessibleName");
			this.pnlIdentity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlIdentity.Anchor")));
			this.pnlIdentity.AutoScroll = ((bool)(resources.GetObject("pnlIdentity.AutoScroll")));
			this.pnlIdentity.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlIdentity.AutoScrollMargin")));
			this.pnlIdentity.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlIdentity.AutoScrollMinSize")));
			this.pnlIdentity.BackColor = System.Drawing.SystemColors.Control;
			this.pnlIdentity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlIdentity.BackgroundImage")));
			this.pnlIdentity.Controls.Add(this.grpIdentity);
			this.pnlIdentity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlIdentity.Dock")));
			this.pnlIdentity.Enabled = ((bool)(resources.GetObject("pnlIdentity.Enabled")));
			this.pnlIdentity.Font = ((System.Drawing.Font)(resources.GetObject("pnlIdentity.Font")));
			this.pnlIdentity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlIdentity.ImeMode")));
			this.pnlIdentity.Location = ((System.Drawing.Point)(resources.GetObject("pnlIdentity.Location")));
			this.pnlIdentity.Name = "pnlIdentity";
			this.pnlIdentity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlIdentity.RightToLeft")));
			this.pnlIdentity.Size = ((System.Drawing.Size)(resources.GetObject("pnlIdentity.Size")));
			this.pnlIdentity.TabIndex = ((int)(resources.GetObject("pnlIdentity.TabIndex")));
			this.pnlIdentity.Text = resources.GetString("pnlIdentity.Text");
			this.pnlIdentity.Visible = ((bool)(resources.GetObject("pnlIdentity.Visible")));
			// 
			// grpIdentity
			// 
			this.grpIdentity.AccessibleDescription = resources.GetString("grpIdentity.AccessibleDescription");
			this.grpIdentity.AccessibleName = resources.GetString("grpIdentity.AccessibleName");
			this.grpIdentity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpIdentity.Anchor")));
			this.grpIdentity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpIdentity.BackgroundImage")));
			this.grpIdentity.Controls.Add(this.pnlIdentitySetValues);
			this.grpIdentity.Controls.Add(this.rbtIdentityIsNull);
			this.grpIdentity.Controls.Add(this.rbtIdentitySetValues);
			this.grpIdentity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpIdentity.Dock")));
			this.grpIdentity.Enabled = ((bool)(resources.GetObject("grpIdentity.Enabled")));
			this.grpIdentity.Font = ((System.Drawing.Font)(resources.GetObject("grpIdentity.Font")));
			this.grpIdentity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpIdentity.ImeMode")));
			this.grpIdentity.Location = ((System.Drawing.Point)(resources.GetObject("grpIdentity.Location")));
			this.grpIdentity.Name = "grpIdentity";
			this.grpIdentity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpIdentity.RightToLeft")));
			this.grpIdentity.Size = ((System.Drawing.Size)(resources.GetObject("grpIdentity.Size")));
			this.grpIdentity.TabIndex = ((int)(resources.GetObject("grpIdentity.TabIndex")));
			this.grpIdentity.TabStop = false;
			this.grpIdentity.Text = resources.GetString("grpIdentity.Text");
			this.grpIdentity.Visible = ((bool)(resources.GetObject("grpIdentity.Visible")));
			// 
			// pnlIdentitySetValues
			// 
			this.pnlIdentitySetValues.AccessibleDescription = resources.GetString("pnlIdentitySetValues.AccessibleDescription");
			this.pnlIdentitySetValues.AccessibleName = resources.GetString("pnlIdentitySetValues.AccessibleName");
			this.pnlIdentitySetValues.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlIdentitySetValues.Anchor")));
			this.pnlIdentitySetValues.AutoScroll = ((bool)(resources.GetObject("pnlIdentitySetValues.AutoScroll")));
			this.pnlIdentitySetValues.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlIdentitySetValues.AutoScrollMargin")));
			this.pnlIdentitySetValues.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlIdentitySetValues.AutoScrollMinSize")));
			this.pnlIdentitySetValues.BackColor = System.Drawing.SystemColors.Control;
			this.pnlIdentitySetValues.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlIdentitySetValues.BackgroundImage")));
			this.pnlIdentitySetValues.Controls.Add(this.cboIdentityProviders);
			this.pnlIdentitySetValues.Controls.Add(this.lblIdentityProviders);
			this.pnlIdentitySetValues.Controls.Add(this.lblIdentityValue);
			this.pnlIdentitySetValues.Controls.Add(this.cboIdentityValues);
			this.pnlIdentitySetValues.Controls.Add(this.chkIdentitySetEmptyString);
			this.pnlIdentitySetValues.Controls.Add(this.txtIdentityValue);
			this.pnlIdentitySetValues.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlIdentitySetValues.Dock")));
			this.pnlIdentitySetValues.Enabled = ((bool)(resources.GetObject("pnlIdentitySetValues.Enabled")));
			this.pnlIdentitySetValues.Font = ((System.Drawing.Font)(resources.GetObject("pnlIdentitySetValues.Font")));
			this.pnlIdentitySetValues.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlIdentitySetValues.ImeMode")));
			this.pnlIdentitySetValues.Location = ((System.Drawing.Point)(resources.GetObject("pnlIdentitySetValues.Location")));
			this.pnlIdentitySetValues.Name = "pnlIdentitySetValues";
			this.pnlIdentitySetValues.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlIdentitySetValues.RightToLeft")));
			this.pnlIdentitySetValues.Size = ((System.Drawing.Size)(resources.GetObject("pnlIdentitySetValues.Size")));
			this.pnlIdentitySetValues.TabIndex = ((int)(resources.GetObject("pnlIdentitySetValues.TabIndex")));
			this.pnlIdentitySetValues.Text = resources.GetString("pnlIdentitySetValues.Text");
			this.pnlIdentitySetValues.Visible = ((bool)(resources.GetObject("pnlIdentitySetValues.Visible")));
			// 
			// cboIdentityProviders
			// 
			this.cboIdentityProviders.AccessibleDescription = resources.GetString("cboIdentityProviders.AccessibleDescription");
			this.cboIdentityProviders.AccessibleName = resources.GetString("cboIdentityProviders.AccessibleName");
			this.cboIdentityProviders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboIdentityProviders.Anchor")));
			this.cboIdentityProviders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboIdentityProviders.BackgroundImage")));
			this.cboIdentityProviders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboIdentityProviders.Dock")));
			this.cboIdentityProviders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIdentityProviders.Enabled = ((bool)(resources.GetObject("cboIdentityProviders.Enabled")));
			this.cboIdentityProviders.Font = ((System.Drawing.Font)(resources.GetObject("cboIdentityProviders.Font")));
			this.cboIdentityProviders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboIdentityProviders.ImeMode")));
			this.cboIdentityProviders.IntegralHeight = ((bool)(resources.GetObject("cboIdentityProviders.IntegralHeight")));
			this.cboIdentityProviders.ItemHeight = ((int)(resources.GetObject("cboIdentityProviders.ItemHeight")));
			this.cboIdentityProviders.Location = ((System.Drawing.Point)(resources.GetObject("cboIdentityProviders.Location")));
			this.cboIdentityProviders.MaxDropDownItems = ((int)(resources.GetObject("cboIdentityProviders.MaxDropDownItems")));
			this.cboIdentityProviders.MaxLength = ((int)(resources.GetObject("cboIdentityProviders.MaxLength")));
			this.cboIdentityProviders.Name = "cboIdentityProviders";
			this.cboIdentityProviders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboIdentityProviders.RightToLeft")));
			this.cboIdentityProviders.Size = ((System.Drawing.Size)(resources.GetObject("cboIdentityProviders.Size")));
			this.cboIdentityProviders.TabIndex = ((int)(resources.GetObject("cboIdentityProviders.TabIndex")));
			this.cboIdentityProviders.Text = resources.GetString("cboIdentityProviders.Text");
			this.cboIdentityProviders.Visible = ((bool)(resources.GetObject("cboIdentityProviders.Visible")));
			this.cboIdentityProviders.SelectedIndexChanged += new System.EventHandler(this.cboIdentityProviders_SelectedIndexChanged);
			// 
			// lblIdentityProviders
			// 
			this.lblIdentityProviders.AccessibleDescription = resources.GetString("lblIdentityProviders.AccessibleDescription");
			this.lblIdentityProviders.AccessibleName = resources.GetString("lblIdentityProviders.AccessibleName");
			this.lblIdentityProviders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblIdentityProviders.Anchor")));
			this.lblIdentityProviders.AutoSize = ((bool)(resources.GetObject("lblIdentityProviders.AutoSize")));
			this.lblIdentityProviders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblIdentityProviders.Dock")));
			this.lblIdentityProviders.Enabled = ((bool)(resources.GetObject("lblIdentityProviders.Enabled")));
			this.lblIdentityProviders.Font = ((System.Drawing.Font)(resources.GetObject("lblIdentityProviders.Font")));
			this.lblIdentityProviders.Image = ((System.Drawing.Image)(resources.GetObject("lblIdentityProviders.Image")));
			this.lblIdentityProviders.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIdentityProviders.ImageAlign")));
			this.lblIdentityProviders.ImageIndex = ((int)(resources.GetObject("lblIdentityProviders.ImageIndex")));
			this.lblIdentityProviders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblIdentityProviders.ImeMode")));
			this.lblIdentityProviders.Location = ((System.Drawing.Point)(resources.GetObject("lblIdentityProviders.Location")));
			this.lblIdentityProviders.Name = "lblIdentityProviders";
			this.lblIdentityProviders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblIdentityProviders.RightToLeft")));
			this.lblIdentityProviders.Size = ((System.Drawing.Size)(resources.GetObject("lblIdentityProviders.Size")));
			this.lblIdentityProviders.TabIndex = ((int)(resources.GetObject("lblIdentityProviders.TabIndex")));
			this.lblIdentityProviders.Text = resources.GetString("lblIdentityProviders.Text");
			this.lblIdentityProviders.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIdentityProviders.TextAlign")));
			this.lblIdentityProviders.Visible = ((bool)(resources.GetObject("lblIdentityProviders.Visible")));
			// 
			// lblIdentityValue
			// 
			this.lblIdentityValue.AccessibleDescription = resources.GetString("lblIdentityValue.AccessibleDescription");
			this.lblIdentityValue.AccessibleName = resources.GetString("lblIdentityValue.AccessibleName");
			this.lblIdentityValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblIdentityValue.Anchor")));
			this.lblIdentityValue.AutoSize = ((bool)(resources.GetObject("lblIdentityValue.AutoSize")));
			this.lblIdentityValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblIdentityValue.Dock")));
			this.lblIdentityValue.Enabled = ((bool)(resources.GetObject("lblIdentityValue.Enabled")));
			this.lblIdentityValue.Font = ((System.Drawing.Font)(resources.GetObject("lblIdentityValue.Font")));
			this.lblIdentityValue.Image = ((System.Drawing.Image)(resources.GetObject("lblIdentityValue.Image")));
			this.lblIdentityValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIdentityValue.ImageAlign")));
			this.lblIdentityValue.ImageIndex = ((int)(resources.GetObject("lblIdentityValue.ImageIndex")));
			this.lblIdentityValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblIdentityValue.ImeMode")));
			this.lblIdentityValue.Location = ((System.Drawing.Point)(resources.GetObject("lblIdentityValue.Location")));
			this.lblIdentityValue.Name = "lblIdentityValue";
			this.lblIdentityValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblIdentityValue.RightToLeft")));
			this.lblIdentityValue.Size = ((System.Drawing.Size)(resources.GetObject("lblIdentityValue.Size")));
			this.lblIdentityValue.TabIndex = ((int)(resources.GetObject("lblIdentityValue.TabIndex")));
			this.lblIdentityValue.Text = resources.GetString("lblIdentityValue.Text");
			this.lblIdentityValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblIdentityValue.TextAlign")));
			this.lblIdentityValue.Visible = ((bool)(resources.GetObject("lblIdentityValue.Visible")));
			// 
			// cboIdentityValues
			// 
			this.cboIdentityValues.AccessibleDescription = resources.GetString("cboIdentityValues.AccessibleDescription");
			this.cboIdentityValues.AccessibleName = resources.GetString("cboIdentityValues.AccessibleName");
			this.cboIdentityValues.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboIdentityValues.Anchor")));
			this.cboIdentityValues.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboIdentityValues.BackgroundImage")));
			this.cboIdentityValues.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboIdentityValues.Dock")));
			this.cboIdentityValues.Enabled = ((bool)(resources.GetObject("cboIdentityValues.Enabled")));
			this.cboIdentityValues.Font = ((System.Drawing.Font)(resources.GetObject("cboIdentityValues.Font")));
			this.cboIdentityValues.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboIdentityValues.ImeMode")));
			this.cboIdentityValues.IntegralHeight = ((bool)(resources.GetObject("cboIdentityValues.IntegralHeight")));
			this.cboIdentityValues.ItemHeight = ((int)(resources.GetObject("cboIdentityValues.ItemHeight")));
			this.cboIdentityValues.Location = ((System.Drawing.Point)(resources.GetObject("cboIdentityValues.Location")));
			this.cboIdentityValues.MaxDropDownItems = ((int)(resources.GetObject("cboIdentityValues.MaxDropDownItems")));
			this.cboIdentityValues.MaxLength = ((int)(resources.GetObject("cboIdentityValues.MaxLength")));
			this.cboIdentityValues.Name = "cboIdentityValues";
			this.cboIdentityValues.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboIdentityValues.RightToLeft")));
			this.cboIdentityValues.Size = ((System.Drawing.Size)(resources.GetObject("cboIdentityValues.Size")));
			this.cboIdentityValues.TabIndex = ((int)(resources.GetObject("cboIdentityValues.TabIndex")));
			this.cboIdentityValues.Text = resources.GetString("cboIdentityValues.Text");
			this.cboIdentityValues.Visible = ((bool)(resources.GetObject("cboIdentityValues.Visible")));
			this.cboIdentityValues.TextChanged += new System.EventHandler(this.cboIdentityValues_TextChanged);
			// 
			// chkIdentitySetEmptyString
			// 
			this.chkIdentitySetEmptyString.AccessibleDescription = resources.GetString("chkIdentitySetEmptyString.AccessibleDescription");
			this.chkIdentitySetEmptyString.AccessibleName = resources.GetString("chkIdentitySetEmptyString.AccessibleName");
			this.chkIdentitySetEmptyString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkIdentitySetEmptyString.Anchor")));
			this.chkIdentitySetEmptyString.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkIdentitySetEmptyString.Appearance")));
			this.chkIdentitySetEmptyString.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkIdentitySetEmptyString.BackgroundImage")));
			this.chkIdentitySetEmptyString.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIdentitySetEmptyString.CheckAlign")));
			this.chkIdentitySetEmptyString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkIdentitySetEmptyString.Dock")));
			this.chkIdentitySetEmptyString.Enabled = ((bool)(resources.GetObject("chkIdentitySetEmptyString.Enabled")));
			this.chkIdentitySetEmptyString.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkIdentitySetEmptyString.FlatStyle")));
			this.chkIdentitySetEmptyString.Font = ((System.Drawing.Font)(resources.GetObject("chkIdentitySetEmptyString.Font")));
			this.chkIdentitySetEmptyString.Image = ((System.Drawing.Image)(resources.GetObject("chkIdentitySetEmptyString.Image")));
			this.chkIdentitySetEmptyString.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIdentitySetEmptyString.ImageAlign")));
			this.chkIdentitySetEmptyString.ImageIndex = ((int)(resources.GetObject("chkIdentitySetEmptyString.ImageIndex")));
			this.chkIdentitySetEmptyString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkIdentitySetEmptyString.ImeMode")));
			this.chkIdentitySetEmptyString.Location = ((System.Drawing.Point)(resources.GetObject("chkIdentitySetEmptyString.Location")));
			this.chkIdentitySetEmptyString.Name = "chkIdentitySetEmptyString";
			this.chkIdentitySetEmptyString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkIdentitySetEmptyString.RightToLeft")));
			this.chkIdentitySetEmptyString.Size = ((System.Drawing.Size)(resources.GetObject("chkIdentitySetEmptyString.Size")));
			this.chkIdentitySetEmptyString.TabIndex = ((int)(resources.GetObject("chkIdentitySetEmptyString.TabIndex")));
			this.chkIdentitySetEmptyString.Text = resources.GetString("chkIdentitySetEmptyString.Text");
			this.chkIdentitySetEmptyString.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIdentitySetEmptyString.TextAlign")));
			this.chkIdentitySetEmptyString.Visible = ((bool)(resources.GetObject("chkIdentitySetEmptyString.Visible")));
			this.chkIdentitySetEmptyString.CheckedChanged += new System.EventHandler(this.chkIdentitySetEmptyString_CheckedChanged);
			// 
			// txtIdentityValue
			// 
			this.txtIdentityValue.AccessibleDescription = resources.GetString("txtIdentityValue.AccessibleDescription");
			this.txtIdentityValue.AccessibleName = resources.GetString("txtIdentityValue.AccessibleName");
			this.txtIdentityValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtIdentityValue.Anchor")));
			this.txtIdentityValue.AutoSize = ((bool)(resources.GetObject("txtIdentityValue.AutoSize")));
			this.txtIdentityValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtIdentityValue.BackgroundImage")));
			this.txtIdentityValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtIdentityValue.Dock")));
			this.txtIdentityValue.Enabled = ((bool)(resources.GetObject("txtIdentityValue.Enabled")));
			this.txtIdentityValue.Font = ((System.Drawing.Font)(resources.GetObject("txtIdentityValue.Font")));
			this.txtIdentityValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtIdentityValue.ImeMode")));
			this.txtIdentityValue.Location = ((System.Drawing.Point)(resources.GetObject("txtIdentityValue.Location")));
			this.txtIdentityValue.MaxLength = ((int)(resources.GetObject("txtIdentityValue.MaxLength")));
			this.txtIdentityValue.Multiline = ((bool)(resources.GetObject("txtIdentityValue.Multiline")));
			this.txtIdentityValue.Name = "txtIdentityValue";
			this.txtIdentityValue.PasswordChar = ((char)(resources.GetObject("txtIdentityValue.PasswordChar")));
			this.txtIdentityValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtIdentityValue.RightToLeft")));
			this.txtIdentityValue.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtIdentityValue.ScrollBars")));
			this.txtIdentityValue.Size = ((System.Drawing.Size)(resources.GetObject("txtIdentityValue.Size")));
			this.txtIdentityValue.TabIndex = ((int)(resources.GetObject("txtIdentityValue.TabIndex")));
			this.txtIdentityValue.Text = resources.GetString("txtIdentityValue.Text");
			this.txtIdentityValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtIdentityValue.TextAlign")));
			this.txtIdentityValue.Visible = ((bool)(resources.GetObject("txtIdentityValue.Visible")));
			this.txtIdentityValue.WordWrap = ((bool)(resources.GetObject("txtIdentityValue.WordWrap")));
			this.txtIdentityValue.TextChanged += new System.EventHandler(this.txtIdentityValue_TextChanged);
			// 
			// rbtIdentityIsNull
			// 
			this.rbtIdentityIsNull.AccessibleDescription = resources.GetString("rbtIdentityIsNull.AccessibleDescription");
			this.rbtIdentityIsNull.AccessibleName = resources.GetString("rbtIdentityIsNull.AccessibleName");
			this.rbtIdentityIsNull.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbtIdentityIsNull.Anchor")));
			this.rbtIdentityIsNull.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbtIdentityIsNull.Appearance")));
			this.rbtIdentityIsNull.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtIdentityIsNull.BackgroundImage")));
			this.rbtIdentityIsNull.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtIdentityIsNull.CheckAlign")));
			this.rbtIdentityIsNull.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbtIdentityIsNull.Dock")));
			this.rbtIdentityIsNull.Enabled = ((bool)(resources.GetObject("rbtIdentityIsNull.Enabled")));
			this.rbtIdentityIsNull.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbtIdentityIsNull.FlatStyle")));
			this.rbtIdentityIsNull.Font = ((System.Drawing.Font)(resources.GetObject("rbtIdentityIsNull.Font")));
			this.rbtIdentityIsNull.Image = ((System.Drawing.Image)(resources.GetObject("rbtIdentityIsNull.Image")));
			this.rbtIdentityIsNull.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtIdentityIsNull.ImageAlign")));
			this.rbtIdentityIsNull.ImageIndex = ((int)(resources.GetObject("rbtIdentityIsNull.ImageIndex")));
			this.rbtIdentityIsNull.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbtIdentityIsNull.ImeMode")));
			this.rbtIdentityIsNull.Location = ((System.Drawing.Point)(resources.GetObject("rbtIdentityIsNull.Location")));
			this.rbtIdentityIsNull.Name = "rbtIdentityIsNull";
			this.rbtIdentityIsNull.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbtIdentityIsNull.RightToLeft")));
			this.rbtIdentityIsNull.Size = ((System.Drawing.Size)(resources.GetObject("rbtIdentityIsNull.Size")));
			this.rbtIdentityIsNull.TabIndex = ((int)(resources.GetObject("rbtIdentityIsNull.TabIndex")));
			this.rbtIdentityIsNull.Text = resources.GetString("rbtIdentityIsNull.Text");
			this.rbtIdentityIsNull.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtIdentityIsNull.TextAlign")));
			this.rbtIdentityIsNull.Visible = ((bool)(resources.GetObject("rbtIdentityIsNull.Visible")));
			this.rbtIdentityIsNull.CheckedChanged += new System.EventHandler(this.rbtIdentityIsNull_CheckedChanged);
			// 
			// rbtIdentitySetValues
			// 
			this.rbtIdentitySetValues.AccessibleDescription = resources.GetString("rbtIdentitySetValues.AccessibleDescription");
			this.rbtIdentitySetValues.AccessibleName = resources.GetString("rbtIdentitySetValues.AccessibleName");
			this.rbtIdentitySetValues.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbtIdentitySetValues.Anchor")));
			this.rbtIdentitySetValues.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbtIdentitySetValues.Appearance")));
			this.rbtIdentitySetValues.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtIdentitySetValues.BackgroundImage")));
			this.rbtIdentitySetValues.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtIdentitySetValues.CheckAlign")));
			this.rbtIdentitySetValues.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbtIdentitySetValues.Dock")));
			this.rbtIdentitySetValues.Enabled = ((bool)(resources.GetObject("rbtIdentitySetValues.Enabled")));
			this.rbtIdentitySetValues.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbtIdentitySetValues.FlatStyle")));
			this.rbtIdentitySetValues.Font = ((System.Drawing.Font)(resources.GetObject("rbtIdentitySetValues.Font")));
			this.rbtIdentitySetValues.Image = ((System.Drawing.Image)(resources.GetObject("rbtIdentitySetValues.Image")));
			this.rbtIdentitySetValues.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtIdentitySetValues.ImageAlign")));
			this.rbtIdentitySetValues.ImageIndex = ((int)(resources.GetObject("rbtIdentitySetValues.ImageIndex")));
			this.rbtIdentitySetValues.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbtIdentitySetValues.ImeMode")));
			this.rbtIdentitySetValues.Location = ((System.Drawing.Point)(resources.GetObject("rbtIdentitySetValues.Location")));
			this.rbtIdentitySetValues.Name = "rbtIdentitySetValues";
			this.rbtIdentitySetValues.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbtIdentitySetValues.RightToLeft")));
			this.rbtIdentitySetValues.Size = ((System.Drawing.Size)(resources.GetObject("rbtIdentitySetValues.Size")));
			this.rbtIdentitySetValues.TabIndex = ((int)(resources.GetObject("rbtIdentitySetValues.TabIndex")));
			this.rbtIdentitySetValues.Text = resources.GetString("rbtIdentitySetValues.Text");
			this.rbtIdentitySetValues.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbtIdentitySetValues.TextAlign")));
			this.rbtIdentitySetValues.Visible = ((bool)(resources.GetObject("rbtIdentitySetValues.Visible")));
			this.rbtIdentitySetValues.CheckedChanged += new System.EventHandler(this.rbtIdentitySetValues_CheckedChanged);
			// 
			// ParametersPage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lsvParameters);
			this.Controls.Add(this.lblMainDescription);
			this.Controls.Add(this.pnlJournalToken);
			this.Controls.Add(this.pnlSimpleValue);
			this.Controls.Add(this.pnlIdentity);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ParametersPage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.pnlSimpleValue.ResumeLayout(false);
			this.grpSimpleValue.ResumeLayout(false);
			this.pnlSimpleSetValues.ResumeLayout(false);
			this.pnlJournalToken.ResumeLayout(false);
			this.pnlIdentity.ResumeLayout(false);
			this.grpIdentity.ResumeLayout(false);
			this.pnlIdentitySetValues.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Eventhandling

		/// <summary>
		/// Shows the editor that fits the newly selected parameter; when nothing is selected all
		/// three editor panels are hidden. Unknown types fall through to the simple editor.
		/// </summary>
		private void lsvParameters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.lsvParameters.SelectedItems.Count > 0)
			{
				InvocationValueTypes invocationValueType;
				InvocationInfo selectedInvocationInfo;

				ListViewItem lvItem = lsvParameters.SelectedItems[0];
				selectedInvocationInfo = (InvocationInfo)lvItem.Tag;

				invocationValueType = GetInvocationValueType(selectedInvocationInfo);

				try
				{
					// Layout is suspended so that the panel visibility changes made by the Show*
					// methods are laid out once; the finally block resumes it even if a Show*
					// method throws.
					this.SuspendLayout();

					if (invocationValueType == InvocationValueTypes.IJournalToken)
					{
						ShowTokenEditing();
					}
					else if (invocationValueType == InvocationValueTypes.Identity)
					{
						ShowIdentityEditing(selectedInvocationInfo);
					}
					else
					{
						ShowSimpleEditing(selectedInvocationInfo);
					}
				}
				finally
				{
					this.ResumeLayout();
				}
			}
            else
            {
				pnlJournalToken.Visible = false;
				pnlIdentity.Visible = false;
				pnlSimpleValue.Visible = false;
            }
		}

		/// <summary>
		/// Runs before the selection moves and validates the item being left, so that its Tag is
		/// updated from the editor before another parameter replaces the editor contents.
		/// </summary>
		private void lsvParameters_SelectedIndexChanging(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.lsvParameters.SelectedItems.Count > 0)
			{
				InvocationInfo selectedInvocationInfo;
				ListViewItem lvItem = lsvParameters.SelectedItems[0];

				selectedInvocationInfo = (InvocationInfo)lvItem.Tag;

				// When ValidateEntries returns false (the user answered No), e.Cancel is set to
				// true. The icon is refreshed either way, because ValidateEntries may have changed
				// ConstValueActive.
				e.Cancel = !ValidateEntries(selectedInvocationInfo);
				lvItem.ImageIndex = GetListViewItemImageIndex(selectedInvocationInfo);
				page.ActivateApply();
			}
		}

		#region IPropertyPageContext Members

		/// <summary>
		/// Each assignment subscribes onApply, onValidate and onInitForm to the page's events.
		/// </summary>
		public PropertyPage PropertyPage
		{
			get 
			{
				return page; 
			}
			set 
			{
				page = value;
				page.OnApplyEvent += new EventHandler(onApply);
				page.OnValidateEvent += new EventHandler(onValidate);
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}

		#endregion

		#region IHelpProvider Members

		string IHelpProvider.GetHelpFile
		{
			get
			{
				return (page.BaseNode as IHelpNode).HelpFile;
			}
		}

		string IHelpProvider.GetHelpLink
		{
			get
			{
				return (page.BaseNode as IHelpNode).HelpLink;
			}
		}

		#endregion

		//	----------------------------------------------------------------------
		//	SIMPLE
		//	----------------------------------------------------------------------
		private void chkSimpleSetEmptyString_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();

			// Checking the box clears and locks the text box, so an empty text together with the
			// box checked is how an intended empty string is entered.
			if (chkSimpleSetEmptyString.Checked == false)
			{
				this.txtSimpleValue.Enabled = true;
			}
			else
			{
				this.txtSimpleValue.Enabled = false;
				this.txtSimpleValue.Text = string.Empty;
			}
		}
		
		private void txtSimpleValue_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void rbtSimpleSetValues_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
			// Both radio handlers read rbtSimpleIsNull, so the panel state is right whichever
			// button raises the event first.
			pnlSimpleSetValues.Enabled = !this.rbtSimpleIsNull.Checked;
		}

		private void rbtSimpleIsNull_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
			pnlSimpleSetValues.Enabled = !this.rbtSimpleIsNull.Checked;
		}

		/// <summary>
		/// Loads the simple editor from the parameter's stored ConstValue. Setting the radio
		/// buttons and the checkbox raises their CheckedChanged handlers, which call
		/// page.ActivateApply and enable or lock the matching controls.
		/// </summary>
		private void ShowSimpleEditing(InvocationInfo selectedInvocationInfo)
		{
			InvocationValueTypes invocationValueType = GetInvocationValueType(selectedInvocationInfo);

			// Panels
			pnlJournalToken.Visible = false;
			pnlIdentity.Visible = false;
			pnlSimpleValue.Visible = true;

			// Controls
			this.txtSimpleValue.Text = string.Empty;
			this.chkSimpleSetEmptyString.Visible = false;
			this.chkSimpleSetEmptyString.Checked = false;

			// Only the types listed in IsNullable offer the null choice; for the others the null
			// radio is disabled and the set-value radio is forced on.
			if (IsNullable(invocationValueType))
			{
				this.rbtSimpleIsNull.Enabled = true;
				if (selectedInvocationInfo.ConstValue == null)
					this.rbtSimpleIsNull.Checked = true;
				else
					this.rbtSimpleSetValues.Checked = true;

				this.txtSimpleValue.Text = selectedInvocationInfo.ConstValue;

				if (invocationValueType == InvocationValueTypes.String || invocationValueType == InvocationValueTypes.AisString)
				{
					this.chkSimpleSetEmptyString.Visible = true;
					// An empty ConstValue counts as an intended empty string only when
					// ConstValueActive is true; an empty, unconfigured value leaves the box clear.
					if (selectedInvocationInfo.ConstValue == string.Empty && selectedInvocationInfo.ConstValueActive)
						this.chkSimpleSetEmptyString.Checked = true;
					else
						this.chkSimpleSetEmptyString.Checked = false;
				}
			}
			else
			{
				this.rbtSimpleIsNull.Enabled = false;
				this.txtSimpleValue.Text = selectedInvocationInfo.ConstValue;
				this.rbtSimpleSetValues.Checked = true;
			}		
		}

		/// <summary>
		/// Reads the editor and returns true with value null for the null choice. Otherwise it
		/// returns the text in value whether or not it passes, so that ValidateEntries can store it
		/// when the user accepts an invalid entry. Parsing is done only to test the text; the
		/// parsed objects are discarded.
		/// </summary>
		private bool ValidateSimpleEntries(InvocationInfo selectedInvocationInfo, out string value, out string errorMessage)
		{
			InvocationValueTypes invocationValueType = GetInvocationValueType(selectedInvocationInfo);
			
			string stringValue;
			value = null;
			errorMessage = null;

			if (this.rbtSimpleIsNull.Checked)
			{
				stringValue = null;
				return true;
			}
			else
				stringValue = this.txtSimpleValue.Text;

			// For string types an empty text is valid only with the empty-string box checked; for
			// every other type an empty text is rejected before any parsing.
			if (invocationValueType == InvocationValueTypes.String || invocationValueType == InvocationValueTypes.AisString)
			{
				if (stringValue == string.Empty && !this.chkSimpleSetEmptyString.Checked)
				{
					errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Simple_ConstantValueMissing.GetString();
					value = stringValue;
					return false;
				}
			}
			else
			{
				if (stringValue == string.Empty)
				{
					errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Simple_ConstantValueMissing.GetString();
					value = stringValue;
					return false;
				}
			}

			// Each case throws on bad text, e.g. Int16 with "40000" overflows and Guid with "abc"
			// is malformed; any exception becomes the conversion error. Types with no case here
			// (String, Identity, Unknown) accept any text.
			try
			{
				switch (invocationValueType)
				{
					case InvocationValueTypes.AisString:
						new LANSANIA.Adapter.Data.Types.AisString(stringValue);
						break;
					case InvocationValueTypes.AisBoolean:
						new LANSANIA.Adapter.Data.Types.AisBoolean(System.Convert.ToBoolean(stringValue));
						break;
					case InvocationValueTypes.Boolean:
						Convert.ToBoolean(stringValue);
						break;
					case InvocationValueTypes.AisInt:
						new LANSANIA.Adapter.Data.Types.AisInt(System.Convert.ToInt32(stringValue));
						break;
					case InvocationValueTypes.Int32:
						Convert.ToInt32(stringValue);
						break;
					case InvocationValueTypes.AisLong:
						new LANSANIA.Adapter.Data.Types.AisLong(System.Convert.ToInt64(stringValue)); 
						break;
					case InvocationValueTypes.Int64:
						Convert.ToInt64(stringValue);
						break;
					case InvocationValueTypes.AisDateTime:
						new LANSANIA.Adapter.Data.Types.AisDateTime(System.Convert.ToDateTime(stringValue));
						break;
					case InvocationValueTypes.DateTime:
						Convert.ToDateTime(stringValue);
						break;
					case InvocationValueTypes.AisByte:
						new LANSANIA.Adapter.Data.Types.AisByte(System.Convert.ToByte(stringValue));
						break;
					case InvocationValueTypes.Byte:
						Convert.ToByte(stringValue);
						break;
					case InvocationValueTypes.AisDecimal:
						new LANSANIA.Adapter.Data.Types.AisDecimal(Convert.ToDecimal(stringValue));
						break;
					case InvocationValueTypes.Decimal:
						Convert.ToDecimal(stringValue);
						break;
					case InvocationValueTypes.AisDouble:
						new LANSANIA.Adapter.Data.Types.AisDouble(System.Convert.ToDouble(stringValue));
						break;
					case InvocationValueTypes.Double:
						Convert.ToDouble(stringValue);
						break;
					case InvocationValueTypes.AisGuid:
						new LANSANIA.Adapter.Data.Types.AisGuid(stringValue);
						break;
					case InvocationValueTypes.Guid:
						new System.Guid(stringValue);
						break;
					case InvocationValueTypes.AisShort:
						new LANSANIA.Adapter.Data.Types.AisShort(System.Convert.ToInt16(stringValue));
						break;
					case InvocationValueTypes.Int16:
						Convert.ToInt16(stringValue);
						break;					
					case InvocationValueTypes.AisSingle:
						new LANSANIA.Adapter.Data.Types.AisSingle(Convert.ToSingle(stringValue));
						break;
					case InvocationValueTypes.Single:
						Convert.ToSingle(stringValue);
						break;
					case InvocationValueTypes.AisBinary:
						new LANSANIA.Adapter.Data.Types.AisBinary(System.Convert.FromBase64String(stringValue));
						break;
					case InvocationValueTypes.ByteArray:
						Convert.FromBase64String(stringValue);
						break;
				}
			}
			catch
			{
				// The message names the text, the parameter's display name and the enum member
				// name as the target type.
				errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Simple_ConstantValueConvertFailed.GetString(stringValue, selectedInvocationInfo.DisplayName, invocationValueType.ToString());
				value = stringValue;
				return false;
			}

			value = stringValue;
			return true;
		}

		//	----------------------------------------------------------------------
		//	JOURNALTOKEN
		//	----------------------------------------------------------------------
		private void ShowTokenEditing()
		{
			// Panels
			pnlJournalToken.Visible = true;
			// The journal token editor only shows a description; there is no value to enter.
			pnlIdentity.Visible = false;
			pnlSimpleValue.Visible = false;
		}

		/// <summary>
		/// Journal token parameters have nothing to check, so ValidateEntries treats them as always
		/// valid and stores an empty ConstValue.
		/// </summary>
		private bool ValidateTokenEntries()
		{
			return true;
		}
		//	----------------------------------------------------------------------
		//	IDENTITY
		//	----------------------------------------------------------------------
		private void rbtIdentityIsNull_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
			// Disabling the set-value panel keeps the old provider and value on screen, but
			// ValidateIdentityEntries ignores them while the null radio is checked.
			pnlIdentitySetValues.Enabled = false;
		}

		private void rbtIdentitySetValues_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
			pnlIdentitySetValues.Enabled = true;
			
			// When the set-value choice is switched on with no provider chosen, the default
			// provider is selected, and that fills the values combo through
			// cboIdentityProviders_SelectedIndexChanged.
			if (this.cboIdentityProviders.SelectedItem == null)
				SelectDefaultIdentityProvider();
		}

		private void chkIdentitySetEmptyString_CheckedChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();

			// Checking the box clears both value inputs and the combo selection, so
			// ValidateIdentityEntries sees only the empty-string choice.
			if (this.chkIdentitySetEmptyString.Checked)
			{
				this.txtIdentityValue.Enabled = false;
				this.txtIdentityValue.Text = string.Empty;
				this.cboIdentityValues.Enabled = false;
				this.cboIdentityValues.Text = string.Empty;
				this.cboIdentityValues.SelectedIndex = -1;
			}
			else
			{
				this.txtIdentityValue.Enabled = true;
				this.cboIdentityValues.Enabled = true;
			}
		}

		private void txtIdentityValue_TextChanged(object sender, System.EventArgs e)
		{
			page.ActivateApply();
		}

		private void cboIdentityProviders_SelectedIndexChanged(object sender, System.EventArgs e)
		{		
			IIdentityProviderModel selectedIdentityProvider;
			// Starts as an empty array so that a provider that cannot list its values still ends
			// up with an enabled, empty combo where a value can be typed.
			object[] identities = new object[]{};

			page.ActivateApply();

			// Every provider change resets the value controls to the default state (combo shown
			// but disabled, text box hidden, empty-string box hidden) before the new provider's
			// values are loaded.
			ResetIdentitySetValueControls();
		
			if (this.cboIdentityProviders.SelectedIndex >= 0)
			{
				selectedIdentityProvider = (IIdentityProviderModel)this.cboIdentityProviders.SelectedItem;
			
				try
				{
					identities = selectedIdentityProvider.GetIdentityValues();
				}
				catch(OperationNotSupportedException)
				{
				}

				// Up to MAX_NUMBER_OF_IDENTITIES values are offered in the combo, with the first
				// one preselected; longer lists switch to the free text box.
				if (identities.Length <= MAX_NUMBER_OF_IDENTITIES)
				{
					this.cboIdentityValues.Enabled = true;
					this.cboIdentityValues.Items.AddRange(identities);

					if (this.cboIdentityValues.Items.Count > 0)
						this.cboIdentityValues.SelectedIndex = 0;
				}
				else
				{
					this.cboIdentityValues.Visible = false;
					this.txtIdentityValue.Visible = true;
					this.txtIdentityValue.Enabled = true;
				}

				// The empty-string box is offered only for providers whose value type is string or
				// AisString.
				if (selectedIdentityProvider.IdentityValueType == typeof(string) || selectedIdentityProvider.IdentityValueType == typeof(LANSANIA.Adapter.Data.Types.AisString))
				{
					this.chkIdentitySetEmptyString.Visible = true;
					this.chkIdentitySetEmptyString.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Shows the identity editor and restores it from ConstValue, which is stored as
		/// "provider:value".
		/// </summary>
		private void ShowIdentityEditing(InvocationInfo selectedInvocationInfo)
		{
			InvocationValueTypes invocationValueType = GetInvocationValueType(selectedInvocationInfo);

			// Panels
			pnlJournalToken.Visible = false;
			pnlIdentity.Visible = true;
			pnlSimpleValue.Visible = false;

			// Controls			
			if (identityProvidersLoaded == false)
			{
				// Items are the provider model objects; setting DisplayMember to
				// IdentityProviderName makes FindStringExact below match by provider name.
				this.cboIdentityProviders.Items.Clear();
				this.cboIdentityProviders.Items.AddRange(this.baseModel.CollaborationModel.GetIdentityProviders());
				this.cboIdentityProviders.DisplayMember = "IdentityProviderName";
				identityProvidersLoaded = true;				
			}

			// A null ConstValue selects the null radio; any other value, even an empty one, goes
			// to the set-value path.
			if (selectedInvocationInfo.ConstValue == null)
			{
				this.rbtIdentityIsNull.Checked = true;
			}
			else
			{
				// Checking this radio may already select the default provider through its handler,
				// so the controls are reset and the selection cleared again afterwards.
				this.rbtIdentitySetValues.Checked = true;
				ResetIdentitySetValueControls();
				// Clearing the index first means the assignment below always raises
				// SelectedIndexChanged, even when the stored provider was already selected, so the
				// values combo or text box is rebuilt for it.
				this.cboIdentityProviders.SelectedIndex = -1;

				string[] identity;
				// For example "Users:42" splits into provider "Users" and value "42", while
				// "Users:" gives an empty second part. The value is restored only when the split
				// gives exactly two parts and the provider name was found.
				identity = selectedInvocationInfo.ConstValue.Split(new char[] { ':' });

				if (identity.Length >= 1)
				{
					this.cboIdentityProviders.SelectedIndex = this.cboIdentityProviders.FindStringExact(identity[0]);
				}
				
				if (identity.Length == 2 && this.cboIdentityProviders.SelectedItem != null)
				{
					if (this.cboIdentityValues.Visible == true)
					{
						// After cboIdentityProviders_SelectedIndexChanged has run, Visible tells
						// which input this provider uses. A stored value that is not in the list
						// is put back as typed combo text.
						this.cboIdentityValues.SelectedIndex = -1;
						this.cboIdentityValues.SelectedIndex = this.cboIdentityValues.FindStringExact(identity[1]);

						if (this.cboIdentityValues.SelectedIndex == -1)
							this.cboIdentityValues.Text = identity[1];
					}
					else
					{
						this.txtIdentityValue.Text = identity[1];
					}

					Type type = ((IIdentityProviderModel)this.cboIdentityProviders.SelectedItem).IdentityValueType;
					if (type == typeof(string) || type == typeof(LANSANIA.Adapter.Data.Types.AisString))
					{
						// For string providers, having no selected list item and no entered text
						// is shown as the empty-string option.
						if (this.cboIdentityValues.SelectedItem == null && this.cboIdentityValues.Text == string.Empty && this.txtIdentityValue.Text == string.Empty)
						{
							this.chkIdentitySetEmptyString.Checked = true;
							this.cboIdentityValues.Enabled = false;
							this.txtIdentityValue.Enabled = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true with value set to identity.ToString() when an Identity can be built;
		/// returns false with a "provider:value" string made by CreateIdentityString otherwise. It
		/// can also return true with errorMessage set, when a typed value could not be confirmed to
		/// exist; ValidateEntries then asks the user about it.
		/// </summary>
		private bool ValidateIdentityEntries(InvocationInfo selectedInvocationInfo, out string value, out string errorMessage)
		{
			IIdentityProviderModel identityProvider;
			IdentityValue identityValueObject = null;
			string identityProviderName  = null;
			object identityValue         = null;
			bool createIdentityFromString = false;

			bool uncertainValue = false;	// if user typed in a value and it has not been checked yet, if it already exists!

			errorMessage  = null;
			value = null;
			
			// The null choice is valid and gives a null value.
			if (this.rbtIdentityIsNull.Checked == true)
			{
				value = null;
				return true;
			}

            //	Provider ---------------------------------------------------------
            //	------------------------------------------------------------------
			if (this.cboIdentityProviders.SelectedItem == null)
			{
				errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityProviderNotSelected.GetString();
				identityProviderName = null;
            }
			else
			{
				identityProvider = (IIdentityProviderModel)this.cboIdentityProviders.SelectedItem;
				identityProviderName = identityProvider.IdentityProviderName;
				
				// Providers with int or AisInt values get the text converted with Convert.ToInt32
				// before the IdentityValue is built; other providers get the selected object or
				// the text unchanged.
				if (identityProvider.IdentityValueType == typeof(int) || 
					identityProvider.IdentityValueType == typeof(LANSANIA.Adapter.Data.Types.AisInt) )
				{
					createIdentityFromString = true;
				}

				//	Value --------------------------------------------------------
                //	--------------------------------------------------------------

                if (this.cboIdentityValues.Visible == true)
                {
					//	EmptyString | ComboItem/Value | Null
					if (this.chkIdentitySetEmptyString.Visible && this.chkIdentitySetEmptyString.Checked)
					{
						identityValue = string.Empty;
					}
					else
					{
						// A value that is neither selected from the list nor typed is an error. A
						// selected list item comes straight from the provider, so only typed combo
						// text is marked uncertain.
						if (this.cboIdentityValues.SelectedItem == null && this.cboIdentityValues.Text == string.Empty)
						{
							errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueNotSelected.GetString();
							identityValue = null;								
						}
						else
						{
							if (this.cboIdentityValues.SelectedItem != null)
							{
								identityValue = this.cboIdentityValues.SelectedItem;
							}
							else
							{
								identityValue = this.cboIdentityValues.Text;
								uncertainValue = true;
							}
						}
					}
                }
                else
                {
					//	EmptyString
					if (this.chkIdentitySetEmptyString.Visible && this.chkIdentitySetEmptyString.Checked)
					{
						// In text box mode the empty-string choice is marked uncertain, so the
						// provider is asked whether it exists; typed text in this mode is not
						// marked and is not checked with Exists.
						identityValue = string.Empty;
						uncertainValue = true;
					}
					else
					{
						//	no EmptyString, no text
						if (this.txtIdentityValue.Text == string.Empty)
						{
							errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueNotEntered.GetString();
							identityValue = string.Empty;
						}
						else
						{
							identityValue = this.txtIdentityValue.Text;
						}
					}
                }

				// An identity is built only when no provider or value error has been recorded so
				// far.
				if (errorMessage == null)
				{
					if (createIdentityFromString)
					{
						try
						{ 
							// For example the text "abc" for an int provider makes Convert.ToInt32
							// throw, and the message reports System.Int32 as the target type.
							identityValueObject = new IdentityValue(Convert.ToInt32(identityValue));
						}
						catch
						{
							errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueConvertFailed.GetString(identityValue, selectedInvocationInfo.DisplayName, "System.Int32");
						}
					}
					else
					{
						try
						{ 
							identityValueObject = new IdentityValue(identityValue);
						}
						catch
						{
							errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueConvertFailed.GetString(identityValue, selectedInvocationInfo.DisplayName, "System.String");
						}
					}
				}

				//	Identity -----------------------------------------------------
				//	--------------------------------------------------------------
				if (identityValueObject != null)
				{
					try
					{
						Identity identity = new Identity(identityProvider.IdentityProvider, identityValueObject);
						// A provider that says the value does not exist, or cannot answer, only
						// sets the message; the identity string is still returned as valid.
						if (uncertainValue)
						{
							try
							{
								if (identityProvider.Exists(identity) == false)
								{
									errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueNotExisting.GetString(identityValue, identityProvider.IdentityProviderName);
								}
							}
							catch (OperationNotSupportedException)
							{
								errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueNotExisting.GetString(identityValue, identityProvider.IdentityProviderName);
							}
						}
						
						value = identity.ToString();
						return true;
					}
					catch(Exception)
					{
						errorMessage = Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityCreationFailed.GetString();
					}
				}
			}
				
			// Reached whenever something failed; the partial "provider:value" string is still
			// returned so that the user can choose to keep it.
			value = CreateIdentityString(identityProviderName, identityValue).ToString();
			return false;
		}

		/// <summary>
		/// Selects the provider named defaultIdentityProviderName when the combo has it; otherwise
		/// the first item, or none for an empty combo. Each assignment raises
		/// cboIdentityProviders_SelectedIndexChanged.
		/// </summary>
		private void SelectDefaultIdentityProvider()
		{
			if (this.defaultIdentityProviderName != null)
			{
				this.cboIdentityProviders.SelectedIndex = this.cboIdentityProviders.FindStringExact(this.defaultIdentityProviderName);					
				if (this.cboIdentityProviders.SelectedItem != null && ((IIdentityProviderModel)this.cboIdentityProviders.SelectedItem).IdentityProviderName == this.defaultIdentityProviderName)
					return;
			}
			
			if (this.cboIdentityProviders.Items.Count > 0)
			{
				this.cboIdentityProviders.SelectedIndex = 0;
			}
			else
			{
				this.cboIdentityProviders.SelectedIndex = -1;
			}
			
		}

		/// <summary>
		/// Puts the value controls in the state that cboIdentityProviders_SelectedIndexChanged
		/// expects before it loads a provider's values.
		/// </summary>
		private void ResetIdentitySetValueControls()
		{
			this.txtIdentityValue.Text = string.Empty;
			this.txtIdentityValue.Visible = false;
			this.txtIdentityValue.Enabled = false;

			this.cboIdentityValues.Items.Clear();
			this.cboIdentityValues.Text = string.Empty;
			this.cboIdentityValues.Visible = true;
			this.cboIdentityValues.Enabled = false;

			this.chkIdentitySetEmptyString.Visible = false;
			this.chkIdentitySetEmptyString.Enabled = false;
			this.chkIdentitySetEmptyString.Checked = false;
		}

		/// <summary>
		/// Builds "provider:value" and leaves a missing side empty, e.g. (null, null) gives ":" and
		/// ("Users", null) gives "Users:".
		/// </summary>
		private string CreateIdentityString(string identityProviderName, object identityValue)
		{
			if (identityProviderName == null && identityValue == null)
			{
				return ":";
			}
			else if (identityProviderName != null && identityValue == null)
			{
				return identityProviderName + ":";
			}
			else if (identityProviderName == null && identityValue != null)
			{
				return ":" + identityValue.ToString();
			}
			else
			{
				return identityProviderName + ":" + identityValue.ToString();
			}
		}

		//	----------------------------------------------------------------------
		//	OTHER
		//	----------------------------------------------------------------------
		private void onInitForm(object sender, System.EventArgs e)
		{
			bool isFirstListViewItem = true;

			// Runs on each form initialisation and rebuilds the whole list from the model;
			// identityProvidersLoaded is cleared so that the providers are reloaded on next use.
			this.baseModel                = (BaseCollaborationDocumentModel)page.Settings["Model"];
            this.integrationMethodProvider = (IIntegrationMethodProvider)this.baseModel;
			this.identityProvidersLoaded  = false;
			this.defaultIdentityProviderName = this.baseModel.IdentityProviderName;

			this.pnlIdentity.Visible = false;
			this.pnlSimpleValue.Visible = false;
			this.pnlJournalToken.Visible = false;
			lsvParameters.Items.Clear();

			try
			{
				this.lsvParameters.BeginUpdate();

				ListViewItem lv;

                foreach (InvocationInfo invocationInfo in this.integrationMethodProvider.IntegrationMethodInfo.InvocationInfos)
                {
                    lv = new ListViewItem();
					
					lv.Text = invocationInfo.DisplayName;
					// The editor works on the object stored in Tag; onApply later copies its
					// ConstValueActive and ConstValue back to the model entry found by Name.
					lv.Tag = invocationInfo.Clone();																					
					lv.ImageIndex = GetListViewItemImageIndex(invocationInfo);

					// The second column shows the short type name, e.g. "Int32" for
					// "System.Int32".
					lv.SubItems.Add(Type.GetType(invocationInfo.ConstantType).Name);

					lsvParameters.Items.Add(lv);

					// The first parameter that is not yet configured is selected; when all are
					// configured, the check after the loop selects the first item instead.
					if (isFirstListViewItem == true && invocationInfo.ConstValueActive == false)
					{
						lv.Selected = (invocationInfo.ConstValueActive == false);
						isFirstListViewItem = false;
					}
                }
			}
			finally
			{
			    this.lsvParameters.EndUpdate();
			}

			if (isFirstListViewItem && lsvParameters.Items.Count > 0)
				lsvParameters.Items[0].Selected = true;
			
			this.lsvParameters.Focus();
		}

		/// <summary>
		/// First validates the selected item's editor and stops if that is refused. It then asks,
		/// once, whether other unconfigured parameters may be left as they are: Yes keeps the page
		/// valid and No makes it invalid.
		/// </summary>
		private void onValidate(object sender, System.EventArgs e)
		{
			ValidateEventArgs vEvent = (ValidateEventArgs)e;
			
			InvocationInfo lastSelectedInvocationInfo = null;
			InvocationInfo invocationInfo;

			if (this.lsvParameters.SelectedItems.Count > 0)
			{
				ListViewItem lsvI = lsvParameters.SelectedItems[0];
				lastSelectedInvocationInfo = (InvocationInfo)lsvI.Tag;

				vEvent.Valid = ValidateEntries(lastSelectedInvocationInfo);
				lsvI.ImageIndex = GetListViewItemImageIndex(lastSelectedInvocationInfo);

				if (vEvent.Valid == false)
					return;
			}

			foreach (ListViewItem lsvItem in lsvParameters.Items)
			{
				invocationInfo = (InvocationInfo)lsvItem.Tag;

				if (invocationInfo.ConstValueActive == false)
				{
					// The selected item is skipped because ValidateEntries has just handled it,
					// including the user's answer about it.
					if (lastSelectedInvocationInfo == null || invocationInfo.Name != lastSelectedInvocationInfo.Name)
					{
						if (DialogResult.Yes == ShowValidationFailedMessageBox(Resource_PropertyPages_PredefinedMethods_Validation_ParametersNotConfigured.GetString()))
						{
							vEvent.Valid = true;
							break;
						}
						else
						{
							vEvent.Valid = false;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies only ConstValueActive and ConstValue back; the list items are matched to the
		/// model's InvocationInfos by Name.
		/// </summary>
		private void onApply(object sender, System.EventArgs e)
		{
			InvocationInfo invocationInfo, savedInvocationInfo;

            foreach (ListViewItem lsvItem in lsvParameters.Items)
            {
                invocationInfo = (InvocationInfo)lsvItem.Tag;

                savedInvocationInfo = this.integrationMethodProvider.IntegrationMethodInfo.InvocationInfos[invocationInfo.Name];
				savedInvocationInfo.ConstValueActive = invocationInfo.ConstValueActive;
				savedInvocationInfo.ConstValue = invocationInfo.ConstValue;
			}
		}

		/// <summary>
		/// Image indexes into smallImgList: 0 for journal tokens, 1 for configured parameters and 2
		/// for unconfigured ones.
		/// </summary>
		private int GetListViewItemImageIndex(InvocationInfo invocationInfo)
		{
			if (GetInvocationValueType(invocationInfo) == InvocationValueTypes.IJournalToken)
				return 0;

			if (invocationInfo.ConstValueActive == true)
				return 1;

			return 2;
		}

		/// <summary>
		/// Maps ConstantType to an editor category in three steps: a Type.Name that equals an enum
		/// member, then byte arrays, then any type that implements an interface named
		/// IJournalToken.
		/// </summary>
		private InvocationValueTypes GetInvocationValueType(InvocationInfo invocationInfo) 
		{
			try
			{
				// Enum.Parse throws for names that are not members, e.g. "Byte[]", and the catch
				// moves on to the next checks.
				return (InvocationValueTypes)Enum.Parse(typeof(InvocationValueTypes), Type.GetType(invocationInfo.ConstantType).Name);
			}
			catch
			{}

			// Handled separately because Type.Name of a byte array is "Byte[]", which cannot be an
			// enum member name.
			if (Type.GetType(invocationInfo.ConstantType).ToString() == "System.Byte[]")
				return InvocationValueTypes.ByteArray;

			foreach (Type curInterface in Type.GetType(invocationInfo.ConstantType).GetInterfaces())
			{
				if (curInterface.Name == "IJournalToken")
					return InvocationValueTypes.IJournalToken;
			}

			return InvocationValueTypes.Unknown;
		}

		/// <summary>
		/// Only string, byte, binary and identity categories offer the null choice in the editors.
		/// </summary>
		private bool IsNullable(InvocationValueTypes invocationValueType)
		{
			switch(invocationValueType)
			{
				case InvocationValueTypes.AisString:
				case InvocationValueTypes.String:
				case InvocationValueTypes.AisByte:
				case InvocationValueTypes.Byte:
				case InvocationValueTypes.AisBinary:
				case InvocationValueTypes.ByteArray:
				case InvocationValueTypes.Identity:
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Yes/No warning with No as the default button; callers treat Yes as "keep this value
		/// anyway".
		/// </summary>
		private DialogResult ShowValidationFailedMessageBox(string errorMessage)
		{
			return MessageBox.Show(this,
									Resource_PropertyPages_PredefinedMethods_Validation_ConstValue_MessageBox_Text.GetString(errorMessage),
									Resource_PropertyPages_PredefinedMethods_Validation_ConstValue_MessageBox_Caption.GetString(),
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Warning,
									MessageBoxDefaultButton.Button2);
		}

		/// <summary>
		/// Validates the editor for one parameter and writes the result into that InvocationInfo.
		/// Invalid entries clear ConstValueActive; if the user answers Yes, the unchecked value is
		/// stored as ConstValue and true is returned. Valid entries set ConstValueActive to true
		/// and store the value, after an information prompt when errorMessage came back set.
		/// </summary>
		private bool ValidateEntries(InvocationInfo invocationInfo)
		{
			InvocationValueTypes invocationValueType         = this.GetInvocationValueType(invocationInfo);
			bool validEntries    = false;
			
			string constantValue = string.Empty;
			string errorMessage  = string.Empty;

			if (invocationValueType == InvocationValueTypes.IJournalToken)
			{
				validEntries = ValidateTokenEntries();
			}
			else if (invocationValueType == InvocationValueTypes.Identity)
			{
				validEntries = ValidateIdentityEntries(invocationInfo, out constantValue, out errorMessage);
			}
			else
			{
				validEntries = ValidateSimpleEntries(invocationInfo, out constantValue, out errorMessage);
			}

			//	Validation failed
			if (validEntries == false)
			{
				// The parameter is marked unconfigured before the prompt, so even a value the user
				// keeps shows the unconfigured icon and is counted by onValidate.
				invocationInfo.ConstValueActive = false;

				DialogResult result = ShowValidationFailedMessageBox(errorMessage);
				if (result == DialogResult.Yes)
				{
					invocationInfo.ConstValue = constantValue;
					return true;
				}
				else
					return false;
			}
			
			//	ErrorMessage is set when the existence of the value could not be confirmed!
			if (errorMessage != null && 
				errorMessage != string.Empty && 
				DialogResult.No == MessageBox.Show(this,
											Resource_PropertyPages_PredefinedMethods_Validation_ConstValue_MessageBox_Text.GetString(errorMessage),
											Resource_PropertyPages_PredefinedMethods_Validation_ConstValue_MessageBox_Caption.GetString(),
											MessageBoxButtons.YesNo,
											MessageBoxIcon.Information,
											MessageBoxDefaultButton.Button2))
			{
				// Answering No to the unconfirmed-value prompt leaves ConstValue and
				// ConstValueActive unchanged and keeps the current selection.
				return false;
			}

			// Every parameter takes the validated value and counts as configured.
			invocationInfo.ConstValueActive = true;
			invocationInfo.ConstValue = constantValue;

			return true;
		}

		private void cboIdentityValues_TextChanged(object sender, EventArgs e)
		{
			page.ActivateApply();
		}

		#endregion

	}
}
