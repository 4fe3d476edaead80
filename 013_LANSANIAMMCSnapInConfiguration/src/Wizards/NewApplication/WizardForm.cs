using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewApplication
{
    /// <summary>
    /// Wizard window for a new application: start, adapter, name, alert e-mail and completion.
    /// The CompletePage leaves the new ApplicationModel under "Application".
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm()
        {
            this.Name = "WizardForm";
            this.Text = Resource_Wizard_Application_Caption.GetString();
            base.Controls.AddRange(new Control[] { new StartPage("Application"), new SelectionPage(), new ApplicationNamePage(), new AdminMailPage(), new CompletePage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
