/*
 * Collects the reportlet's display name and description on one wizard page. On activation it fills
 * the name box from the first source that has a value: a name this page stored earlier, then the
 * chosen reportlet, then the integration method. Whatever is typed is written back to Settings on
 * both Next and Back. Next is enabled only while the trimmed name is non-empty, and every
 * keystroke re-checks this.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Extension.Report.UI.AddReportletWizard
{
	/// <summary>
	/// Asks for the display name and description of the new reportlet and stores them in the Settings
	/// "DisplayName" and "Description" that CompletePage reads. The name starts as the chosen
	/// reportlet's (or integration method's) name.
	/// </summary>
	public class NamePage : WizardPageInterior
	{
		private Label lblName;
		private TextBox txtName;
		private Label lblNotes;
		private TextBox txtDescription;

		public NamePage()
		{
			// ApplyResources reads each control's text and layout from the NamePage resources
			// under the given key, including the inherited title and subtitle labels.
			ComponentResourceManager resources = new ComponentResourceManager(typeof(NamePage));
			lblName = new Label();
			txtName = new TextBox();
			lblNotes = new Label();
			txtDescription = new TextBox();
			txtDescription.Multiline = true;
			lblName.Name = "lblName";
			txtName.Name = "txtName";
			lblNotes.Name = "lblNotes";
			txtDescription.Name = "txtDescription";
			resources.ApplyResources(this.titleLabel, "titleLabel");
			resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
			resources.ApplyResources(lblName, "lblName");
			resources.ApplyResources(txtName, "txtName");
			resources.ApplyResources(lblNotes, "lblNotes");
			resources.ApplyResources(txtDescription, "txtDescription");
			txtName.TextChanged += new EventHandler(OnNameChanged);
			Controls.AddRange(new Control[] { lblName, txtName, lblNotes, txtDescription });
			Name = "NamePage";
			headerPicture.Image = Resources.Res.GetObject("Image_Report_Large") as System.Drawing.Image;
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
			{
				return false;
			}
			// A stored DisplayName wins, so returning to this page shows what was typed before. If
			// no source has a value, the text box keeps its current text.
			if (Settings["DisplayName"] != null)
			{
				txtName.Text = (string)Settings["DisplayName"];
			}
			else if (Settings["Reportlet"] is ReportletInfo)
			{
				txtName.Text = ((ReportletInfo)Settings["Reportlet"]).DisplayName;
			}
			else if (Settings["IntegrationMethodName"] != null)
			{
				txtName.Text = (string)Settings["IntegrationMethodName"];
			}
			if (Settings["Description"] != null)
			{
				txtDescription.Text = (string)Settings["Description"];
			}
			SetButtons();
			return true;
		}

		public override string OnWizardNext()
		{
			// Storing before leaving in either direction keeps the entry when the user comes back
			// to this page.
			Store();
			return base.OnWizardNext();
		}

		public override string OnWizardBack()
		{
			Store();
			return base.OnWizardBack();
		}

		protected override bool CheckEnabled()
		{
			// A whitespace-only name counts as empty: "  " trims to length 0, which disables Next.
			return txtName.Text.Trim().Length > 0;
		}

		private void Store()
		{
			// Only the name is trimmed; the description is kept exactly as typed.
			Settings["DisplayName"] = txtName.Text.Trim();
			Settings["Description"] = txtDescription.Text;
		}

		private void SetButtons()
		{
			// Back always stays available. When there is no name, Disabled takes the place of
			// Next.
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
		}

		private void OnNameChanged(object sender, EventArgs e)
		{
			SetButtons();
		}
	}
}
