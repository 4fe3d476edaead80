using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards
{
	/// <summary>
	/// Wizard page asking the name and the description of the new item. They are stored in
	/// Settings under the page's name key ("Name" unless a wizard's page names another) and
	/// "Description". Next stays disabled while the name is empty.
	/// </summary>
	public class NamePage : WizardPageInterior
	{
		private string nameKey;
		private TextBox tbName = new TextBox();
		private TextBox tbDescription = new TextBox();

		public NamePage() : this("Name")
		{
		}

		protected NamePage(string nameKey)
		{
			this.nameKey = nameKey;
			this.Name = GetType().Name;
			this.headerPicture.Image = LANSANIA.Branding.BrandingResource_Image_AIS_Medium.GetImage();
			this.titleLabel.Text = Resource_Wizard_NamePage_Title.GetString();
			this.subtitleLabel.Text = Resource_Wizard_NamePage_SubTitle.GetString();

			Label lblName = new Label();
			lblName.Text = Resource_Wizard_NamePage_Name.GetString();
			lblName.Location = new Point(32, 80);
			lblName.Size = new Size(120, 20);
			tbName.Location = new Point(160, 78);
			tbName.Size = new Size(300, 20);
			tbName.TextChanged += new EventHandler(tbName_TextChanged);
			Label lblDescription = new Label();
			lblDescription.Text = Resource_Wizard_NamePage_Description.GetString();
			lblDescription.Location = new Point(32, 112);
			lblDescription.Size = new Size(120, 20);
			tbDescription.Location = new Point(160, 110);
			tbDescription.Size = new Size(300, 120);
			tbDescription.Multiline = true;
			Controls.AddRange(new Control[] { lblName, tbName, lblDescription, tbDescription });
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;

			// Values stored by an earlier Next are shown again and removed, so the Adds in
			// OnWizardNext do not throw when the user comes back.
			if (Settings.ContainsKey(nameKey))
			{
				tbName.Text = (string)Settings[nameKey];
				Settings.Remove(nameKey);
			}
			if (Settings.ContainsKey("Description"))
			{
				tbDescription.Text = (string)Settings["Description"];
				Settings.Remove("Description");
			}
			SetButtons();
			return true;
		}

		protected override bool CheckEnabled()
		{
			return tbName.Text.Trim().Length > 0;
		}

		public override string OnWizardNext()
		{
			Settings.Add(nameKey, tbName.Text.Trim());
			Settings.Add("Description", tbDescription.Text);
			return base.OnWizardNext();
		}

		private void SetButtons()
		{
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		private void tbName_TextChanged(object sender, EventArgs e)
		{
			SetButtons();
		}
	}
}
