using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANSANIA.Branding;
using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.Server.Extension.Report.UI.AddReportletWizard
{
    /// <summary>
    /// Add reportlet wizard form.
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        #region ctor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WizardForm()
        {
            InitializeComponent();
            // Pages are listed in the order the wizard walks through them, from welcome to
            // completion.
            Controls.AddRange(new Control[]
                {
                    new WelcomePage(),
                    new SelectionPage(),
                    new SelectCorrelation(),
                    new SelectAssembly(),
                    new NamePage(),
                    new CompletePage()
                });
        }

        #endregion

        #region override

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check is needed.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // Always called, so the form and the added pages are still disposed.
            base.Dispose( disposing );
        }

        #endregion

        #region code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources=new ComponentResourceManager(typeof (WizardForm));
            SuspendLayout();

            resources.ApplyResources(this, "$this");
            Name = "WizardForm";
            Load += WizardForm_Load;

            ResumeLayout(false);
        }

        #endregion

        private void WizardForm_Load(object sender, EventArgs e)
        {
            // Set on Load, after InitializeComponent has applied the resources, so this icon
            // replaces any icon those resources set.
            Icon = BrandingResource_Icon_App_Medium.GetIcon();
        }
    }
}
