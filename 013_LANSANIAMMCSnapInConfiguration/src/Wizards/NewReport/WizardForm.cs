using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewReport
{
    /// <summary>
    /// Wizard window for a new report: start, entity, name and completion. The CompletePage leaves the new ReportModel under "ReportModel".
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm()
        {
            this.Name = "WizardForm";
            this.Text = Resource_Wizard_Report_Caption.GetString();
            base.Controls.AddRange(new Control[] { new StartPage("Report"), new SelectionPage(), new ReportNamePage(), new CompletePage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
