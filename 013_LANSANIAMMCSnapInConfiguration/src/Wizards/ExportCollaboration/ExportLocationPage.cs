/*
 * Gathers the export folder, both passwords and an optional expiry date. Next is enabled only
 * while the text box points into an existing directory. OnWizardNext then writes the values into
 * Settings for CompletePage to use.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportCollaboration
{
	/// <summary>
	/// Wizard page choosing the zip file of the exported collaboration and its protection: the
	/// administrator and user passwords and, when checked, the date the export expires. Stores
	/// "ZipFileName", "AdminPassword", "UserPassword" and "ExpirationDate".
	/// </summary>
	public class ExportLocationPage : WizardPageInterior
	{
		private TextBox tbFile = new TextBox();
		private TextBox tbAdminPassword = new TextBox();
		private TextBox tbUserPassword = new TextBox();
		private CheckBox cbExpires = new CheckBox();
		private DateTimePicker dtpExpiration = new DateTimePicker();

		public ExportLocationPage()
		{
			this.Name = "ExportLocationPage";
			this.headerPicture.Image = Resource_Image_Collaboration_Large.GetImage();
			this.titleLabel.Text = Resource_Wizard_ExportLocationPage_Title.GetString();
			this.subtitleLabel.Text = Resource_Wizard_ExportLocationPage_SubTitle.GetString();
			// The rows sit 32 pixels apart, at 80, 112 and 144, and the expiry checkbox continues
			// that spacing at 176.
			AddRow(Resource_Wizard_ExportModel_ExportFile.GetString(), tbFile, 80);
			AddRow(Resource_Wizard_ExportCollaboration_AdminPassword.GetString(), tbAdminPassword, 112);
			AddRow(Resource_Wizard_ExportCollaboration_UserPassword.GetString(), tbUserPassword, 144);
			tbAdminPassword.PasswordChar = '*';
			tbUserPassword.PasswordChar = '*';
			cbExpires.Text = Resource_Wizard_ExportCollaboration_Expires.GetString();
			cbExpires.Location = new Point(32, 176);
			cbExpires.Size = new Size(150, 20);
			cbExpires.CheckedChanged += new EventHandler(cbExpires_CheckedChanged);
			dtpExpiration.Location = new Point(186, 174);
			dtpExpiration.Size = new Size(200, 20);
			dtpExpiration.Enabled = false;
			// The picker defaults to one year from today and stays disabled until the checkbox is
			// ticked.
			dtpExpiration.Value = DateTime.Today.AddYears(1);
			tbFile.TextChanged += new EventHandler(tbFile_TextChanged);
			Controls.AddRange(new Control[] { cbExpires, dtpExpiration });
		}

		private void AddRow(string text, TextBox textBox, int y)
		{
			Label label = new Label();
			label.Text = text;
			// The label is placed 2 pixels lower than its text box so their text lines up.
			label.Location = new Point(32, y + 2);
			label.Size = new Size(150, 20);
			textBox.Location = new Point(186, y);
			textBox.Size = new Size(250, 20);
			Controls.AddRange(new Control[] { label, textBox });
		}

		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
				return false;
			if (tbFile.Text.Length == 0)
			{
				// The Personal folder is filled in only when the box is empty, so a path the user
				// typed survives Back and Next.
				tbFile.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			SetButtons();
			return true;
		}

		protected override bool CheckEnabled()
		{
			string file = tbFile.Text.Trim();
			// Only the parent of the full path is checked. For "C:\Exports", GetDirectoryName
			// yields "C:\", which exists even if Exports does not.
			return file.Length > 0 && Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(file)));
		}

		public override string OnWizardNext()
		{
			// The box names the folder: CollaborationModel.ExportCollaboration writes the archive
			// there, named after the collaboration.
			Settings["ZipFileName"] = Path.Combine(Path.GetFullPath(tbFile.Text.Trim()), ((CollaborationModel)Settings["CollaborationModel"]).ExportFileName());
			// Passwords are stored exactly as typed, which may be empty.
			Settings["AdminPassword"] = tbAdminPassword.Text;
			Settings["UserPassword"] = tbUserPassword.Text;
			// The indexer assignments overwrite earlier values, so pressing Next again after Back
			// needs no removal. Date drops the picker's time part, and DateTime.MaxValue stands
			// for no expiry.
			Settings["ExpirationDate"] = cbExpires.Checked ? dtpExpiration.Value.Date : DateTime.MaxValue;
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

		private void cbExpires_CheckedChanged(object sender, EventArgs e)
		{
			// Unticking only disables the picker and keeps its value. OnWizardNext ignores that
			// value while the box is unchecked.
			dtpExpiration.Enabled = cbExpires.Checked;
		}
	}
}
