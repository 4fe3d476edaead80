using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.MMC.Library.Forms.Wizard
{
	/// <summary>
	/// A wizard page between the first and the last: a white header with title, subtitle and
	/// picture above the page's own controls.
	/// </summary>
	public class WizardPageInterior : WizardPageBase
	{
		protected Panel headerPanel;
		protected Label titleLabel;
		protected Label subtitleLabel;
		protected PictureBox headerPicture;
		protected Label headerSeparator;

		public WizardPageInterior()
		{
			headerPanel = new Panel();
			titleLabel = new Label();
			subtitleLabel = new Label();
			headerPicture = new PictureBox();
			headerSeparator = new Label();

			headerPanel.BackColor = SystemColors.Window;
			headerPanel.Dock = DockStyle.Top;
			headerPanel.Height = 58;
			titleLabel.Font = new Font(Font, FontStyle.Bold);
			titleLabel.Location = new Point(16, 8);
			titleLabel.Size = new Size(400, 16);
			subtitleLabel.Location = new Point(32, 26);
			subtitleLabel.Size = new Size(384, 28);
			headerPicture.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			headerPicture.Location = new Point(Width - 56, 5);
			titleLabel.BackColor = subtitleLabel.BackColor = headerPicture.BackColor = SystemColors.Window;
			headerPicture.Size = new Size(48, 48);
			headerPicture.SizeMode = PictureBoxSizeMode.CenterImage;
			headerSeparator.BorderStyle = BorderStyle.Fixed3D;
			headerSeparator.Location = new Point(0, 58);
			headerSeparator.Size = new Size(Width, 2);
			headerSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// The pages reorder the header's labels among their own controls (SetChildIndex), so
			// they sit on the page itself, above the white header panel.
			Controls.AddRange(new Control[] { titleLabel, subtitleLabel, headerPicture, headerSeparator, headerPanel });
		}
	}
}
