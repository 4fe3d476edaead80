using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportModel
{
    /// <summary>
    /// Wizard window exporting a model or a collection of models to a zip file: start, file and completion.
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm()
        {
            this.Name = "WizardForm";
            this.Text = Resource_Wizard_ExportModel_Caption.GetString();
            base.Controls.AddRange(new Control[] { new StartPage("ExportModel"), new ExportLocationPage(), new CompletePage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
