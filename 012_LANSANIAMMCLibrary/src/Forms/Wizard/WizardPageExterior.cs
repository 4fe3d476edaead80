using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.MMC.Library.Forms.Wizard
{
	/// <summary>
	/// The first or last page of a wizard: a watermark picture on the left, the title and the
	/// description on the white area beside it.
	/// </summary>
	public class WizardPageExterior : WizardPageBase
	{
		protected PictureBox watermarkPicture;
		protected Label titleLabel;
		protected Label lblDescription;

		public WizardPageExterior()
		{
			watermarkPicture = new PictureBox();
			titleLabel = new Label();
			lblDescription = new Label();

			BackColor = SystemColors.Window;
			watermarkPicture.Dock = DockStyle.Left;
			watermarkPicture.Width = 164;
			watermarkPicture.SizeMode = PictureBoxSizeMode.StretchImage;
			titleLabel.Font = new Font("Verdana", 12F, FontStyle.Bold);
			titleLabel.Location = new Point(176, 16);
			titleLabel.Size = new Size(310, 48);
			lblDescription.Location = new Point(176, 72);
			lblDescription.Size = new Size(310, 220);
			Controls.AddRange(new Control[] { titleLabel, lblDescription, watermarkPicture });
		}
	}
}
