using System;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewSchedule
{
    /// <summary>
    /// Wizard window for a new schedule: start, processes, name and completion. The CompletePage leaves the new ScheduleModel under "ScheduleModel".
    /// </summary>
    public class WizardForm : WizardFormBase
    {
        public WizardForm()
        {
            this.Name = "WizardForm";
            this.Text = Resource_Wizard_Schedule_Caption.GetString();
            base.Controls.AddRange(new Control[] { new StartPage("Schedule"), new ScheduleProcessesPage(), new ScheduleNamePage(), new CompletePage() });
        }

        protected override void OnLoad(EventArgs e)
        {
            this.Icon = LANSANIA.Branding.BrandingResource_Icon_App_Medium.GetIcon();
            base.OnLoad(e);
        }
    }
}
