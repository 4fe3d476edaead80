using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewProcess
{
    /// <summary>
    /// Wizard window for a new process: start, process component, name and completion. The
    /// CompletePage leaves the new ProcessModel under "ProcessModel".
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm()
        {
            this.Name = "WizardForm";
            this.Text = Resource_Wizard_Process_Caption.GetString();
            base.Controls.AddRange(new Control[] { new StartPage("Process"), new SelectionPage(), new ProcessNamePage(), new CompletePage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
