using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportModel
{
	/// <summary>
	/// Wizard page choosing the zip file the export writes; stored in Settings under "ZipFileName".
	/// Next is enabled once a file name whose folder exists is given.
	/// </summary>
	public class ExportLocationPage : WizardPageInterior
	{
		private TextBox tbFile = new TextBox();

		public ExportLocationPage()
		{
			this.Name = "ExportLocationPage";
			this.headerPicture.Image = LANSANIA.Branding.BrandingResource_Image_AIS_Medium.GetImage();
			this.titleLabel.Text = Resource_Wizard_ExportLocationPage_Title.GetString();
			this.subtitleLabel.Text = Resource_Wizard_ExportLocationPage_SubTitle.GetString();
			Label lblFile = new Label();
			lblFile.Text = Resource_Wizard_ExportModel_ExportFile.GetString();
			lblFile.Location = new Point(32, 80);
			lblFile.Size = new Size(100, 20);
			tbFile.Location = new Point(136, 78);
			tbFile.Size = new Size(260, 20);
			tbFile.TextChanged += new EventHandler(tbFile_TextChanged);
			Button btnBrowse = new Button();
			btnBrowse.Text = "...";
			btnBrowse.Location = new Point(404, 76);
			btnBrowse.Size = new Size(32, 23);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			Controls.AddRange(new Control[] { lblFile, tbFile, btnBrowse });
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			if (Settings.ContainsKey("ZipFileName"))
			{
				tbFile.Text = (string)Settings["ZipFileName"];
				Settings.Remove("ZipFileName");
			}
			SetButtons();
			return true;
		}

		protected override bool CheckEnabled()
		{
			string file = tbFile.Text.Trim();
			return file.Length > 0 && Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(file)));
		}

		public override string OnWizardNext()
		{
			Settings.Add("ZipFileName", Path.GetFullPath(tbFile.Text.Trim()));
			return base.OnWizardNext();
		}

		private void SetButtons()
		{
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		private void tbFile_TextChanged(object sender, EventArgs e)
		{
			SetButtons();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Zip (*.zip)|*.zip";
			dialog.FileName = tbFile.Text;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				tbFile.Text = dialog.FileName;
		}
	}
}
