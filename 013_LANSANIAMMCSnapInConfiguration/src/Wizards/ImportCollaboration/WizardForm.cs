using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportCollaboration
{
    /// <summary>
    /// Wizard window importing a collaboration from a zip file: start, file and name, options and completion. The CompletePage leaves the new CollaborationModel under "CollaborationModel".
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm()
        {
            this.Name = "WizardForm";
            this.Text = Resource_Wizard_ImportCollaboration_Caption.GetString();
            base.Controls.AddRange(new Control[] { new StartPage("ImportCollaboration"), new ImportLocationPage(), new ImportOptions(), new CompletePage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
