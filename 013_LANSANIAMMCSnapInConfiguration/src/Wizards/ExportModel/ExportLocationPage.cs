/*
 * Lets the user name the zip file an export writes, typed in the box or picked in a save dialog,
 * and hands its full path to later pages in Settings under "ZipFileName". Activation moves a value
 * left by an earlier Next back into the box and removes it, so the Add in OnWizardNext does not
 * throw when the user comes back.
 */
using System;
using System.IO;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportModel
{
	/// <summary>
	/// Wizard page choosing the zip file the export writes; stored in Settings under "ZipFileName".
	/// Next is enabled once a file name whose folder exists is given.
	/// </summary>
	public class ExportLocationPage : FilePage
	{
		public ExportLocationPage() : base(LANSANIA.Branding.BrandingResource_Image_AIS_Medium.GetImage(), Resource_Wizard_ExportLocationPage_Title.GetString(),
			Resource_Wizard_ExportLocationPage_SubTitle.GetString(), Resource_Wizard_ExportModel_ExportFile.GetString(), 100)
		{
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
			// A relative name such as "out.zip" is resolved against the current directory before
			// its folder is checked.
			return file.Length > 0 && Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(file)));
		}

		public override string OnWizardNext()
		{
			Settings.Add("ZipFileName", Path.GetFullPath(tbFile.Text.Trim()));
			return base.OnWizardNext();
		}

		protected override void btnBrowse_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "Zip (*.zip)|*.zip";
			dialog.FileName = tbFile.Text;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				tbFile.Text = dialog.FileName;
		}
	}
}
