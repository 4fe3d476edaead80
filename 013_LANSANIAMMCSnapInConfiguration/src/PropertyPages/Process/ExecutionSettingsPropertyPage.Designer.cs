using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Toolkit;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Process {
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ExecutionSettingsPropertyPage: System.Windows.Forms.UserControl, IPropertyPageContext, IHelpProvider {
        private System.Windows.Forms.RadioButton rbtMta;
        private System.Windows.Forms.RadioButton rbtSta;
        private System.Windows.Forms.RadioButton rbtUnknown;
        private System.Windows.Forms.CheckBox chkExposeViaWebService;
        private System.Windows.Forms.Label lblApartmentState;
        protected LANSANIA.Adapter.Integration.UI.PropertyPage page;
        private System.Windows.Forms.GroupBox grpWebService;
        private System.Windows.Forms.GroupBox grpApartmentState;
        private System.Windows.Forms.RadioButton rbtThreadSafe;
        private System.Windows.Forms.RadioButton rbtNotThreadSafe;
        private System.Windows.Forms.Label lblMultiThreading;
        private System.Windows.Forms.GroupBox grpMultiThreading;
        private ProcessIntegrationMethodInfo processIntegrationMethodInfo;
        
        public ExecutionSettingsPropertyPage() {
            this.InitializeComponent();
        }
        
        private void InitializeComponent() {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ExecutionSettingsPropertyPage));
            this.grpWebService = new System.Windows.Forms.GroupBox();
            this.chkExposeViaWebService = new System.Windows.Forms.CheckBox();
            this.grpApartmentState = new System.Windows.Forms.GroupBox();
            this.lblApartmentState = new System.Windows.Forms.Label();
            this.rbtMta = new System.Windows.Forms.RadioButton();
            this.rbtSta = new System.Windows.Forms.RadioButton();
            this.rbtUnknown = new System.Windows.Forms.RadioButton();
            this.lblMultiThreading = new System.Windows.Forms.Label();
            this.rbtThreadSafe = new System.Windows.Forms.RadioButton();
            this.rbtNotThreadSafe = new System.Windows.Forms.RadioButton();
            this.grpMultiThreading = new System.Windows.Forms.GroupBox();
            this.grpWebService.SuspendLayout();
            this.grpApartmentState.SuspendLayout();
            this.grpMultiThreading.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.grpWebService, "grpWebService");
            this.grpWebService.Controls.Add(this.chkExposeViaWebService);
            this.grpWebService.Name = "grpWebService";
            this.grpWebService.TabStop = false;
            resources.ApplyResources(this.chkExposeViaWebService, "chkExposeViaWebService");
            this.chkExposeViaWebService.Name = "chkExposeViaWebService";
            this.chkExposeViaWebService.CheckedChanged += new System.EventHandler(this.chkExposeViaWebService_CheckedChanged);
            resources.ApplyResources(this.grpApartmentState, "grpApartmentState");
            this.grpApartmentState.Controls.Add(this.lblApartmentState);
            this.grpApartmentState.Controls.Add(this.rbtMta);
            this.grpApartmentState.Controls.Add(this.rbtSta);
            this.grpApartmentState.Controls.Add(this.rbtUnknown);
            this.grpApartmentState.Name = "grpApartmentState";
            this.grpApartmentState.TabStop = false;
            resources.ApplyResources(this.lblApartmentState, "lblApartmentState");
            this.lblApartmentState.Name = "lblApartmentState";
            resources.ApplyResources(this.rbtMta, "rbtMta");
            this.rbtMta.Name = "rbtMta";
            this.rbtMta.CheckedChanged += new System.EventHandler(this.apartmentState_CheckedChanged);
            resources.ApplyResources(this.rbtSta, "rbtSta");
            this.rbtSta.Name = "rbtSta";
            this.rbtSta.CheckedChanged += new System.EventHandler(this.apartmentState_CheckedChanged);
            resources.ApplyResources(this.rbtUnknown, "rbtUnknown");
            this.rbtUnknown.Name = "rbtUnknown";
            this.rbtUnknown.CheckedChanged += new System.EventHandler(this.apartmentState_CheckedChanged);
            resources.ApplyResources(this.lblMultiThreading, "lblMultiThreading");
            this.lblMultiThreading.Name = "lblMultiThreading";
            resources.ApplyResources(this.rbtThreadSafe, "rbtThreadSafe");
            this.rbtThreadSafe.Name = "rbtThreadSafe";
            this.rbtThreadSafe.CheckedChanged += new System.EventHandler(this.multithreading_CheckedChanged);
            resources.ApplyResources(this.rbtNotThreadSafe, "rbtNotThreadSafe");
            this.rbtNotThreadSafe.Name = "rbtNotThreadSafe";
            this.rbtNotThreadSafe.CheckedChanged += new System.EventHandler(this.multithreading_CheckedChanged);
            resources.ApplyResources(this.grpMultiThreading, "grpMultiThreading");
            this.grpMultiThreading.Controls.Add(this.rbtThreadSafe);
            this.grpMultiThreading.Controls.Add(this.rbtNotThreadSafe);
            this.grpMultiThreading.Controls.Add(this.lblMultiThreading);
            this.grpMultiThreading.Name = "grpMultiThreading";
            this.grpMultiThreading.TabStop = false;
            base.Controls.Add(this.grpMultiThreading);
            base.Controls.Add(this.grpWebService);
            base.Controls.Add(this.grpApartmentState);
            this.Name = "ExecutionSettingsPropertyPage";
            resources.ApplyResources(this, "$this");
            this.grpWebService.ResumeLayout(false);
            this.grpApartmentState.ResumeLayout(false);
            this.grpMultiThreading.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        string IHelpProvider.GetHelpFile {
            get {
                return ((this.page.BaseNode) as IHelpNode).HelpFile;
            }
        }
        string IHelpProvider.GetHelpLink {
            get {
                return ((this.page.BaseNode) as IHelpNode).HelpLink;
            }
        }
        public PropertyPage PropertyPage {
            get {
                return this.page;
            }
            set {
                this.page = value;
                this.page.OnApplyEvent += new System.EventHandler(this.onApply);
                this.page.OnInitializeFormEvent += new System.EventHandler(this.onInitForm);
            }
        }
        private void onInitForm(object sender, System.EventArgs e) {
            bool supportApartmentState = false;
            this.processIntegrationMethodInfo = (ProcessIntegrationMethodInfo) this.page.Settings["ProcessIntegrationMethodInfo"];
            supportApartmentState = ProcessInfoHelper.SupportApartmentState(this.processIntegrationMethodInfo);
            bool supportThreadSafety = ProcessInfoHelper.SupportThreadSafety(this.processIntegrationMethodInfo);
            if (supportApartmentState) {
                this.chkExposeViaWebService.Checked = this.processIntegrationMethodInfo.ExposeViaWebService;
                if (this.processIntegrationMethodInfo.ExecutionApartmentState == System.Threading.ApartmentState.MTA) {
                    this.rbtMta.Checked = true;
                } else if (this.processIntegrationMethodInfo.ExecutionApartmentState == System.Threading.ApartmentState.STA) {
                    this.rbtSta.Checked = true;
                } else {
                    this.rbtUnknown.Checked = true;
                }
                if (this.processIntegrationMethodInfo.IsThreadsafe) {
                    this.rbtThreadSafe.Checked = true;
                } else {
                    this.rbtNotThreadSafe.Checked = true;
                }
                this.grpWebService.Enabled = ProcessInfoHelper.IsExecutableViaWebService(this.processIntegrationMethodInfo);
                this.grpApartmentState.Enabled = ProcessInfoHelper.CanChangeApartmentState(this.processIntegrationMethodInfo);
                this.grpMultiThreading.Enabled = ProcessInfoHelper.CanChangeThreadSafety(this.processIntegrationMethodInfo);
            } else {
                this.chkExposeViaWebService.Checked = false;
                this.grpWebService.Enabled = false;
                this.grpMultiThreading.Visible = false;
                this.grpMultiThreading.Enabled = false;
                this.grpApartmentState.Visible = false;
                this.grpApartmentState.Enabled = false;
            }
        }
        
        private void onApply(object sender, System.EventArgs e) {
            if (this.grpWebService.Enabled) {
                this.processIntegrationMethodInfo.ExposeViaWebService = this.chkExposeViaWebService.Checked;
            }
            if (this.grpApartmentState.Enabled) {
                if (this.rbtMta.Checked) {
                    this.processIntegrationMethodInfo.ExecutionApartmentState = System.Threading.ApartmentState.MTA;
                } else if (this.rbtSta.Checked) {
                    this.processIntegrationMethodInfo.ExecutionApartmentState = System.Threading.ApartmentState.STA;
                } else {
                    this.processIntegrationMethodInfo.ExecutionApartmentState = System.Threading.ApartmentState.Unknown;
                }
                this.processIntegrationMethodInfo.ExecutionApartmentStateSetter = LANSANIA.Server.Definition.Models.SettingSource.GUI;
            }
            if (this.grpMultiThreading.Enabled) {
                this.processIntegrationMethodInfo.IsThreadsafe = this.rbtThreadSafe.Checked;
                this.processIntegrationMethodInfo.IsThreadsafeSetter = LANSANIA.Server.Definition.Models.SettingSource.GUI;
            }
            this.page.Settings["ProcessIntegrationMethodInfoChanged"] = true;
        }
        
        private void chkExposeViaWebService_CheckedChanged(object sender, System.EventArgs e) {
            this.page.ActivateApply();
        }
        
        private void apartmentState_CheckedChanged(object sender, System.EventArgs e) {
            this.page.ActivateApply();
        }
        
        private void multithreading_CheckedChanged(object sender, System.EventArgs e) {
            this.page.ActivateApply();
        }
    }
}
