/*
 * Sets up the import-model wizard. The constructor runs the designer setup, which applies the
 * form's resources and hooks the Load handler, and then adds four pages to the form's controls.
 * When the form loads, it takes the medium application icon from the branding resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.Branding;
using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportModel
{
    public class WizardForm : WizardFormBase
    {

        private IContainer components = null;

        public WizardForm()
        {
            InitializeComponent();

            // The start page receives the "ImportModel" key, and the pages are added in this
            // order: start, import location, renaming, complete.
            base.Controls.AddRange(
                new Control[] 
                { 
                    new StartPage("ImportModel"), 
                    new ImportLocationPage(),
                    new RenamingPage(),
                    new CompletePage()
                }
                );
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
            this.SuspendLayout();
            //
            // WizardForm
            //
            resources.ApplyResources(this, "$this");
            this.Name = "WizardForm";
            this.Load += new System.EventHandler(this.WizardForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void WizardForm_Load(object sender, System.EventArgs e)
        {
            // This handler is attached to Load in InitializeComponent.
            this.Icon = Branding.BrandingResource_Icon_App_Medium.GetIcon();
        }

    }
}
