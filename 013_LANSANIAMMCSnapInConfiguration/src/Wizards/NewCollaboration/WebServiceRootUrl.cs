/*
 * Collects one value for the new-collaboration wizard and passes it on through Settings.
 * OnSetActive restores and removes a previously stored URL, and OnWizardNext adds the trimmed text
 * back, so each pass through the page leaves one "WebServiceRootUrl" entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration
{
	/// <summary>
	/// Wizard page asking the root URL under which the collaboration's processes are offered as
	/// web services; stored in Settings under "WebServiceRootUrl" (it may stay empty).
	/// </summary>
	public class WebServiceRootUrl : WizardPageInterior
	{
		private TextBox tbUrl = new TextBox();

		public WebServiceRootUrl()
		{
			this.Name = "WebServiceRootUrl";
			this.headerPicture.Image = Resource_Image_Collaboration_Large.GetImage();
			this.titleLabel.Text = Resource_Wizard_Collaboration_WebServiceRootUrl_Title.GetString();
			this.subtitleLabel.Text = Resource_Wizard_Collaboration_WebServiceRootUrl_SubTitle.GetString();
			Label lblUrl = new Label();
			lblUrl.Text = Resource_Wizard_Collaboration_WebServiceRootUrl_Url.GetString();
			lblUrl.Location = new Point(32, 80);
			lblUrl.Size = new Size(120, 20);
			tbUrl.Location = new Point(160, 78);
			tbUrl.Size = new Size(300, 20);
			Controls.AddRange(new Control[] { lblUrl, tbUrl });
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			if (Settings.ContainsKey("WebServiceRootUrl"))
			{
				tbUrl.Text = (string)Settings["WebServiceRootUrl"];
				Settings.Remove("WebServiceRootUrl");
			}
			// Unlike NamePage, this page applies no enabling test, so Next stays enabled whatever
			// the box holds.
			SetWizardButtons(WizardButton.Back | WizardButton.Next);
			return true;
		}

		public override string OnWizardNext()
		{
			// The text is trimmed, so a URL typed with surrounding spaces is stored without them.
			// The Remove in OnSetActive keeps this Add from meeting an existing key.
			Settings.Add("WebServiceRootUrl", tbUrl.Text.Trim());
			return base.OnWizardNext();
		}
	}
}
