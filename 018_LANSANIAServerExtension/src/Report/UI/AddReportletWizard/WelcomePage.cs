using System;
using System.ComponentModel;

using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.Server.Extension.Report.UI.AddReportletWizard
{
	/// <summary>
	/// First page of the add reportlet wizard: tells what the wizard does.
	/// </summary>
	public class WelcomePage : WizardPageExterior
	{
		public WelcomePage()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(WelcomePage));
			resources.ApplyResources(this.titleLabel, "titleLabel");
			resources.ApplyResources(this.lblDescription, "lblDescription");
			Name = "WelcomePage";
		}

		public override bool OnSetActive()
		{
			SetWizardButtons(WizardButton.Next | WizardButton.Cancel);
			return base.OnSetActive();
		}
	}
}
