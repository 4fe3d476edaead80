using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportCollaboration
{
	/// <summary>
	/// Wizard page choosing the exported collaboration (a zip file) and the name it gets here
	/// ("ImportFile", "CollaborationName"). Leaving the page unpacks the archive into a temporary
	/// folder ("TempFolderName").
	/// </summary>
	public class ImportLocationPage : FilePage
	{
		private TextBox tbName = new TextBox();

		public ImportLocationPage() : base(Resource_Image_Collaboration_Large.GetImage(), Resource_Wizard_ImportLocationPage_Title.GetString(),
			Resource_Wizard_ImportLocationPage_SubTitle.GetString(), Resource_Wizard_ImportCollaboration_ImportFolder.GetString(), 120)
		{
			Label lblName = new Label();
			lblName.Text = Resource_Wizard_ImportCollaboration_CollaborationName.GetString();
			lblName.Location = new Point(32, 112);
			lblName.Size = new Size(120, 20);
			tbName.Location = new Point(156, 110);
			tbName.Size = new Size(240, 20);
			tbName.TextChanged += new EventHandler(tbFile_TextChanged);
			Controls.AddRange(new Control[] { lblName, tbName });
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			Settings.Remove("ImportFile");
			Settings.Remove("CollaborationName");
			SetButtons();
			return true;
		}

		protected override bool CheckEnabled()
		{
			return File.Exists(tbFile.Text.Trim()) && tbName.Text.Trim().Length > 0;
		}

		/// <summary>
		/// Unpacks the archive before the page is left; an archive that can't be unpacked keeps
		/// the wizard on this page.
		/// </summary>
		public override bool OnKillActive()
		{
			ServerModel serverModel = (ServerModel)Settings["ServerModel"];
			string tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			if (new ZipWrapper(serverModel.LogManager).GetCollaborationName(tbFile.Text.Trim(), tempFolder) == null)
			{
				MessageBox.Show(this, Resource_Wizard_ImportCollaboration_CompletePage_CouldntImport.GetString(),
					Resource_Wizard_ImportCollaboration_CompletePage_CouldntImportCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			Settings["TempFolderName"] = tempFolder;
			return base.OnKillActive();
		}

		public override string OnWizardNext()
		{
			Settings["ImportFile"] = tbFile.Text.Trim();
			Settings["CollaborationName"] = tbName.Text.Trim();
			if (!Settings.ContainsKey("ClearLogs"))
				Settings["ClearLogs"] = false;
			return base.OnWizardNext();
		}

		protected override void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "Zip (*.zip)|*.zip";
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			tbFile.Text = dialog.FileName;
			// The collaboration keeps the name of its archive unless the user types another.
			if (tbName.Text.Length == 0)
				tbName.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
		}
	}
}
