using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod
{
    /// <summary>
    /// Wizard window for a new predefined method of a journal or a query: start, base method,
    /// parameter, operation types, name and completion.
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm(ComponentType componentType)
        {
            this.Name = "WizardForm";
            this.Text = componentType == ComponentType.Journals
                ? Resource_Wizard_PredefinedMethods_New_JournalMethod_Caption.GetString()
                : Resource_Wizard_PredefinedMethods_New_QueryMethod_Caption.GetString();
            base.Controls.AddRange(new Control[] { new StartPage("PredefinedMethod"), new SelectMethodPage(), new SelectTokenPage(), new OperationTypePage(), new MethodNamePage(), new CompletePage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
