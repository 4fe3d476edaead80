/*
 * Provides a snap-in view that reads log entries from the current events node's log file and lists
 * them with type, category, date, process ID and message. A filter bar turns the level checkboxes,
 * an optional date-and-time range and an optional process ID into FilterCondition objects, which a
 * FilteredEventFileEnumerator applies while the list is refilled. Picking a row fills the details
 * panel from the LoggingEntry stored in the row's Tag. Refreshes happen when a node is assigned,
 * when the node raises its refresh event, and on the Apply and Reset buttons. A per-column sort
 * state lets column clicks switch between descending and ascending order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;

using LANSANIA.Branding;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Reader;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Nodes;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Forms
{
	public class EventsForm : UserControl, ISnapinLink
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The node whose log file is shown. It is null until an EventsNode is assigned, and this
		/// control is subscribed only to this node's refresh event.
		/// </summary>
		private EventsNode contextNode;

		/// <summary>
		/// One SortOrder per list column, indexed by column position. Index 2 is the date column,
		/// which refreshes and resets set back to Descending.
		/// </summary>
		private SortOrder[] sortOrder;

		private System.Windows.Forms.Panel pnlTop;

		private System.Windows.Forms.CheckBox chk_Filter_Information;
		private System.Windows.Forms.CheckBox chk_Filter_Warning;
		private System.Windows.Forms.CheckBox chk_Filter_Error;

		private System.Windows.Forms.CheckBox chk_Filter_Date;
		private System.Windows.Forms.CheckBox chk_FilterProcessID;

		private System.Windows.Forms.Button btn_Filter_Apply;
		private System.Windows.Forms.Button btn_Filter_Reset;

		private System.Windows.Forms.TextBox txt_Filter_ProcessID;

		private System.Windows.Forms.Label lbl_Filter_DateFrom;
		private System.Windows.Forms.Label lbl_Filter_TimeFrom;
		private System.Windows.Forms.Label lbl_Filter_TimeTo;
		private System.Windows.Forms.Label lbl_Filter_DateTo;

		private System.Windows.Forms.DateTimePicker dtp_Filter_DateTo;
		private System.Windows.Forms.DateTimePicker dtp_Filter_TimeFrom;
		private System.Windows.Forms.DateTimePicker dtp_Filter_TimeTo;

		private System.Windows.Forms.PictureBox pbo_Details;

		private System.Windows.Forms.Label lbl_Details_Category;
		private System.Windows.Forms.Label lbl_Details_CustomCategories;
		private System.Windows.Forms.Label lbl_Details_User;
		private System.Windows.Forms.Label lbl_Details_Computer;
		private System.Windows.Forms.Label lbl_Details_ProcessID;
		private System.Windows.Forms.Label lbl_Details_Description;
		private System.Windows.Forms.Label lbl_Details_Time;
		private System.Windows.Forms.Label lbl_Details_Date;
		private System.Windows.Forms.Label lbl_Details_Type;

		private System.Windows.Forms.TextBox txt_Details_Description;
		private System.Windows.Forms.TextBox txt_Details_Error;
		private System.Windows.Forms.Label lbl_Details_Error;
		private System.Windows.Forms.TextBox txt_Details_Type;
		private System.Windows.Forms.TextBox txt_Details_Date;
		private System.Windows.Forms.TextBox txt_Details_Time;
		private System.Windows.Forms.TextBox txt_Details_Category;
		private System.Windows.Forms.TextBox txt_Details_ProcessID;
		private System.Windows.Forms.TextBox txt_Details_Computer;
		private System.Windows.Forms.TextBox txt_Details_User;

		private System.Windows.Forms.Panel pnl_Filter_Date;

		private DateTimePicker dtp_Filter_DateFrom;
		private TextBox txt_Details_CustomCategories;
		private Splitter splitter1;
		private ListView lsvEvents;
		private ColumnHeader clmType;
		private ColumnHeader clmCategory;
		private ColumnHeader clmDate;
		private ColumnHeader clmProcessID;
		private ColumnHeader clmDescription;
		private Label lblHeaderTitle;

		private ImageList imgList_Small;
		private ImageList imgList_Large;

		private System.Windows.Forms.PictureBox pbo_Filter;
		private System.Windows.Forms.Panel pnlBottom;

		public EventsForm()
		{
			this.InitializeComponent();
			this.Initialize();
		}

		/// <summary>
		/// Must run after InitializeComponent, because it fills image lists, binds controls and
		/// sizes the sort array from columns created there.
		/// </summary>
		private void Initialize()
		{
			this.contextNode = null;

			// The order here sets the small image indices 0 = error, 1 = warning and 2 =
			// information that FillListView passes to each row.
			this.imgList_Small.Images.Add(Resource_Icon_Event_Error_Small.GetIcon());
			this.imgList_Small.Images.Add(Resource_Icon_Event_Warning_Small.GetIcon());
			this.imgList_Small.Images.Add(Resource_Icon_Event_Information_Small.GetIcon());

			// Index 0 is the filter icon, so RefreshDetails uses large indices 1 to 3 for error,
			// warning and information.
			this.imgList_Large.Images.Add(Resource_Icon_Filter_Large.GetIcon());
			this.imgList_Large.Images.Add(Resource_Icon_Event_Error_Medium.GetIcon());
			this.imgList_Large.Images.Add(Resource_Icon_Event_Warning_Medium.GetIcon());
			this.imgList_Large.Images.Add(Resource_Icon_Event_Information_Medium.GetIcon());
			this.pbo_Filter.Image = this.imgList_Large.Images[0];

			// Enables the date panel and the process ID box only while their checkboxes are
			// ticked, without any CheckedChanged code.
			pnl_Filter_Date.DataBindings.Add("Enabled", this.chk_Filter_Date, "Checked");

			txt_Filter_ProcessID.DataBindings.Add("Enabled", this.chk_FilterProcessID, "Checked");

			// Cross-binding each From picker's MaxDate to the To value, and the To picker's
			// MinDate to the From value, stops the pickers from choosing a From later than its To.
			dtp_Filter_DateFrom.DataBindings.Add("MaxDate", this.dtp_Filter_DateTo, "Value");
			dtp_Filter_DateTo.DataBindings.Add("MinDate", this.dtp_Filter_DateFrom, "Value");

			dtp_Filter_TimeFrom.DataBindings.Add("MaxDate", this.dtp_Filter_TimeTo, "Value");
			dtp_Filter_TimeTo.DataBindings.Add("MinDate", this.dtp_Filter_TimeFrom, "Value");

			// Five columns are created in InitializeComponent, so this array has five entries, all
			// unsorted to start with.
			this.sortOrder = new SortOrder[this.lsvEvents.Columns.Count];
			for (int i = 0; i < this.sortOrder.Length; i++)
			{
				this.sortOrder[i] = SortOrder.None;
			}
		}

		#region Erzeugter Code
		/// <summary>
		/// Designer-generated setup that creates the controls, loads localized text and layout via
		/// ApplyResources, and wires the click, check, selection, column-click and Load handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsForm));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblHeaderTitle = new System.Windows.Forms.Label();
			this.btn_Filter_Reset = new System.Windows.Forms.Button();
			this.btn_Filter_Apply = new System.Windows.Forms.Button();
			this.chk_Filter_Error = new System.Windows.Forms.CheckBox();
			this.chk_Filter_Warning = new System.Windows.Forms.CheckBox();
			this.chk_Filter_Information = new System.Windows.Forms.CheckBox();
			this.pbo_Filter = new System.Windows.Forms.PictureBox();
			this.chk_Filter_Date = new System.Windows.Forms.CheckBox();
			this.txt_Filter_ProcessID = new System.Windows.Forms.TextBox();
			this.pnl_Filter_Date = new System.Windows.Forms.Panel();
			this.lbl_Filter_DateTo = new System.Windows.Forms.Label();
			this.lbl_Filter_TimeFrom = new System.Windows.Forms.Label();
			this.lbl_Filter_DateFrom = new System.Windows.Forms.Label();
			this.dtp_Filter_TimeFrom = new System.Windows.Forms.DateTimePicker();
			this.dtp_Filter_DateFrom = new System.Windows.Forms.DateTimePicker();
			this.lbl_Filter_TimeTo = new System.Windows.Forms.Label();
			this.dtp_Filter_DateTo = new System.Windows.Forms.DateTimePicker();
			this.dtp_Filter_TimeTo = new System.Windows.Forms.DateTimePicker();
			this.chk_FilterProcessID = new System.Windows.Forms.CheckBox();
			this.imgList_Small = new System.Windows.Forms.ImageList(this.components);
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.txt_Details_User = new System.Windows.Forms.TextBox();
			this.txt_Details_Computer = new System.Windows.Forms.TextBox();
			this.txt_Details_ProcessID = new System.Windows.Forms.TextBox();
			this.txt_Details_Category = new System.Windows.Forms.TextBox();
			this.txt_Details_Time = new System.Windows.Forms.TextBox();
			this.txt_Details_Date = new System.Windows.Forms.TextBox();
			this.txt_Details_Type = new System.Windows.Forms.TextBox();
			this.txt_Details_CustomCategories = new System.Windows.Forms.TextBox();
			this.txt_Details_Error = new System.Windows.Forms.TextBox();
			this.lbl_Details_Error = new System.Windows.Forms.Label();
			this.txt_Details_Description = new System.Windows.Forms.TextBox();
			this.lbl_Details_Type = new System.Windows.Forms.Label();
			this.lbl_Details_Date = new System.Windows.Forms.Label();
			this.lbl_Details_Time = new System.Windows.Forms.Label();
			this.lbl_Details_Description = new System.Windows.Forms.Label();
			this.lbl_Details_ProcessID = new System.Windows.Forms.Label();
			this.lbl_Details_Computer = new System.Windows.Forms.Label();
			this.lbl_Details_User = new System.Windows.Forms.Label();
			this.lbl_Details_CustomCategories = new System.Windows.Forms.Label();
			this.lbl_Details_Category = new System.Windows.Forms.Label();
			this.pbo_Details = new System.Windows.Forms.PictureBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.lsvEvents = new System.Windows.Forms.ListView();
			this.clmType = new System.Windows.Forms.ColumnHeader();
			this.clmCategory = new System.Windows.Forms.ColumnHeader();
			this.clmDate = new System.Windows.Forms.ColumnHeader();
			this.clmProcessID = new System.Windows.Forms.ColumnHeader();
			this.clmDescription = new System.Windows.Forms.ColumnHeader();
			this.imgList_Large = new System.Windows.Forms.ImageList(this.components);
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbo_Filter)).BeginInit();
			this.pnl_Filter_Date.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbo_Details)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(174)), ((System.Byte)(206)), ((System.Byte)(226)));
			this.pnlTop.Controls.Add(this.lblHeaderTitle);
			this.pnlTop.Controls.Add(this.btn_Filter_Reset);
			this.pnlTop.Controls.Add(this.btn_Filter_Apply);
			this.pnlTop.Controls.Add(this.chk_Filter_Error);
			this.pnlTop.Controls.Add(this.chk_Filter_Warning);
			this.pnlTop.Controls.Add(this.chk_Filter_Information);
			this.pnlTop.Controls.Add(this.pbo_Filter);
			this.pnlTop.Controls.Add(this.chk_Filter_Date);
			this.pnlTop.Controls.Add(this.txt_Filter_ProcessID);
			this.pnlTop.Controls.Add(this.pnl_Filter_Date);
			this.pnlTop.Controls.Add(this.chk_FilterProcessID);
			resources.ApplyResources(this.pnlTop, "pnlTop");
			this.pnlTop.Name = "pnlTop";
			// 
			// lblHeaderTitle
			// 
			this.lblHeaderTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(174)), ((System.Byte)(206)), ((System.Byte)(226)));
			resources.ApplyResources(this.lblHeaderTitle, "lblHeaderTitle");
			this.lblHeaderTitle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblHeaderTitle.Name = "lblHeaderTitle";
			// 
			// btn_Filter_Reset
			// 
			this.btn_Filter_Reset.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.btn_Filter_Reset, "btn_Filter_Reset");
			this.btn_Filter_Reset.Name = "btn_Filter_Reset";
			this.btn_Filter_Reset.UseVisualStyleBackColor = false;
			this.btn_Filter_Reset.Click += new System.EventHandler(this.btn_Filter_Reset_Click);
			// 
			// btn_Filter_Apply
			// 
			this.btn_Filter_Apply.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.btn_Filter_Apply, "btn_Filter_Apply");
			this.btn_Filter_Apply.Name = "btn_Filter_Apply";
			this.btn_Filter_Apply.UseVisualStyleBackColor = false;
			this.btn_Filter_Apply.Click += new System.EventHandler(this.btn_Filter_Apply_Click);
			// 
			// chk_Filter_Error
			// 
			resources.ApplyResources(this.chk_Filter_Error, "chk_Filter_Error");
			this.chk_Filter_Error.Name = "chk_Filter_Error";
			this.chk_Filter_Error.CheckedChanged += new System.EventHandler(this.chk_Filter_Type_CheckedChanged);
			// 
			// chk_Filter_Warning
			// 
			resources.ApplyResources(this.chk_Filter_Warning, "chk_Filter_Warning");
			this.chk_Filter_Warning.Name = "chk_Filter_Warning";
			this.chk_Filter_Warning.CheckedChanged += new System.EventHandler(this.chk_Filter_Type_CheckedChanged);
			// 
			// chk_Filter_Information
			// 
			resources.ApplyResources(this.chk_Filter_Information, "chk_Filter_Information");
			this.chk_Filter_Information.Name = "chk_Filter_Information";
			this.chk_Filter_Information.CheckedChanged += new System.EventHandler(this.chk_Filter_Type_CheckedChanged);
			// 
			// pbo_Filter
			// 
			resources.ApplyResources(this.pbo_Filter, "pbo_Filter");
			this.pbo_Filter.Name = "pbo_Filter";
			this.pbo_Filter.TabStop = false;
			// 
			// chk_Filter_Date
			// 
			resources.ApplyResources(this.chk_Filter_Date, "chk_Filter_Date");
			this.chk_Filter_Date.Name = "chk_Filter_Date";
			// 
			// txt_Filter_ProcessID
			// 
			resources.ApplyResources(this.txt_Filter_ProcessID, "txt_Filter_ProcessID");
			this.txt_Filter_ProcessID.Name = "txt_Filter_ProcessID";
			// 
			// pnl_Filter_Date
			// 
			this.pnl_Filter_Date.Controls.Add(this.lbl_Filter_DateTo);
			this.pnl_Filter_Date.Controls.Add(this.lbl_Filter_TimeFrom);
			this.pnl_Filter_Date.Controls.Add(this.lbl_Filter_DateFrom);
			this.pnl_Filter_Date.Controls.Add(this.dtp_Filter_TimeFrom);
			this.pnl_Filter_Date.Controls.Add(this.dtp_Filter_DateFrom);
			this.pnl_Filter_Date.Controls.Add(this.lbl_Filter_TimeTo);
			this.pnl_Filter_Date.Controls.Add(this.dtp_Filter_DateTo);
			this.pnl_Filter_Date.Controls.Add(this.dtp_Filter_TimeTo);
			resources.ApplyResources(this.pnl_Filter_Date, "pnl_Filter_Date");
			this.pnl_Filter_Date.Name = "pnl_Filter_Date";
			this.pnl_Filter_Date.TabStop = true;
			// 
			// lbl_Filter_DateTo
			// 
			resources.ApplyResources(this.lbl_Filter_DateTo, "lbl_Filter_DateTo");
			this.lbl_Filter_DateTo.Name = "lbl_Filter_DateTo";
			// 
			// lbl_Filter_TimeFrom
			// 
			resources.ApplyResources(this.lbl_Filter_TimeFrom, "lbl_Filter_TimeFrom");
			this.lbl_Filter_TimeFrom.Name = "lbl_Filter_TimeFrom";
			// 
			// lbl_Filter_DateFrom
			// 
			resources.ApplyResources(this.lbl_Filter_DateFrom, "lbl_Filter_DateFrom");
			this.lbl_Filter_DateFrom.Name = "lbl_Filter_DateFrom";
			// 
			// dtp_Filter_TimeFrom
			// 
			this.dtp_Filter_TimeFrom.Checked = false;
			resources.ApplyResources(this.dtp_Filter_TimeFrom, "dtp_Filter_TimeFrom");
			this.dtp_Filter_TimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtp_Filter_TimeFrom.Name = "dtp_Filter_TimeFrom";
			this.dtp_Filter_TimeFrom.ShowUpDown = true;
			this.dtp_Filter_TimeFrom.Value = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
			// 
			// dtp_Filter_DateFrom
			// 
			this.dtp_Filter_DateFrom.Checked = false;
			resources.ApplyResources(this.dtp_Filter_DateFrom, "dtp_Filter_DateFrom");
			this.dtp_Filter_DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtp_Filter_DateFrom.Name = "dtp_Filter_DateFrom";
			this.dtp_Filter_DateFrom.Value = new System.DateTime(2005, 1, 1, 23, 59, 59, 0);
			// 
			// lbl_Filter_TimeTo
			// 
			resources.ApplyResources(this.lbl_Filter_TimeTo, "lbl_Filter_TimeTo");
			this.lbl_Filter_TimeTo.Name = "lbl_Filter_TimeTo";
			// 
			// dtp_Filter_DateTo
			// 
			this.dtp_Filter_DateTo.Checked = false;
			resources.ApplyResources(this.dtp_Filter_DateTo, "dtp_Filter_DateTo");
			this.dtp_Filter_DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtp_Filter_DateTo.Name = "dtp_Filter_DateTo";
			this.dtp_Filter_DateTo.Value = new System.DateTime(2005, 1, 1, 23, 59, 59, 0);
			// 
			// dtp_Filter_TimeTo
			// 
			this.dtp_Filter_TimeTo.Checked = false;
			resources.ApplyResources(this.dtp_Filter_TimeTo, "dtp_Filter_TimeTo");
			this.dtp_Filter_TimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtp_Filter_TimeTo.Name = "dtp_Filter_TimeTo";
			this.dtp_Filter_TimeTo.ShowUpDown = true;
			this.dtp_Filter_TimeTo.Value = new System.DateTime(2005, 1, 1, 23, 59, 59, 0);
			// 
			// chk_FilterProcessID
			// 
			resources.ApplyResources(this.chk_FilterProcessID, "chk_FilterProcessID");
			this.chk_FilterProcessID.Name = "chk_FilterProcessID";
			// 
			// imgList_Small
			// 
			this.imgList_Small.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imgList_Small, "imgList_Small");
			this.imgList_Small.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlBottom
			// 
			this.pnlBottom.BackColor = System.Drawing.Color.White;
			this.pnlBottom.Controls.Add(this.txt_Details_User);
			this.pnlBottom.Controls.Add(this.txt_Details_Computer);
			this.pnlBottom.Controls.Add(this.txt_Details_ProcessID);
			this.pnlBottom.Controls.Add(this.txt_Details_Category);
			this.pnlBottom.Controls.Add(this.txt_Details_Time);
			this.pnlBottom.Controls.Add(this.txt_Details_Date);
			this.pnlBottom.Controls.Add(this.txt_Details_Type);
			this.pnlBottom.Controls.Add(this.txt_Details_CustomCategories);
			this.pnlBottom.Controls.Add(this.txt_Details_Error);
			this.pnlBottom.Controls.Add(this.lbl_Details_Error);
			this.pnlBottom.Controls.Add(this.txt_Details_Description);
			this.pnlBottom.Controls.Add(this.lbl_Details_Type);
			this.pnlBottom.Controls.Add(this.lbl_Details_Date);
			this.pnlBottom.Controls.Add(this.lbl_Details_Time);
			this.pnlBottom.Controls.Add(this.lbl_Details_Description);
			this.pnlBottom.Controls.Add(this.lbl_Details_ProcessID);
			this.pnlBottom.Controls.Add(this.lbl_Details_Computer);
			this.pnlBottom.Controls.Add(this.lbl_Details_User);
			this.pnlBottom.Controls.Add(this.lbl_Details_CustomCategories);
			this.pnlBottom.Controls.Add(this.lbl_Details_Category);
			this.pnlBottom.Controls.Add(this.pbo_Details);
			resources.ApplyResources(this.pnlBottom, "pnlBottom");
			this.pnlBottom.Name = "pnlBottom";
			// 
			// txt_Details_User
			// 
			this.txt_Details_User.BackColor = System.Drawing.Color.White;
			this.txt_Details_User.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txt_Details_User, "txt_Details_User");
			this.txt_Details_User.Name = "txt_Details_User";
			this.txt_Details_User.ReadOnly = true;
			this.txt_Details_User.TabStop = false;
			// 
			// txt_Details_Computer
			// 
			this.txt_Details_Computer.BackColor = System.Drawing.Color.White;
			this.txt_Details_Computer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txt_Details_Computer, "txt_Details_Computer");
			this.txt_Details_Computer.Name = "txt_Details_Computer";
			this.txt_Details_Computer.ReadOnly = true;
			this.txt_Details_Computer.TabStop = false;
			// 
			// txt_Details_ProcessID
			// 
			this.txt_Details_ProcessID.BackColor = System.Drawing.Color.White;
			this.txt_Details_ProcessID.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txt_Details_ProcessID, "txt_Details_ProcessID");
			this.txt_Details_ProcessID.Name = "txt_Details_ProcessID";
			this.txt_Details_ProcessID.ReadOnly = true;
			this.txt_Details_ProcessID.TabStop = false;
			// 
			// txt_Details_Category
			// 
			this.txt_Details_Category.BackColor = System.Drawing.Color.White;
			this.txt_Details_Category.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txt_Details_Category, "txt_Details_Category");
			this.txt_Details_Category.Name = "txt_Details_Category";
			this.txt_Details_Category.ReadOnly = true;
			this.txt_Details_Category.TabStop = false;
			// 
			// txt_Details_Time
			// 
			this.txt_Details_Time.BackColor = System.Drawing.Color.White;
			this.txt_Details_Time.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txt_Details_Time, "txt_Details_Time");
			this.txt_Details_Time.Name = "txt_Details_Time";
			this.txt_Details_Time.ReadOnly = true;
			this.txt_Details_Time.TabStop = false;
			// 
			// txt_Details_Date
			// 
			this.txt_Details_Date.BackColor = System.Drawing.Color.White;
			this.txt_Details_Date.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txt_Details_Date, "txt_Details_Date");
			this.txt_Details_Date.Name = "txt_Details_Date";
			this.txt_Details_Date.ReadOnly = true;
			this.txt_Details_Date.TabStop = false;
			// 
			// txt_Details_Type
			// 
			this.txt_Details_Type.BackColor = System.Drawing.Color.White;
			this.txt_Details_Type.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txt_Details_Type, "txt_Details_Type");
			this.txt_Details_Type.Name = "txt_Details_Type";
			this.txt_Details_Type.ReadOnly = true;
			this.txt_Details_Type.TabStop = false;
			// 
			// txt_Details_CustomCategories
			// 
			this.txt_Details_CustomCategories.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.txt_Details_CustomCategories, "txt_Details_CustomCategories");
			this.txt_Details_CustomCategories.Name = "txt_Details_CustomCategories";
			this.txt_Details_CustomCategories.ReadOnly = true;
			this.txt_Details_CustomCategories.TabStop = false;
			// 
			// txt_Details_Error
			// 
			resources.ApplyResources(this.txt_Details_Error, "txt_Details_Error");
			this.txt_Details_Error.BackColor = System.Drawing.SystemColors.Control;
			this.txt_Details_Error.Name = "txt_Details_Error";
			this.txt_Details_Error.ReadOnly = true;
			this.txt_Details_Error.TabStop = false;
			// 
			// lbl_Details_Error
			// 
			resources.ApplyResources(this.lbl_Details_Error, "lbl_Details_Error");
			this.lbl_Details_Error.Name = "lbl_Details_Error";
			// 
			// txt_Details_Description
			// 
			resources.ApplyResources(this.txt_Details_Description, "txt_Details_Description");
			this.txt_Details_Description.BackColor = System.Drawing.SystemColors.Control;
			this.txt_Details_Description.Name = "txt_Details_Description";
			this.txt_Details_Description.ReadOnly = true;
			this.txt_Details_Description.TabStop = false;
			// 
			// lbl_Details_Type
			// 
			resources.ApplyResources(this.lbl_Details_Type, "lbl_Details_Type");
			this.lbl_Details_Type.Name = "lbl_Details_Type";
			// 
			// lbl_Details_Date
			// 
			resources.ApplyResources(this.lbl_Details_Date, "lbl_Details_Date");
			this.lbl_Details_Date.Name = "lbl_Details_Date";
			// 
			// lbl_Details_Time
			// 
			resources.ApplyResources(this.lbl_Details_Time, "lbl_Details_Time");
			this.lbl_Details_Time.Name = "lbl_Details_Time";
			// 
			// lbl_Details_Description
			// 
			resources.ApplyResources(this.lbl_Details_Description, "lbl_Details_Description");
			this.lbl_Details_Description.Name = "lbl_Details_Description";
			// 
			// lbl_Details_ProcessID
			// 
			resources.ApplyResources(this.lbl_Details_ProcessID, "lbl_Details_ProcessID");
			this.lbl_Details_ProcessID.Name = "lbl_Details_ProcessID";
			// 
			// lbl_Details_Computer
			// 
			resources.ApplyResources(this.lbl_Details_Computer, "lbl_Details_Computer");
			this.lbl_Details_Computer.Name = "lbl_Details_Computer";
			// 
			// lbl_Details_User
			// 
			resources.ApplyResources(this.lbl_Details_User, "lbl_Details_User");
			this.lbl_Details_User.Name = "lbl_Details_User";
			// 
			// lbl_Details_CustomCategories
			// 
			resources.ApplyResources(this.lbl_Details_CustomCategories, "lbl_Details_CustomCategories");
			this.lbl_Details_CustomCategories.Name = "lbl_Details_CustomCategories";
			// 
			// lbl_Details_Category
			// 
			resources.ApplyResources(this.lbl_Details_Category, "lbl_Details_Category");
			this.lbl_Details_Category.Name = "lbl_Details_Category";
			// 
			// pbo_Details
			// 
			resources.ApplyResources(this.pbo_Details, "pbo_Details");
			this.pbo_Details.Name = "pbo_Details";
			this.pbo_Details.TabStop = false;
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// lsvEvents
			// 
			this.lsvEvents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[5] { this.clmType, this.clmCategory, this.clmDate, this.clmProcessID, this.clmDescription });
			resources.ApplyResources(this.lsvEvents, "lsvEvents");
			this.lsvEvents.FullRowSelect = true;
			this.lsvEvents.HideSelection = false;
			this.lsvEvents.MultiSelect = false;
			this.lsvEvents.Name = "lsvEvents";
			this.lsvEvents.SmallImageList = this.imgList_Small;
			this.lsvEvents.UseCompatibleStateImageBehavior = false;
			this.lsvEvents.View = System.Windows.Forms.View.Details;
			this.lsvEvents.SelectedIndexChanged += new System.EventHandler(this.lsvEvents_SelectedIndexChanged);
			this.lsvEvents.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvEvents_ColumnClick);
			// 
			// clmType
			// 
			resources.ApplyResources(this.clmType, "clmType");
			// 
			// clmCategory
			// 
			resources.ApplyResources(this.clmCategory, "clmCategory");
			// 
			// clmDate
			// 
			resources.ApplyResources(this.clmDate, "clmDate");
			// 
			// clmProcessID
			// 
			resources.ApplyResources(this.clmProcessID, "clmProcessID");
			// 
			// clmDescription
			// 
			resources.ApplyResources(this.clmDescription, "clmDescription");
			// 
			// imgList_Large
			// 
			this.imgList_Large.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			resources.ApplyResources(this.imgList_Large, "imgList_Large");
			this.imgList_Large.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// EventsForm
			// 
			this.Controls.Add(this.lsvEvents);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.pnlTop);
			this.Name = "EventsForm";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.EventsForm_Load);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbo_Filter)).EndInit();
			this.pnl_Filter_Date.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbo_Details)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing keeps the node's refresh event from calling back into a disposed
				// control.
				this.RemoveEventHandler();

				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public BaseNode ContextNode
		{
			get
			{
				return this.contextNode;
			}
			// Detaches from the old node before replacing it. A value that is not an EventsNode
			// leaves contextNode null and returns with the list untouched. Otherwise the filter is
			// reset before the first read, so a new node always starts unfiltered.
			set
			{
				this.RemoveEventHandler();
				this.contextNode = value as EventsNode;
				if (this.contextNode == null)
				{
					return;
				}

				this.ResetFilter();

				this.AddEventHandler();

				DoRefresh();

				// Assigning a sorter makes the ListView re-sort, so the freshly filled list is
				// shown descending by the date column.
				this.lsvEvents.ListViewItemSorter = new ListViewItemComparer(2, SortOrder.Descending);
				this.sortOrder[2] = SortOrder.Descending;
			}
		}

		/// <summary>
		/// Removing a newly created delegate works because delegates with the same target and
		/// method compare equal.
		/// </summary>
		private void RemoveEventHandler()
		{
			if (this.contextNode != null)
			{
				this.contextNode.OnRefreshEvent -= new System.EventHandler(this.contextNode_OnRefreshEvent);
			}
		}

		private void AddEventHandler()
		{
			if (this.contextNode != null)
			{
				this.contextNode.OnRefreshEvent += new System.EventHandler(this.contextNode_OnRefreshEvent);
			}
		}

		/// <summary>
		/// Rereads the file with the current filter settings and restores the default
		/// date-descending sort.
		/// </summary>
		private void contextNode_OnRefreshEvent(object sender, System.EventArgs e)
		{
			DoRefresh();

			this.lsvEvents.ListViewItemSorter = new ListViewItemComparer(2, SortOrder.Descending);
			this.sortOrder[2] = SortOrder.Descending;
		}

		/// <summary>
		/// Requires a non-null contextNode, because it reads that node's EventLogFileName. The
		/// finally block restores the cursor even if reading the file throws.
		/// </summary>
		private void DoRefresh()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				FilterCondition[] filterConditions = this.CreateFilterConditions();
				FilteredEventFileEnumerator eventFileEnumerator = new FilteredEventFileEnumerator(this.contextNode.EventLogFileName, filterConditions);
				this.FillListView(eventFileEnumerator);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Ranges are widened before any Value is assigned, because a DateTimePicker rejects a
		/// Value outside MinDate..MaxDate. The time pickers are pinned to a fixed day, so only
		/// their time of day is used; here that spans midnight to 23:59:59.
		/// </summary>
		private void ResetFilter()
		{
			this.chk_Filter_Information.Checked = true;
			this.chk_Filter_Warning.Checked = true;
			this.chk_Filter_Error.Checked = true;

			this.chk_Filter_Date.Checked = false;
			this.chk_FilterProcessID.Checked = false;

			this.txt_Filter_ProcessID.Text = string.Empty;

			this.dtp_Filter_DateFrom.MinDate = new System.DateTime(1999, 1, 1);
			this.dtp_Filter_DateFrom.MaxDate = System.Windows.Forms.DateTimePicker.MaximumDateTime;
			this.dtp_Filter_DateTo.MaxDate = System.Windows.Forms.DateTimePicker.MaximumDateTime;
			this.dtp_Filter_DateTo.MinDate = new System.DateTime(1999, 1, 1);

			this.dtp_Filter_TimeFrom.MinDate = new System.DateTime(1999, 1, 1);
			this.dtp_Filter_TimeFrom.MaxDate = new System.DateTime(2010, 12, 31);
			this.dtp_Filter_TimeTo.MinDate = new System.DateTime(1999, 1, 1);
			this.dtp_Filter_TimeTo.MaxDate = new System.DateTime(2010, 12, 31);

			this.dtp_Filter_DateFrom.Value = System.DateTime.Now;
			this.dtp_Filter_DateTo.Value = System.DateTime.Now;
			this.dtp_Filter_TimeFrom.Value = new System.DateTime(1999, 1, 1, 0, 0, 0);
			this.dtp_Filter_TimeTo.Value = new System.DateTime(1999, 1, 1, 23, 59, 59);
		}

		/// <summary>
		/// Builds one condition per active filter and returns an empty array when none apply, so
		/// the enumerator then yields every entry.
		/// </summary>
		private FilterCondition[] CreateFilterConditions()
		{
			ArrayList conditions = new ArrayList();

			// No level condition is added when all three boxes are ticked. Because
			// chk_Filter_Type_CheckedChanged keeps at least one box ticked, the mask built below
			// is never left with no level.
			if (!this.chk_Filter_Information.Checked || !this.chk_Filter_Error.Checked || !this.chk_Filter_Warning.Checked)
			{
				LogLevel logLevels = LogLevel.None;

				if (this.chk_Filter_Error.Checked)
				{
					// Each checked level is XORed in exactly once, which sets its flag. For
					// example, Error and Info ticked gives Error ^ Info.
					logLevels ^= LogLevel.Error;
				}

				if (this.chk_Filter_Warning.Checked)
				{
					logLevels ^= LogLevel.Warning;
				}

				if (this.chk_Filter_Information.Checked)
				{
					logLevels ^= LogLevel.Info;
				}

				conditions.Add(new FilterCondition(ConditionType.LevelIn, logLevels));
			}

			if (this.chk_Filter_Date.Checked)
			{
				System.DateTime dateFrom = this.dtp_Filter_DateFrom.Value;
				System.DateTime timeFrom = this.dtp_Filter_TimeFrom.Value;
				System.DateTime dateTo = this.dtp_Filter_DateTo.Value;
				System.DateTime timeTo = this.dtp_Filter_TimeTo.Value;

				// Combines the calendar day of each date picker with the time of day of the
				// matching time picker. For example, From day D with time 08:30:00 gives D
				// 08:30:00, and To day D with time 23:59:59 covers the rest of that day.
				System.DateTime from = new System.DateTime(dateFrom.Year, dateFrom.Month, dateFrom.Day, timeFrom.Hour, timeFrom.Minute, timeFrom.Second);
				System.DateTime to = new System.DateTime(dateTo.Year, dateTo.Month, dateTo.Day, timeTo.Hour, timeTo.Minute, timeTo.Second);

				conditions.Add(new FilterCondition(ConditionType.DateBetween, from, to));
			}

			if (this.chk_FilterProcessID.Checked)
			{
				// The raw text is passed on as typed; this method does not parse or validate it.
				string processId = this.txt_Filter_ProcessID.Text;
				conditions.Add(new FilterCondition(ConditionType.ProcessId, processId));
			}

			if (conditions.Count > 0)
			{
				return (FilterCondition[])conditions.ToArray(typeof(FilterCondition));
			}
			return new FilterCondition[0];
		}

		/// <summary>
		/// BeginUpdate and EndUpdate suppress repainting while rows are added, and the finally
		/// block ensures EndUpdate runs even if the enumerator throws.
		/// </summary>
		private void FillListView(FilteredEventFileEnumerator eventFileEnumerator)
		{
			try
			{
				this.lsvEvents.BeginUpdate();
				this.lsvEvents.Items.Clear();
				while (eventFileEnumerator.MoveNext())
				{
					System.Windows.Forms.ListViewItem item;
					switch (eventFileEnumerator.Current.LogLevel)
					{
						case LogLevel.Error:
							item = new System.Windows.Forms.ListViewItem(Resource_Error.GetString(), 0);
							break;

						case LogLevel.Warning:
							item = new System.Windows.Forms.ListViewItem(Resource_Warning.GetString(), 1);
							break;

						case LogLevel.Info:
							item = new System.Windows.Forms.ListViewItem(Resource_Information.GetString(), 2);
							break;

						// Entries whose level is not Error, Warning or Info get no row at all.
						default:
							continue;
					}
					// The entry is kept in Tag so selection can show full details without
					// rereading the file.
					item.Tag = eventFileEnumerator.Current;
					if (eventFileEnumerator.Current.Category != null)
					{
						// Subitems are added in column order: category, local creation time,
						// process ID and message. A null category becomes an empty cell so later
						// cells stay in their columns.
						item.SubItems.Add(eventFileEnumerator.Current.Category);
					}
					else
					{
						item.SubItems.Add(string.Empty);
					}
					System.DateTime created = eventFileEnumerator.Current.Created.ToLocalTime();
					item.SubItems.Add(created.ToString());
					item.SubItems.Add(eventFileEnumerator.Current.ProcessId);
					item.SubItems.Add(eventFileEnumerator.Current.Message);

					this.lsvEvents.Items.Add(item);
				}
			}
			finally
			{
				this.lsvEvents.EndUpdate();
			}
		}

		/// <summary>
		/// Produces one "key: value" line per attribute, each ending in a newline, or an empty
		/// string when there are no keys.
		/// </summary>
		private string CreateAttributeDescription(StringDictionary attributes)
		{
			string result = string.Empty;

			if (attributes.Keys.Count == 0)
			{
				return result;
			}

			foreach (string key in attributes.Keys)
			{
				result = string.Concat(result, key, ": ", attributes[key], System.Environment.NewLine);
			}

			return result;
		}

		/// <summary>
		/// A null entry clears every detail field. Otherwise empty or null category, process ID,
		/// machine and user values show the not-available text, and a missing exception message
		/// shows as empty.
		/// </summary>
		private void RefreshDetails(LoggingEntry loggingEntry)
		{
			if (loggingEntry != null)
			{
				switch (loggingEntry.LogLevel)
				{
					case LogLevel.Error:
						this.txt_Details_Type.Text = Resource_Error.GetString();
						// Large indices 1 to 3 are used here because index 0 holds the filter
						// icon.
						this.pbo_Details.Image = this.imgList_Large.Images[1];
						break;

					case LogLevel.Warning:
						this.txt_Details_Type.Text = Resource_Warning.GetString();
						this.pbo_Details.Image = this.imgList_Large.Images[2];
						break;

					case LogLevel.Info:
						this.txt_Details_Type.Text = Resource_Information.GetString();
						this.pbo_Details.Image = this.imgList_Large.Images[3];
						break;

					default:
						loggingEntry = null;
						break;
				}
				// Date and time are shown separately in short local formats, whereas the list
				// shows the full local ToString value.
				System.DateTime created = loggingEntry.Created.ToLocalTime();
				this.txt_Details_Date.Text = created.ToShortDateString();
				this.txt_Details_Time.Text = created.ToShortTimeString();
				if (loggingEntry.Category == null || loggingEntry.Category == string.Empty)
				{
					this.txt_Details_Category.Text = Resource_NotAvailable.GetString();
				}
				else
				{
					this.txt_Details_Category.Text = loggingEntry.Category;
				}
				this.txt_Details_Description.Text = loggingEntry.Message;

				if (loggingEntry.ExceptionWrapper != null && loggingEntry.ExceptionWrapper.Message != null)
				{
					this.txt_Details_Error.Text = loggingEntry.ExceptionWrapper.Message;
				}
				else
				{
					this.txt_Details_Error.Text = string.Empty;
				}

				if (loggingEntry.ProcessId == null || loggingEntry.ProcessId == string.Empty)
				{
					this.txt_Details_ProcessID.Text = Resource_NotAvailable.GetString();
				}
				else
				{
					this.txt_Details_ProcessID.Text = loggingEntry.ProcessId;
				}
				if (loggingEntry.MachineName == null || loggingEntry.MachineName == string.Empty)
				{
					this.txt_Details_Computer.Text = Resource_NotAvailable.GetString();
				}
				else
				{
					this.txt_Details_Computer.Text = loggingEntry.MachineName;
				}
				if (loggingEntry.UserName == null || loggingEntry.UserName == string.Empty)
				{
					this.txt_Details_User.Text = Resource_NotAvailable.GetString();
				}
				else
				{
					this.txt_Details_User.Text = loggingEntry.UserName;
				}
				this.txt_Details_CustomCategories.Text = this.CreateAttributeDescription(loggingEntry.Attributes);
			}
			if (loggingEntry == null)
			{
				this.txt_Details_Type.Text = string.Empty;
				this.txt_Details_Date.Text = string.Empty;
				this.txt_Details_Time.Text = string.Empty;
				this.txt_Details_Category.Text = string.Empty;
				this.txt_Details_Description.Text = string.Empty;
				this.txt_Details_Error.Text = string.Empty;
				this.txt_Details_ProcessID.Text = string.Empty;
				this.txt_Details_Computer.Text = string.Empty;
				this.txt_Details_User.Text = string.Empty;
				this.txt_Details_CustomCategories.Text = string.Empty;
			}
		}

		private void ShowServerMessage()
		{
			string message = Resource_LostServerException_Text.GetString();
			if (((ServerNode)this.contextNode.ParentNode.ParentNode).ServerModel.CheckServer())
			{
				message = Resource_LostServerExceptionCloseMMC_Text.GetString();
			}
			this.contextNode.Snapin.ShowMessageBox(message, Resource_LostServerException_Caption.GetString(), LANSANIA.MMC.Library.MessageBoxButtons.OK, MessageBoxIcons.Exclamation);
		}

		/// <summary>
		/// Clears all filters, rereads the file and returns to the default descending date sort,
		/// dropping any order chosen by clicking a column.
		/// </summary>
		private void btn_Filter_Reset_Click(object sender, System.EventArgs e)
		{
			this.ResetFilter();
			this.DoRefresh();

			this.lsvEvents.ListViewItemSorter = new ListViewItemComparer(2, SortOrder.Descending);
			this.sortOrder[2] = SortOrder.Descending;
		}

		/// <summary>
		/// Rereads using the current filter settings and leaves the assigned sorter as it is.
		/// </summary>
		private void btn_Filter_Apply_Click(object sender, System.EventArgs e)
		{
			this.DoRefresh();
		}

		/// <summary>
		/// MultiSelect is off, so at most one row is selected. When the selection is empty, as
		/// during a refresh, the details are cleared.
		/// </summary>
		private void lsvEvents_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.lsvEvents.SelectedItems.Count > 0)
			{
				this.RefreshDetails(this.lsvEvents.SelectedItems[0].Tag as LoggingEntry);
				return;
			}
			this.RefreshDetails(null);
		}

		/// <summary>
		/// Clicking a column that is unsorted or ascending switches it to Descending; clicking
		/// again switches it to Ascending. For example, a first click on Category sorts descending
		/// and a second sorts ascending. The date column's current order is also passed to the
		/// comparer.
		/// </summary>
		private void lsvEvents_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (this.sortOrder[e.Column] == SortOrder.Ascending || this.sortOrder[e.Column] == SortOrder.None)
			{
				this.sortOrder[e.Column] = SortOrder.Descending;
			}
			else
			{
				this.sortOrder[e.Column] = SortOrder.Ascending;
			}
			this.lsvEvents.ListViewItemSorter = new ListViewItemComparer(e.Column, this.sortOrder[e.Column], this.sortOrder[2]);
		}

		/// <summary>
		/// If the change would leave no level ticked, the box just cleared is ticked again. The
		/// CheckedChanged event this re-raises then finds a box ticked and stops.
		/// </summary>
		private void chk_Filter_Type_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!this.chk_Filter_Error.Checked && !this.chk_Filter_Information.Checked && !this.chk_Filter_Warning.Checked)
			{
				System.Windows.Forms.CheckBox checkbox = (System.Windows.Forms.CheckBox)sender;
				checkbox.Checked = true;
			}
		}

		/// <summary>
		/// Runs on Load and replaces the designer's header and filter colors with the branding
		/// background and fore colors.
		/// </summary>
		private void EventsForm_Load(object sender, System.EventArgs e)
		{
			Color backColor = BrandingResource_BackgroundColor.GetColor();
			Color foreColor = BrandingResource_ForeColor.GetColor();

			this.pnlTop.BackColor = backColor;
			this.lblHeaderTitle.BackColor = backColor;
			this.lblHeaderTitle.ForeColor = foreColor;
			this.chk_Filter_Information.ForeColor = foreColor;
			this.chk_Filter_Warning.ForeColor = foreColor;
			this.chk_Filter_Error.ForeColor = foreColor;
			this.chk_Filter_Date.ForeColor = foreColor;
			this.lbl_Filter_DateFrom.ForeColor = foreColor;
			this.lbl_Filter_DateTo.ForeColor = foreColor;
			this.lbl_Filter_TimeFrom.ForeColor = foreColor;
			this.lbl_Filter_TimeTo.ForeColor = foreColor;
			this.chk_FilterProcessID.ForeColor = foreColor;
		}
	}
}
