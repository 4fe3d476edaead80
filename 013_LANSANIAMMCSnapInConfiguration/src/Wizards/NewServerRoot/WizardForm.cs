using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewServerRoot
{
    /// <summary>
    /// Wizard window that chooses the server the root node connects to: the default local
    /// connection, or a server, port and URI (ServerNamePage, ServerDetailsPage, CompletionPage).
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm()
        {
            this.Name = "WizardForm";
            this.Text = Resource_Wizard_NewServerRoot_Caption.GetString();
            base.Controls.AddRange(new Control[] { new ServerNamePage(), new ServerDetailsPage(), new CompletionPage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
