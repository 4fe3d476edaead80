using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common
{
	/// <summary>
	/// General page of a node that implements <see cref="IDefaultPage"/>: its image, name and
	/// display name. The display name is edited here when the node allows it; an empty display
	/// name is refused.
	/// </summary>
	[ComVisible(false)]
	public class DefaultPage : BasePage
	{
		private IDefaultPage defaultInterface;
		private PictureBox pbImage = new PictureBox();
		private TextBox tbName = new TextBox();
		protected TextBox tbDisplayName = new TextBox();
		/// <summary>Top of the area below the name fields, where derived pages add theirs.</summary>
		protected const int Bottom = 88;

		public DefaultPage()
		{
			pbImage.Location = new Point(16, 16);
			pbImage.Size = new Size(32, 32);
			pbImage.SizeMode = PictureBoxSizeMode.CenterImage;
			AddRow(Resource_PropertyPage_DefaultPage_Name.GetString(), tbName, 48);
			AddRow(Resource_PropertyPage_DefaultPage_DisplayName.GetString(), tbDisplayName, 16);
			tbName.ReadOnly = true;
			tbDisplayName.TextChanged += new EventHandler(OnChanged);
			Controls.Add(pbImage);
		}

		protected override void onInitForm(object sender, EventArgs e)
		{
			defaultInterface = page.BaseNode as IDefaultPage;
			if (defaultInterface != null)
				ShowNames(defaultInterface.PageImage, defaultInterface.Name, defaultInterface.DisplayName, defaultInterface.DisplayNameUpdateable);
		}

		/// <summary>
		/// Shows the node's image and names; the display name is edited when the node allows it.
		/// </summary>
		protected void ShowNames(Image image, string name, string displayName, bool displayNameUpdateable)
		{
			pbImage.Image = image;
			tbName.Text = name;
			tbDisplayName.Text = displayName;
			tbDisplayName.ReadOnly = !displayNameUpdateable;
		}

		protected override void onApply(object sender, EventArgs e)
		{
			if (defaultInterface != null && defaultInterface.DisplayNameUpdateable)
				defaultInterface.DisplayName = tbDisplayName.Text.Trim();
		}

		protected override void onValidate(object sender, EventArgs e)
		{
			if (tbDisplayName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, Resource_PropertyPage_DefaultPage_NameMissing.GetString(), Resource_PropertyPage_General_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				((ValidateEventArgs)e).Valid = false;
			}
		}
	}
}
