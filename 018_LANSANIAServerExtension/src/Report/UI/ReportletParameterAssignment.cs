/*
 * A modal WinForms dialog that edits how one integration method parameter of a reportlet item gets
 * its value: from a report parameter (optionally through a correlation), from a typed constant, or
 * from a functoid method that returns a value. On Load it takes the assignment object from the
 * reportlet item, stores a cloned snapshot, and fills the combo boxes from the report config, the
 * collaboration's correlations and the functoid contexts. It then enables or disables each source
 * depending on the parameter type. The event handlers write each UI change straight into that live
 * assignment object. OK validates the result, blanks the fields of the sources not chosen and
 * hands the object back through ExchangeParameterAssignment. Cancel, or any other close, hands
 * back a clone of the snapshot instead.
 */
namespace LANSANIA.Server.Extension.Report.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Resources;

    using LANSANIA.Server.Extension.Report.Resources;
    using LANSANIA.Adapter.Integration;
    using LANSANIA.Adapter.Integration.Runtime;
    using LANSANIA.Adapter.Data;
    using LANSANIA.Adapter.Data.Types;
    using LANSANIA.Adapter.Integration.Runtime.Context;
    using LANSANIA.Server.Definition.Models;
    using LANSANIA.Server.Definition.Models.Contexts;
    using LANSANIA.Branding;

    public class ReportletParameterAssignment : Form
    {
        private GroupBox groupBox1;
        private TextBox textBox2;
        private Label lblReportletName;
        private TextBox textBox1;
        private Label label1;
        private GroupBox grpParameterAssigment;
        private TextBox txtConstant;
        private RadioButton radioFunctoid;
        private CheckBox chkCorrelate;
        private ComboBox cmbCorrelations;
        private ComboBox cmbReportParameter;
        private ComboBox cmbFunctoids;
        private RadioButton radioParameter;
        private RadioButton radioConst;
        private Label lblDialoglDescription;
        private Button btnCancel;
        private Button btnOk;

        /// <summary>
        /// Item whose assignment is read in Load and written back through
        /// ExchangeParameterAssignment on OK, on Cancel and on a non-OK close.
        /// </summary>
        ReportConfig.ReportletItem reportletItem;
        /// <summary>
        /// Key passed to GetParameterAssignment in Load to pick which parameter's assignment this
        /// dialog edits.
        /// </summary>
        string integrationMethodParam;
        /// <summary>
        /// Live assignment that every handler mutates; it stays null until Load runs, so the
        /// handlers depend on Load having run first.
        /// </summary>
        ReportConfig.ParameterAssignment parameterAssignment;
        /// <summary>
        /// Clone taken in Load before any UI change, used to undo edits when the dialog is not
        /// closed with OK.
        /// </summary>
        ReportConfig.ParameterAssignment parameterAssignmentRollback;
        /// <summary>
        /// Supplies the correlation infos, including the name lookup used to preselect a
        /// correlation, and the application and entity infos for the reportlet's entity.
        /// </summary>
        CollaborationReferenceInfo collaborationReferenceInfo;
        /// <summary>
        /// Provides ParameterList for the parameter combo and ConvertParameter, which decides type
        /// compatibility for report parameters and for functoid return types.
        /// </summary>
        ReportConfig config;
        /// <summary>
        /// Its CollaborationContext.FunctoidContexts is walked in Load to offer functoid methods.
        /// </summary>
        IReportContext reportContext;
        private System.ComponentModel.Container components;
        
        ///<summary>
        ///Initialisiert eine neue Instance von ReportAssignmentDlg
        ///<param id="reportletItem">ReportletItem an das die Parameter zugeordnet werden sollen.</param>
        ///<param id="integrationMethodParam">Name des IntegrationParameters.</param>
        ///<param id="config">ReportConfiguration des aktuellen Reportingelements.</param>
        ///</summary>
        public ReportletParameterAssignment(ref ReportConfig.ReportletItem reportletItem, string integrationMethodParam, CollaborationReferenceInfo collaborationReferenceInfo, ReportConfig config, IReportContext reportContext)
        {
            // Controls are created here, but nothing is read from the fields until the Load event,
            // so storing them after InitializeComponent is enough.
            InitializeComponent();

            // Only the object reference is kept; the dialog never assigns to the ref parameter, so
            // the caller's variable is unchanged and edits reach the caller through the shared
            // object.
            this.reportletItem = reportletItem;
            this.integrationMethodParam = integrationMethodParam;
            this.collaborationReferenceInfo = collaborationReferenceInfo;
            this.reportContext = reportContext;
            this.config = config;
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            // Managed components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is called from the constructor to initialize your form.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportletParameterAssignment));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lblReportletName = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpParameterAssigment = new System.Windows.Forms.GroupBox();
            this.txtConstant = new System.Windows.Forms.TextBox();
            this.radioFunctoid = new System.Windows.Forms.RadioButton();
            this.chkCorrelate = new System.Windows.Forms.CheckBox();
            this.cmbCorrelations = new System.Windows.Forms.ComboBox();
            this.cmbReportParameter = new System.Windows.Forms.ComboBox();
            this.cmbFunctoids = new System.Windows.Forms.ComboBox();
            this.radioParameter = new System.Windows.Forms.RadioButton();
            this.radioConst = new System.Windows.Forms.RadioButton();
            this.lblDialoglDescription = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.grpParameterAssigment.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
            this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
            this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.lblReportletName);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
            this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            // textBox2
            // 
            this.textBox2.AccessibleDescription = resources.GetString("textBox2.AccessibleDescription");
            this.textBox2.AccessibleName = resources.GetString("textBox2.AccessibleName");
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBox2.Anchor")));
            this.textBox2.AutoSize = ((bool)(resources.GetObject("textBox2.AutoSize")));
            this.textBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBox2.BackgroundImage")));
            this.textBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBox2.Dock")));
            this.textBox2.Enabled = ((bool)(resources.GetObject("textBox2.Enabled")));
            this.textBox2.Font = ((System.Drawing.Font)(resources.GetObject("textBox2.Font")));
            this.textBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBox2.ImeMode")));
            this.textBox2.Location = ((System.Drawing.Point)(resources.GetObject("textBox2.Location")));
            this.textBox2.MaxLength = ((int)(resources.GetObject("textBox2.MaxLength")));
            this.textBox2.Multiline = ((bool)(resources.GetObject("textBox2.Multiline")));
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = ((char)(resources.GetObject("textBox2.PasswordChar")));
            this.textBox2.ReadOnly = true;
            this.textBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBox2.RightToLeft")));
            this.textBox2.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBox2.ScrollBars")));
            this.textBox2.Size = ((System.Drawing.Size)(resources.GetObject("textBox2.Size")));
            this.textBox2.TabIndex = ((int)(resources.GetObject("textBox2.TabIndex")));
            this.textBox2.TabStop = false;
            this.textBox2.Text = resources.GetString("textBox2.Text");
            this.textBox2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBox2.TextAlign")));
            this.textBox2.Visible = ((bool)(resources.GetObject("textBox2.Visible")));
            this.textBox2.WordWrap = ((bool)(resources.GetObject("textBox2.WordWrap")));
            // 
            // lblReportletName
            // 
            this.lblReportletName.AccessibleDescription = resources.GetString("lblReportletName.AccessibleDescription");
            this.lblReportletName.AccessibleName = resources.GetString("lblReportletName.AccessibleName");
            this.lblReportletName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReportletName.Anchor")));
            this.lblReportletName.AutoSize = ((bool)(resources.GetObject("lblReportletName.AutoSize")));
            this.lblReportletName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReportletName.Dock")));
            this.lblReportletName.Enabled = ((bool)(resources.GetObject("lblReportletName.Enabled")));
            this.lblReportletName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblReportletName.Font = ((System.Drawing.Font)(resources.GetObject("lblReportletName.Font")));
            this.lblReportletName.Image = ((System.Drawing.Image)(resources.GetObject("lblReportletName.Image")));
            this.lblReportletName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportletName.ImageAlign")));
            this.lblReportletName.ImageIndex = ((int)(resources.GetObject("lblReportletName.ImageIndex")));
            this.lblReportletName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReportletName.ImeMode")));
            this.lblReportletName.Location = ((System.Drawing.Point)(resources.GetObject("lblReportletName.Location")));
            this.lblReportletName.Name = "lblReportletName";
            this.lblReportletName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReportletName.RightToLeft")));
            this.lblReportletName.Size = ((System.Drawing.Size)(resources.GetObject("lblReportletName.Size")));
            this.lblReportletName.TabIndex = ((int)(resources.GetObject("lblReportletName.TabIndex")));
            this.lblReportletName.Text = resources.GetString("lblReportletName.Text");
            this.lblReportletName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportletName.TextAlign")));
            this.lblReportletName.Visible = ((bool)(resources.GetObject("lblReportletName.Visible")));
            // 
            // textBox1
            // 
            this.textBox1.AccessibleDescription = resources.GetString("textBox1.AccessibleDescription");
            this.textBox1.AccessibleName = resources.GetString("textBox1.AccessibleName");
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBox1.Anchor")));
            this.textBox1.AutoSize = ((bool)(resources.GetObject("textBox1.AutoSize")));
            this.textBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBox1.BackgroundImage")));
            this.textBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBox1.Dock")));
            this.textBox1.Enabled = ((bool)(resources.GetObject("textBox1.Enabled")));
            this.textBox1.Font = ((System.Drawing.Font)(resources.GetObject("textBox1.Font")));
            this.textBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBox1.ImeMode")));
            this.textBox1.Location = ((System.Drawing.Point)(resources.GetObject("textBox1.Location")));
            this.textBox1.MaxLength = ((int)(resources.GetObject("textBox1.MaxLength")));
            this.textBox1.Multiline = ((bool)(resources.GetObject("textBox1.Multiline")));
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = ((char)(resources.GetObject("textBox1.PasswordChar")));
            this.textBox1.ReadOnly = true;
            this.textBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBox1.RightToLeft")));
            this.textBox1.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBox1.ScrollBars")));
            this.textBox1.Size = ((System.Drawing.Size)(resources.GetObject("textBox1.Size")));
            this.textBox1.TabIndex = ((int)(resources.GetObject("textBox1.TabIndex")));
            this.textBox1.TabStop = false;
            this.textBox1.Text = resources.GetString("textBox1.Text");
            this.textBox1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBox1.TextAlign")));
            this.textBox1.Visible = ((bool)(resources.GetObject("textBox1.Visible")));
            this.textBox1.WordWrap = ((bool)(resources.GetObject("textBox1.WordWrap")));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            // grpParameterAssigment
            // 
            this.grpParameterAssigment.AccessibleDescription = resources.GetString("grpParameterAssigment.AccessibleDescription");
            this.grpParameterAssigment.AccessibleName = resources.GetString("grpParameterAssigment.AccessibleName");
            this.grpParameterAssigment.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpParameterAssigment.Anchor")));
            this.grpParameterAssigment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpParameterAssigment.BackgroundImage")));
            this.grpParameterAssigment.Controls.Add(this.txtConstant);
            this.grpParameterAssigment.Controls.Add(this.radioFunctoid);
            this.grpParameterAssigment.Controls.Add(this.chkCorrelate);
            this.grpParameterAssigment.Controls.Add(this.cmbCorrelations);
            this.grpParameterAssigment.Controls.Add(this.cmbReportParameter);
            this.grpParameterAssigment.Controls.Add(this.cmbFunctoids);
            this.grpParameterAssigment.Controls.Add(this.radioParameter);
            this.grpParameterAssigment.Controls.Add(this.radioConst);
            this.grpParameterAssigment.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpParameterAssigment.Dock")));
            this.grpParameterAssigment.Enabled = ((bool)(resources.GetObject("grpParameterAssigment.Enabled")));
            this.grpParameterAssigment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpParameterAssigment.Font = ((System.Drawing.Font)(resources.GetObject("grpParameterAssigment.Font")));
            this.grpParameterAssigment.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpParameterAssigment.ImeMode")));
            this.grpParameterAssigment.Location = ((System.Drawing.Point)(resources.GetObject("grpParameterAssigment.Location")));
            this.grpParameterAssigment.Name = "grpParameterAssigment";
            this.grpParameterAssigment.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpParameterAssigment.RightToLeft")));
            this.grpParameterAssigment.Size = ((System.Drawing.Size)(resources.GetObject("grpParameterAssigment.Size")));
            this.grpParameterAssigment.TabIndex = ((int)(resources.GetObject("grpParameterAssigment.TabIndex")));
            this.grpParameterAssigment.TabStop = false;
            this.grpParameterAssigment.Text = resources.GetString("grpParameterAssigment.Text");
            this.grpParameterAssigment.Visible = ((bool)(resources.GetObject("grpParameterAssigment.Visible")));
            // 
            // txtConstant
            // 
            this.txtConstant.AccessibleDescription = resources.GetString("txtConstant.AccessibleDescription");
            this.txtConstant.AccessibleName = resources.GetString("txtConstant.AccessibleName");
            this.txtConstant.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtConstant.Anchor")));
            this.txtConstant.AutoSize = ((bool)(resources.GetObject("txtConstant.AutoSize")));
            this.txtConstant.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtConstant.BackgroundImage")));
            this.txtConstant.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtConstant.Dock")));
            this.txtConstant.Enabled = ((bool)(resources.GetObject("txtConstant.Enabled")));
            this.txtConstant.Font = ((System.Drawing.Font)(resources.GetObject("txtConstant.Font")));
            this.txtConstant.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtConstant.ImeMode")));
            this.txtConstant.Location = ((System.Drawing.Point)(resources.GetObject("txtConstant.Location")));
            this.txtConstant.MaxLength = ((int)(resources.GetObject("txtConstant.MaxLength")));
            this.txtConstant.Multiline = ((bool)(resources.GetObject("txtConstant.Multiline")));
            this.txtConstant.Name = "txtConstant";
            this.txtConstant.PasswordChar = ((char)(resources.GetObject("txtConstant.PasswordChar")));
            this.txtConstant.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtConstant.RightToLeft")));
            this.txtConstant.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtConstant.ScrollBars")));
            this.txtConstant.Size = ((System.Drawing.Size)(resources.GetObject("txtConstant.Size")));
            this.txtConstant.TabIndex = ((int)(resources.GetObject("txtConstant.TabIndex")));
            this.txtConstant.Text = resources.GetString("txtConstant.Text");
            this.txtConstant.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtConstant.TextAlign")));
            this.txtConstant.Visible = ((bool)(resources.GetObject("txtConstant.Visible")));
            this.txtConstant.WordWrap = ((bool)(resources.GetObject("txtConstant.WordWrap")));
            this.txtConstant.TextChanged += new System.EventHandler(this.txtConstant_TextChanged);
            // 
            // radioFunctoid
            // 
            this.radioFunctoid.AccessibleDescription = resources.GetString("radioFunctoid.AccessibleDescription");
            this.radioFunctoid.AccessibleName = resources.GetString("radioFunctoid.AccessibleName");
            this.radioFunctoid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioFunctoid.Anchor")));
            this.radioFunctoid.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioFunctoid.Appearance")));
            this.radioFunctoid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioFunctoid.BackgroundImage")));
            this.radioFunctoid.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFunctoid.CheckAlign")));
            this.radioFunctoid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioFunctoid.Dock")));
            this.radioFunctoid.Enabled = ((bool)(resources.GetObject("radioFunctoid.Enabled")));
            this.radioFunctoid.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioFunctoid.FlatStyle")));
            this.radioFunctoid.Font = ((System.Drawing.Font)(resources.GetObject("radioFunctoid.Font")));
            this.radioFunctoid.Image = ((System.Drawing.Image)(resources.GetObject("radioFunctoid.Image")));
            this.radioFunctoid.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFunctoid.ImageAlign")));
            this.radioFunctoid.ImageIndex = ((int)(resources.GetObject("radioFunctoid.ImageIndex")));
            this.radioFunctoid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioFunctoid.ImeMode")));
            this.radioFunctoid.Location = ((System.Drawing.Point)(resources.GetObject("radioFunctoid.Location")));
            this.radioFunctoid.Name = "radioFunctoid";
            this.radioFunctoid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioFunctoid.RightToLeft")));
            this.radioFunctoid.Size = ((System.Drawing.Size)(resources.GetObject("radioFunctoid.Size")));
            this.radioFunctoid.TabIndex = ((int)(resources.GetObject("radioFunctoid.TabIndex")));
            this.radioFunctoid.Text = resources.GetString("radioFunctoid.Text");
            this.radioFunctoid.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioFunctoid.TextAlign")));
            this.radioFunctoid.Visible = ((bool)(resources.GetObject("radioFunctoid.Visible")));
            this.radioFunctoid.CheckedChanged += new System.EventHandler(this.OnFunctoidCheckedChanged);
            // 
            // chkCorrelate
            // 
            this.chkCorrelate.AccessibleDescription = resources.GetString("chkCorrelate.AccessibleDescription");
            this.chkCorrelate.AccessibleName = resources.GetString("chkCorrelate.AccessibleName");
            this.chkCorrelate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCorrelate.Anchor")));
            this.chkCorrelate.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCorrelate.Appearance")));
            this.chkCorrelate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCorrelate.BackgroundImage")));
            this.chkCorrelate.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCorrelate.CheckAlign")));
            this.chkCorrelate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCorrelate.Dock")));
            this.chkCorrelate.Enabled = ((bool)(resources.GetObject("chkCorrelate.Enabled")));
            this.chkCorrelate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCorrelate.FlatStyle")));
            this.chkCorrelate.Font = ((System.Drawing.Font)(resources.GetObject("chkCorrelate.Font")));
            this.chkCorrelate.Image = ((System.Drawing.Image)(resources.GetObject("chkCorrelate.Image")));
            this.chkCorrelate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCorrelate.ImageAlign")));
            this.chkCorrelate.ImageIndex = ((int)(resources.GetObject("chkCorrelate.ImageIndex")));
            this.chkCorrelate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCorrelate.ImeMode")));
            this.chkCorrelate.Location = ((System.Drawing.Point)(resources.GetObject("chkCorrelate.Location")));
            this.chkCorrelate.Name = "chkCorrelate";
            this.chkCorrelate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCorrelate.RightToLeft")));
            this.chkCorrelate.Size = ((System.Drawing.Size)(resources.GetObject("chkCorrelate.Size")));
            this.chkCorrelate.TabIndex = ((int)(resources.GetObject("chkCorrelate.TabIndex")));
            this.chkCorrelate.Text = resources.GetString("chkCorrelate.Text");
            this.chkCorrelate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCorrelate.TextAlign")));
            this.chkCorrelate.Visible = ((bool)(resources.GetObject("chkCorrelate.Visible")));
            this.chkCorrelate.CheckedChanged += new System.EventHandler(this.OnCorrelateCheckedChanged);
            // 
            // cmbCorrelations
            // 
            this.cmbCorrelations.AccessibleDescription = resources.GetString("cmbCorrelations.AccessibleDescription");
            this.cmbCorrelations.AccessibleName = resources.GetString("cmbCorrelations.AccessibleName");
            this.cmbCorrelations.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbCorrelations.Anchor")));
            this.cmbCorrelations.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbCorrelations.BackgroundImage")));
            this.cmbCorrelations.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbCorrelations.Dock")));
            this.cmbCorrelations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCorrelations.Enabled = ((bool)(resources.GetObject("cmbCorrelations.Enabled")));
            this.cmbCorrelations.Font = ((System.Drawing.Font)(resources.GetObject("cmbCorrelations.Font")));
            this.cmbCorrelations.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbCorrelations.ImeMode")));
            this.cmbCorrelations.IntegralHeight = ((bool)(resources.GetObject("cmbCorrelations.IntegralHeight")));
            this.cmbCorrelations.ItemHeight = ((int)(resources.GetObject("cmbCorrelations.ItemHeight")));
            this.cmbCorrelations.Items.AddRange(new object[] {
            resources.GetString("cmbCorrelations.Items"),
            resources.GetString("cmbCorrelations.Items1"),
            resources.GetString("cmbCorrelations.Items2"),
            resources.GetString("cmbCorrelations.Items3")});
            this.cmbCorrelations.Location = ((System.Drawing.Point)(resources.GetObject("cmbCorrelations.Location")));
            this.cmbCorrelations.MaxDropDownItems = ((int)(resources.GetObject("cmbCorrelations.MaxDropDownItems")));
            this.cmbCorrelations.MaxLength = ((int)(resources.GetObject("cmbCorrelations.MaxLength")));
            this.cmbCorrelations.Name = "cmbCorrelations";
            this.cmbCorrelations.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbCorrelations.RightToLeft")));
            this.cmbCorrelations.Size = ((System.Drawing.Size)(resources.GetObject("cmbCorrelations.Size")));
            this.cmbCorrelations.TabIndex = ((int)(resources.GetObject("cmbCorrelations.TabIndex")));
            this.cmbCorrelations.Text = resources.GetString("cmbCorrelations.Text");
            this.cmbCorrelations.Visible = ((bool)(resources.GetObject("cmbCorrelations.Visible")));
            this.cmbCorrelations.SelectedValueChanged += new System.EventHandler(this.cmbCorrelations_SelectedIndexChanged);
            this.cmbCorrelations.SelectedIndexChanged += new System.EventHandler(this.cmbCorrelations_SelectedIndexChanged);
            // 
            // cmbReportParameter
            // 
            this.cmbReportParameter.AccessibleDescription = resources.GetString("cmbReportParameter.AccessibleDescription");
            this.cmbReportParameter.AccessibleName = resources.GetString("cmbReportParameter.AccessibleName");
            this.cmbReportParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbReportParameter.Anchor")));
            this.cmbReportParameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbReportParameter.BackgroundImage")));
            this.cmbReportParameter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbReportParameter.Dock")));
            this.cmbReportParameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReportParameter.Enabled = ((bool)(resources.GetObject("cmbReportParameter.Enabled")));
            this.cmbReportParameter.Font = ((System.Drawing.Font)(resources.GetObject("cmbReportParameter.Font")));
            this.cmbReportParameter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbReportParameter.ImeMode")));
            this.cmbReportParameter.IntegralHeight = ((bool)(resources.GetObject("cmbReportParameter.IntegralHeight")));
            this.cmbReportParameter.ItemHeight = ((int)(resources.GetObject("cmbReportParameter.ItemHeight")));
            this.cmbReportParameter.Location = ((System.Drawing.Point)(resources.GetObject("cmbReportParameter.Location")));
            this.cmbReportParameter.MaxDropDownItems = ((int)(resources.GetObject("cmbReportParameter.MaxDropDownItems")));
            this.cmbReportParameter.MaxLength = ((int)(resources.GetObject("cmbReportParameter.MaxLength")));
            this.cmbReportParameter.Name = "cmbReportParameter";
            this.cmbReportParameter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbReportParameter.RightToLeft")));
            this.cmbReportParameter.Size = ((System.Drawing.Size)(resources.GetObject("cmbReportParameter.Size")));
            this.cmbReportParameter.TabIndex = ((int)(resources.GetObject("cmbReportParameter.TabIndex")));
            this.cmbReportParameter.Text = resources.GetString("cmbReportParameter.Text");
            this.cmbReportParameter.Visible = ((bool)(resources.GetObject("cmbReportParameter.Visible")));
            this.cmbReportParameter.SelectedIndexChanged += new System.EventHandler(this.cmbReportParameter_SelectedIndexChanged);
            // 
            // cmbFunctoids
            // 
            this.cmbFunctoids.AccessibleDescription = resources.GetString("cmbFunctoids.AccessibleDescription");
            this.cmbFunctoids.AccessibleName = resources.GetString("cmbFunctoids.AccessibleName");
            this.cmbFunctoids.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbFunctoids.Anchor")));
            this.cmbFunctoids.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbFunctoids.BackgroundImage")));
            this.cmbFunctoids.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbFunctoids.Dock")));
            this.cmbFunctoids.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFunctoids.Enabled = ((bool)(resources.GetObject("cmbFunctoids.Enabled")));
            this.cmbFunctoids.Font = ((System.Drawing.Font)(resources.GetObject("cmbFunctoids.Font")));
            this.cmbFunctoids.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbFunctoids.ImeMode")));
            this.cmbFunctoids.IntegralHeight = ((bool)(resources.GetObject("cmbFunctoids.IntegralHeight")));
            this.cmbFunctoids.ItemHeight = ((int)(resources.GetObject("cmbFunctoids.ItemHeight")));
            this.cmbFunctoids.Location = ((System.Drawing.Point)(resources.GetObject("cmbFunctoids.Location")));
            this.cmbFunctoids.MaxDropDownItems = ((int)(resources.GetObject("cmbFunctoids.MaxDropDownItems")));
            this.cmbFunctoids.MaxLength = ((int)(resources.GetObject("cmbFunctoids.MaxLength")));
            this.cmbFunctoids.Name = "cmbFunctoids";
            this.cmbFunctoids.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbFunctoids.RightToLeft")));
            this.cmbFunctoids.Size = ((System.Drawing.Size)(resources.GetObject("cmbFunctoids.Size")));
            this.cmbFunctoids.TabIndex = ((int)(resources.GetObject("cmbFunctoids.TabIndex")));
            this.cmbFunctoids.Text = resources.GetString("cmbFunctoids.Text");
            this.cmbFunctoids.Visible = ((bool)(resources.GetObject("cmbFunctoids.Visible")));
            this.cmbFunctoids.SelectedIndexChanged += new System.EventHandler(this.cmbFunctoids_SelectedIndexChanged);
            // 
            // radioParameter
            // 
            this.radioParameter.AccessibleDescription = resources.GetString("radioParameter.AccessibleDescription");
            this.radioParameter.AccessibleName = resources.GetString("radioParameter.AccessibleName");
            this.radioParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioParameter.Anchor")));
            this.radioParameter.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioParameter.Appearance")));
            this.radioParameter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioParameter.BackgroundImage")));
            this.radioParameter.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioParameter.CheckAlign")));
            this.radioParameter.Checked = true;
            this.radioParameter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioParameter.Dock")));
            this.radioParameter.Enabled = ((bool)(resources.GetObject("radioParameter.Enabled")));
            this.radioParameter.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioParameter.FlatStyle")));
            this.radioParameter.Font = ((System.Drawing.Font)(resources.GetObject("radioParameter.Font")));
            this.radioParameter.Image = ((System.Drawing.Image)(resources.GetObject("radioParameter.Image")));
            this.radioParameter.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioParameter.ImageAlign")));
            this.radioParameter.ImageIndex = ((int)(resources.GetObject("radioParameter.ImageIndex")));
            this.radioParameter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioParameter.ImeMode")));
            this.radioParameter.Location = ((System.Drawing.Point)(resources.GetObject("radioParameter.Location")));
            this.radioParameter.Name = "radioParameter";
            this.radioParameter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioParameter.RightToLeft")));
            this.radioParameter.Size = ((System.Drawing.Size)(resources.GetObject("radioParameter.Size")));
            this.radioParameter.TabIndex = ((int)(resources.GetObject("radioParameter.TabIndex")));
            this.radioParameter.TabStop = true;
            this.radioParameter.Text = resources.GetString("radioParameter.Text");
            this.radioParameter.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioParameter.TextAlign")));
            this.radioParameter.Visible = ((bool)(resources.GetObject("radioParameter.Visible")));
            this.radioParameter.CheckedChanged += new System.EventHandler(this.OnParameterCheckedChanged);
            // 
            // radioConst
            // 
            this.radioConst.AccessibleDescription = resources.GetString("radioConst.AccessibleDescription");
            this.radioConst.AccessibleName = resources.GetString("radioConst.AccessibleName");
            this.radioConst.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioConst.Anchor")));
            this.radioConst.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioConst.Appearance")));
            this.radioConst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioConst.BackgroundImage")));
            this.radioConst.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioConst.CheckAlign")));
            this.radioConst.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioConst.Dock")));
            this.radioConst.Enabled = ((bool)(resources.GetObject("radioConst.Enabled")));
            this.radioConst.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioConst.FlatStyle")));
            this.radioConst.Font = ((System.Drawing.Font)(resources.GetObject("radioConst.Font")));
            this.radioConst.Image = ((System.Drawing.Image)(resources.GetObject("radioConst.Image")));
            this.radioConst.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioConst.ImageAlign")));
            this.radioConst.ImageIndex = ((int)(resources.GetObject("radioConst.ImageIndex")));
            this.radioConst.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioConst.ImeMode")));
            this.radioConst.Location = ((System.Drawing.Point)(resources.GetObject("radioConst.Location")));
            this.radioConst.Name = "radioConst";
            this.radioConst.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioConst.RightToLeft")));
            this.radioConst.Size = ((System.Drawing.Size)(resources.GetObject("radioConst.Size")));
            this.radioConst.TabIndex = ((int)(resources.GetObject("radioConst.TabIndex")));
            this.radioConst.Text = resources.GetString("radioConst.Text");
            this.radioConst.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioConst.TextAlign")));
            this.radioConst.Visible = ((bool)(resources.GetObject("radioConst.Visible")));
            this.radioConst.CheckedChanged += new System.EventHandler(this.OnConstantCheckedChanged);
            // 
            // lblDialoglDescription
            // 
            this.lblDialoglDescription.AccessibleDescription = resources.GetString("lblDialoglDescription.AccessibleDescription");
            this.lblDialoglDescription.AccessibleName = resources.GetString("lblDialoglDescription.AccessibleName");
            this.lblDialoglDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDialoglDescription.Anchor")));
            this.lblDialoglDescription.AutoSize = ((bool)(resources.GetObject("lblDialoglDescription.AutoSize")));
            this.lblDialoglDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDialoglDescription.Dock")));
            this.lblDialoglDescription.Enabled = ((bool)(resources.GetObject("lblDialoglDescription.Enabled")));
            this.lblDialoglDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDialoglDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblDialoglDescription.Font")));
            this.lblDialoglDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblDialoglDescription.Image")));
            this.lblDialoglDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDialoglDescription.ImageAlign")));
            this.lblDialoglDescription.ImageIndex = ((int)(resources.GetObject("lblDialoglDescription.ImageIndex")));
            this.lblDialoglDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDialoglDescription.ImeMode")));
            this.lblDialoglDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblDialoglDescription.Location")));
            this.lblDialoglDescription.Name = "lblDialoglDescription";
            this.lblDialoglDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDialoglDescription.RightToLeft")));
            this.lblDialoglDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblDialoglDescription.Size")));
            this.lblDialoglDescription.TabIndex = ((int)(resources.GetObject("lblDialoglDescription.TabIndex")));
            this.lblDialoglDescription.Text = resources.GetString("lblDialoglDescription.Text");
            this.lblDialoglDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDialoglDescription.TextAlign")));
            this.lblDialoglDescription.Visible = ((bool)(resources.GetObject("lblDialoglDescription.Visible")));
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
            this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
            this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
            this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
            this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
            this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
            this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
            this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
            this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
            this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
            this.btnCancel.Text = resources.GetString("btnCancel.Text");
            this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
            this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
            this.btnCancel.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = resources.GetString("btnOk.AccessibleDescription");
            this.btnOk.AccessibleName = resources.GetString("btnOk.AccessibleName");
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOk.Anchor")));
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOk.Dock")));
            this.btnOk.Enabled = ((bool)(resources.GetObject("btnOk.Enabled")));
            this.btnOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOk.FlatStyle")));
            this.btnOk.Font = ((System.Drawing.Font)(resources.GetObject("btnOk.Font")));
            this.btnOk.Image = ((System.Drawing.Image)(resources.GetObject("btnOk.Image")));
            this.btnOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.ImageAlign")));
            this.btnOk.ImageIndex = ((int)(resources.GetObject("btnOk.ImageIndex")));
            this.btnOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOk.ImeMode")));
            this.btnOk.Location = ((System.Drawing.Point)(resources.GetObject("btnOk.Location")));
            this.btnOk.Name = "btnOk";
            this.btnOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOk.RightToLeft")));
            this.btnOk.Size = ((System.Drawing.Size)(resources.GetObject("btnOk.Size")));
            this.btnOk.TabIndex = ((int)(resources.GetObject("btnOk.TabIndex")));
            this.btnOk.Text = resources.GetString("btnOk.Text");
            this.btnOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOk.TextAlign")));
            this.btnOk.Visible = ((bool)(resources.GetObject("btnOk.Visible")));
            this.btnOk.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // ReportletParameterAssignment
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpParameterAssigment);
            this.Controls.Add(this.lblDialoglDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ReportletParameterAssignment";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.ReportletParameterAssignment_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnDialogClosing);
            this.groupBox1.ResumeLayout(false);
            this.grpParameterAssigment.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region EventHandler

        /// <summary>
        /// Runs on both check and uncheck. The assignment type is set only when the radio becomes
        /// checked, while the enabled state of the parameter controls follows the radio either way.
        /// </summary>
        private void OnParameterCheckedChanged(object sender, System.EventArgs e)
        {
            bool check = radioParameter.Checked;
            if (radioParameter.Checked)
            {
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Parameter;
            }
            cmbReportParameter.Enabled = check;
            chkCorrelate.Enabled = check;
            // The correlation combo needs both the parameter source and the correlate box, so
            // unchecking either one disables it.
            cmbCorrelations.Enabled = (check && chkCorrelate.Checked);
        }
        
        /// <summary>
        /// Unchecking clears CorrelationName at once. Checking copies the name of the current combo
        /// selection, if any, but leaves CorrelationInverted untouched; that flag is written only
        /// by cmbCorrelations_SelectedIndexChanged.
        /// </summary>
        private void OnCorrelateCheckedChanged(object sender, System.EventArgs e)
        {
            bool check = chkCorrelate.Checked;
            cmbCorrelations.Enabled = check;
            if (!check)
            {
                parameterAssignment.CorrelationName = "";
                return;
            }

            CorrelationItem objectItem = cmbCorrelations.SelectedItem as CorrelationItem;
            if (objectItem != null)
            {
                parameterAssignment.CorrelationName = objectItem.Name;
            }
        }
      
        /// <summary>
        /// Mirrors the parameter handler: the text box follows the radio, and the type is set only
        /// on check.
        /// </summary>
        private void OnConstantCheckedChanged(object sender, System.EventArgs e)
        {
            bool isChecked = radioConst.Checked;
            txtConstant.Enabled = isChecked;
            if (radioConst.Checked)
            {
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Constant;
            }
        }
        
        /// <summary>
        /// Same pattern for the functoid source and its combo.
        /// </summary>
        private void OnFunctoidCheckedChanged(object sender, System.EventArgs e)
        {
            bool isChecked = radioFunctoid.Checked;
            cmbFunctoids.Enabled = isChecked;
            if (radioFunctoid.Checked)
            {
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Functoid;
            }
        }
        
        private void OnOkClicked(object sender, System.EventArgs e)
        {
            // All three radios can be unchecked when Load disabled the only available source, so
            // the assignment is then marked as not assigned.
            if (radioConst.Checked == false && radioFunctoid.Checked == false && radioParameter.Checked == false)
            {
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.NotAssigned;
            }
            // If validation fails the dialog stays open and nothing is handed back, although the
            // live object already holds the user's edits.
            if (this.validation())
            {
                // Blanks every source that is not selected so that only one is stored. For a
                // constant, for example, Parameter becomes null and CorrelationName and
                // FunctoidName become empty, while ConstantAssignment is kept.
                if (!radioParameter.Checked)
                {
                    parameterAssignment.Parameter = null;
                    parameterAssignment.CorrelationName = "";
                }
                if (!radioConst.Checked)
                {
                    parameterAssignment.ConstantAssignment = "";
                }
                if (!radioFunctoid.Checked)
                {
                    parameterAssignment.FunctoidName = "";
                }
                
                reportletItem.ExchangeParameterAssignment(parameterAssignment);
                
                // Setting OK before Close makes OnDialogClosing skip its rollback.
                DialogResult = DialogResult.OK;    // return OK_clicked on close.
                Close();    // close the Dialog.
            }
        }
        
        private void OnCancelClicked(object sender, System.EventArgs e)
        {
            // A fresh clone is handed back, so the snapshot object itself is never shared with the
            // reportlet item. The Close below runs OnDialogClosing, which restores the snapshot
            // once more because the result is Cancel.
            parameterAssignment = (ReportConfig.ParameterAssignment)parameterAssignmentRollback.Clone();
            reportletItem.ExchangeParameterAssignment(parameterAssignment);
            DialogResult = DialogResult.Cancel;    // return Cancel on close.
            Close();    // close the Dialog.
        }

        /// <summary>
        /// Also runs after OK and Cancel. The null check covers a close that happens before Load
        /// has taken the snapshot.
        /// </summary>
        private void OnDialogClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any close that is not OK, including the window close box, restores the load-time
            // snapshot.
            if (DialogResult != DialogResult.OK && parameterAssignmentRollback != null)
            {
                parameterAssignment = (ReportConfig.ParameterAssignment)parameterAssignmentRollback.Clone();
                reportletItem.ExchangeParameterAssignment(parameterAssignment);
            }
        }
        #endregion                

        private void ReportletParameterAssignment_Load(object sender, System.EventArgs e)
        {

            // The snapshot must be cloned before any control change below, because setting
            // controls fires handlers that already write into the assignment.
            parameterAssignment = reportletItem.GetParameterAssignment(integrationMethodParam);
            parameterAssignmentRollback = (ReportConfig.ParameterAssignment)parameterAssignment.Clone();
            // Removes the placeholder items that InitializeComponent loaded from resources, so the
            // combos list only real correlations and parameters.
            cmbCorrelations.Items.Clear();
            cmbReportParameter.Items.Clear();
            if (parameterAssignment.ReportParameterName != null && parameterAssignment.ReportParameterName != string.Empty)
            {
                textBox1.Text = parameterAssignment.ReportParameterName;
            }

            if (parameterAssignment.Type != null && parameterAssignment.Type != string.Empty)
            {
                textBox2.Text = parameterAssignment.Type;
            }
            // A new assignment defaults to the parameter source, or to a constant when the report
            // has no parameters to choose from.
            if (parameterAssignment.AssignmentType == ReportConfig.AssignmentType.NotAssigned)
            {
                //default
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Parameter;
                if (config.ParameterList.Count == 0)
                {
                    parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Constant;
                }
            }

            // The current parameter is added first and selected. Its correlation is looked up by
            // name and added with the stored inverted flag. These selections fire the combo and
            // checkbox handlers, which write the same values back.
            if (parameterAssignment.AssignmentType == ReportConfig.AssignmentType.Parameter)
            {
                chkCorrelate.Checked = false;
                if (parameterAssignment.Parameter != null)
                {
                    int index = cmbReportParameter.Items.Add(parameterAssignment.Parameter);
                    cmbReportParameter.SelectedIndex = index;
                    if (parameterAssignment.CorrelationName != null && parameterAssignment.CorrelationName != string.Empty)
                    {
                        CorrelationInfo correlationInfo = collaborationReferenceInfo.CollaborationInfo.CorrelationInfos[parameterAssignment.CorrelationName];
                        CorrelationItem item = new CorrelationItem(parameterAssignment.CorrelationName, correlationInfo.DisplayName, parameterAssignment.CorrelationInverted);
                        int index1 = cmbCorrelations.Items.Add(item);
                        cmbCorrelations.SelectedIndex = index1;
                        chkCorrelate.Checked = true;
                    }
                }
                // The designer already checks this radio, so this line may not raise
                // CheckedChanged.
                radioParameter.Checked = true;
            }
            
            string paramType;
            // Adds the remaining report parameters, skipping nulls, the one already added, and any
            // whose text matches the selected entry, so no parameter is listed twice.
            foreach (ReportConfig.Parameter key in config.ParameterList)
            {
                if (key != null && key != parameterAssignment.Parameter && key.ToString() != cmbReportParameter.Text.ToString())
                {
                    cmbReportParameter.Items.Add(key);
                }
            }
            
            // Without report parameters the parameter path is switched off. Checking radioConst
            // runs OnConstantCheckedChanged, which sets the type to Constant and enables the text
            // box.
            if (config.ParameterList.Count == 0)
            {
                radioParameter.Checked = false;
                radioParameter.Enabled = false;
                cmbCorrelations.Enabled = false;
                cmbReportParameter.Enabled = false;
                chkCorrelate.Enabled = false;
                radioConst.Checked = true;
            }
            else
            {
                // Correlation is offered only for int, string (and their Ais forms) and Identity
                // types. For Identity the combo is enabled right away. For int and string it stays
                // disabled until the correlate box is checked. Every other type turns correlation
                // off.
                if (parameterAssignment.Type != typeof(AisInt).FullName && parameterAssignment.Type != typeof(int).FullName && parameterAssignment.Type != typeof(AisString).FullName && parameterAssignment.Type != typeof(string).FullName && parameterAssignment.Type != typeof(Identity).FullName)
                {
                    chkCorrelate.Checked = false;
                    chkCorrelate.Enabled = false;
                    cmbCorrelations.Enabled = false;
                }
                else if (parameterAssignment.Type == typeof(Identity).FullName)
                {
                    cmbCorrelations.Enabled = true;
                }
                else
                {
                    cmbCorrelations.Enabled = false;
                }

                EntityInfo entityInfo = collaborationReferenceInfo.CollaborationInfo.ApplicationInfos[reportletItem.ApplicationName].EntityInfos[reportletItem.EntityName];
                // For each configured correlation, the reportlet entity's identity provider name
                // is compared with the correlation's source and target providers. A source match
                // is added as inverted and a target match as not inverted, so a correlation
                // matching both appears twice. Correlations already selected or named on the
                // reportlet item are skipped.
                foreach (CorrelationInfo objCorrelationInfo in collaborationReferenceInfo.CollaborationInfo.CorrelationInfos)
                {
                    if (objCorrelationInfo.IsConfigured)
                    {
                        try
                        {
                            CorrelationBase objCorrelationReference = (CorrelationBase)objCorrelationInfo.Reference;
                            IIdentityProvider srcIdentityProvider = objCorrelationReference.SourceIdentityProvider;
                            IIdentityProvider tgtIdentityProvider = objCorrelationReference.TargetIdentityProvider;
                            if (srcIdentityProvider != null && tgtIdentityProvider != null)
                            {
                                if (srcIdentityProvider.IdentityProviderName.Equals(((EntityBase)entityInfo.Reference).IdentityProvider.IdentityProviderName))
                                {
                                    if (objCorrelationInfo.Name != parameterAssignment.CorrelationName && objCorrelationInfo.Name != reportletItem.CorrelationName)
                                    {
                                        CorrelationItem item = new CorrelationItem(objCorrelationInfo.Name, objCorrelationInfo.DisplayName, true);
                                        cmbCorrelations.Items.Add(item);
                                    }
                                }
                                if (tgtIdentityProvider.IdentityProviderName.Equals(((EntityBase)entityInfo.Reference).IdentityProvider.IdentityProviderName))
                                {
                                    if (objCorrelationInfo.Name != parameterAssignment.CorrelationName && objCorrelationInfo.Name != reportletItem.CorrelationName)
                                    {
                                        CorrelationItem item = new CorrelationItem(objCorrelationInfo.Name, objCorrelationInfo.DisplayName, false);
                                        cmbCorrelations.Items.Add(item);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // With no usable correlation, the correlate controls are disabled and unchecked;
                // unchecking clears CorrelationName through its handler.
                if (cmbCorrelations.Items.Count == 0)
                {
                    cmbCorrelations.Enabled = false;
                    chkCorrelate.Checked = false;
                    chkCorrelate.Enabled = false;
                }
            }

            // Identity, document and document-collection parameters cannot take a typed constant,
            // so the constant source is disabled for them.
            if (parameterAssignment.Type == typeof(Identity).FullName || parameterAssignment.Type == typeof(AisDocument).FullName || parameterAssignment.Type == typeof(AisDocumentCollection).FullName)
            {
                radioConst.Checked = false;
                radioConst.Enabled = false;
                txtConstant.Enabled = false;
            }
            else if (parameterAssignment.AssignmentType == ReportConfig.AssignmentType.Constant)
            {
                if (parameterAssignment.ConstantAssignment != null && parameterAssignment.ConstantAssignment != string.Empty)
                {
                    // Setting the text raises txtConstant_TextChanged, which writes the same value
                    // back into ConstantAssignment.
                    txtConstant.Text = parameterAssignment.ConstantAssignment;
                }
                radioConst.Checked = true;
            }
            
            try
            {
                // Only methods whose single parameter context is the return value are offered, and
                // only if that return type equals the parameter type or ConvertParameter accepts
                // it. A functoid Dates with method Today gets the key "Dates.Today", and its label
                // is the method display name followed by the functoid display name in parentheses.
                foreach (FunctoidContext objFunctoidContext in reportContext.CollaborationContext.FunctoidContexts)
                {
                    foreach (IntegrationMethodContext objIntegrationMethodContext in objFunctoidContext.IntegrationMethodContexts)
                    {
                        if (objIntegrationMethodContext.IntegrationParameterContexts.Count == 1 && objIntegrationMethodContext.IntegrationParameterContexts[0].IsRetval)
                        {
                            paramType = parameterAssignment.Type;
                            
                            // Exact type comparison
                            if (objIntegrationMethodContext.IntegrationParameterContexts[0].Type.FullName == paramType || this.config.ConvertParameter(objIntegrationMethodContext.IntegrationParameterContexts[0].Type.FullName, paramType))
                            {
                                FunctoidItem item = new FunctoidItem(objFunctoidContext.Name + "." + objIntegrationMethodContext.Name, objIntegrationMethodContext.DisplayName + " (" + objFunctoidContext.DisplayName + ")");
                                int index = cmbFunctoids.Items.Add(item);
                                if (parameterAssignment.AssignmentType  == ReportConfig.AssignmentType.Functoid &&
                                    parameterAssignment.FunctoidName != null && parameterAssignment.FunctoidName != string.Empty &&
                                    parameterAssignment.FunctoidName == objFunctoidContext.Name + "." + objIntegrationMethodContext.Name)
                                {
                                    // Selecting the item already raises
                                    // cmbFunctoids_SelectedIndexChanged, which checks
                                    // radioFunctoid and sets the type to Functoid before the next
                                    // line runs.
                                    cmbFunctoids.SelectedIndex = index;
                                    radioFunctoid.Checked = true;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {}
            // When the walk found nothing, or failed before adding any item (errors are swallowed
            // above), the functoid source is disabled.
            if (cmbFunctoids.Items.Count == 0)
            {
                radioFunctoid.Checked = false;
                radioFunctoid.Enabled = false;
                cmbFunctoids.Enabled = false;
            }

            // Set at the end of Load, this replaces the icon loaded from resources in
            // InitializeComponent.
            this.Icon = BrandingResource_Icon_App_Medium.GetIcon();
            
        }
        
        private void cmbReportParameter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (radioParameter.Checked)
            {
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Parameter;
            }
            // Takes the selected report parameter even when another source is chosen; OnOkClicked
            // later blanks it if the parameter source is not selected.
            parameterAssignment.Parameter = cmbReportParameter.SelectedItem as ReportConfig.Parameter;
        }
        
        private void txtConstant_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every keystroke, so the constant is kept as raw text, and its format is
            // checked only in validation.
            parameterAssignment.ConstantAssignment = txtConstant.Text;
        }

        /// <summary>
        /// CheckedTypeName, the constant or the parameter checked ?
        /// </summary>
        public bool validation()
        {
            // Konstanten überprüfen.
            if (radioConst.Checked)
            {
                // Each matching type check converts the text only to test that it parses, and
                // throws away the result. For CLR types the text is always converted, so empty
                // text fails; for the Ais forms empty text is allowed. For example, Int32 with ""
                // fails, AisInt with "" passes, "12a" fails both, and Byte with "256" overflows
                // and fails. Convert uses the current culture for dates and numbers.
                try
                {
                    if (parameterAssignment.Type == typeof(System.Int32).FullName || parameterAssignment.Type == typeof(AisInt).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Int32).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToInt32(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.Int64).FullName || parameterAssignment.Type == typeof(AisLong).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Int64).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToInt64(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.DateTime).FullName || parameterAssignment.Type == typeof(AisDateTime).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.DateTime).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToDateTime(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.Boolean).FullName || parameterAssignment.Type == typeof(AisBoolean).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Boolean).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToBoolean(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.Byte).FullName || parameterAssignment.Type == typeof(AisByte).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Byte).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToByte(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.Decimal).FullName || parameterAssignment.Type == typeof(AisDecimal).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Decimal).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToDecimal(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.Double).FullName || parameterAssignment.Type == typeof(AisDouble).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Double).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToDouble(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.String).FullName || parameterAssignment.Type == typeof(AisString).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.String).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToString(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.Single).FullName || parameterAssignment.Type == typeof(AisSingle).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Single).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToSingle(txtConstant.Text);
                        }
                    }

                    if (parameterAssignment.Type == typeof(System.Int16).FullName || parameterAssignment.Type == typeof(AisShort).FullName)
                    {
                        if ((parameterAssignment.Type == typeof(System.Int16).FullName) || (txtConstant.Text != null && txtConstant.Text != string.Empty))
                        {
                            System.Convert.ToInt16(txtConstant.Text);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any parse or overflow error shows the invalid-constant message and keeps the
                    // dialog open.
                    MessageBox.Show(Res.GetString("ReportletParameter.ConstantInvalid"), Res.GetString("ReportletParameter.ConstantInvalid.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            
            // Reportparameter überprüfen.
            if (radioParameter.Checked)
            {
                // A report parameter is valid only if config.ConvertParameter accepts converting
                // its Ais parameter type to the assignment's type; having no selected parameter
                // counts as invalid.
                bool convert;
                if (parameterAssignment.Parameter != null)
                {
                    ReportConfig.ReportAisParameterType paramType = parameterAssignment.Parameter.ReportAisParameterType;
                    string parameterType = parameterAssignment.Type;
                    convert = config.ConvertParameter(paramType, parameterType);
                }
                else
                {
                    convert = false;
                }

                if (!convert)
                {   
                    MessageBox.Show(Res.GetString("ReportletParameter.ParameterInvalid"), Res.GetString("ReportletParameter.ParameterInvalid.Caption"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return convert;
            }
            // Functoid and unassigned choices get no further check here.
            return true;

        }

        /// <summary>
        /// Wired to both SelectedValueChanged and SelectedIndexChanged, so it runs twice for each
        /// change. Both runs write the same values: the correlation name and its inverted flag from
        /// the selected item.
        /// </summary>
        private void cmbCorrelations_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (radioParameter.Checked)
            {
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Parameter;
            }
            CorrelationItem objectItem = cmbCorrelations.SelectedItem as CorrelationItem;
            if (objectItem != null)
            {
                parameterAssignment.CorrelationName = objectItem.Name;
                parameterAssignment.CorrelationInverted = objectItem.CorrelationInverted;
            }
        }
        
        /// <summary>
        /// Picking a functoid also checks radioFunctoid, so choosing from the combo is enough to
        /// switch the source to Functoid through OnFunctoidCheckedChanged.
        /// </summary>
        private void cmbFunctoids_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (radioFunctoid.Checked)
            {
                parameterAssignment.AssignmentType = ReportConfig.AssignmentType.Functoid;
            }
            FunctoidItem objectItem = cmbFunctoids.SelectedItem as FunctoidItem;
            if (objectItem != null)
            {              
                parameterAssignment.FunctoidName = objectItem.Name;
                radioFunctoid.Checked = true;
            }
        }
    }
}
