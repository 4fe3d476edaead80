using System;
using System.Drawing;
using System.Windows.Forms;

using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.SnapIn.Configuration.Wizards
{
	/// <summary>
	/// Wizard page choosing a file: its name is typed into the box or picked with the button
	/// beside it (btnBrowse_Click). Next is enabled while <see cref="CheckEnabled"/> allows it.
	/// </summary>
	public abstract class FilePage : WizardPageInterior
	{
		protected TextBox tbFile = new TextBox();

		protected FilePage(Image image, string title, string subtitle, string label, int labelWidth)
		{
			this.Name = GetType().Name;
			this.headerPicture.Image = image;
			this.titleLabel.Text = title;
			this.subtitleLabel.Text = subtitle;
			Label lblFile = new Label();
			lblFile.Text = label;
			lblFile.Location = new Point(32, 80);
			lblFile.Size = new Size(labelWidth, 20);
			tbFile.Location = new Point(36 + labelWidth, 78);
			tbFile.Size = new Size(360 - labelWidth, 20);
			tbFile.TextChanged += new EventHandler(tbFile_TextChanged);
			Button btnBrowse = new Button();
			btnBrowse.Text = "...";
			btnBrowse.Location = new Point(404, 76);
			btnBrowse.Size = new Size(32, 23);
			btnBrowse.Click += new EventHandler(btnBrowse_Click);
			Controls.AddRange(new Control[] { lblFile, tbFile, btnBrowse });
		}

		/// <summary>
		/// Lets the user pick the file in a file dialog.
		/// </summary>
		protected abstract void btnBrowse_Click(object sender, EventArgs e);

		protected void SetButtons()
		{
			SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.DisabledNext));
		}

		protected void tbFile_TextChanged(object sender, EventArgs e)
		{
			SetButtons();
		}
	}
}
