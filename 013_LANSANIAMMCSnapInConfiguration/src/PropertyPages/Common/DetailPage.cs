using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common
{
	/// <summary>
	/// Details page of a node that implements <see cref="IDetailPropertyPage"/>: when it was
	/// created and last updated, and its description, which is edited here when the node allows it.
	/// </summary>
	[ComVisible(false)]
	public class DetailPage : BasePage
	{
		private IDetailPropertyPage descriptionInterface;
		private Label lblCreatedValue = new Label();
		private Label lblLastUpdatedValue = new Label();
		private TextBox tbNotes = new TextBox();

		public DetailPage() : base(new Rectangle(16, 0, 140, 20), new Rectangle(160, 0, 236, 20))
		{
			AddRow(Resource_PropertyPage_DetailPage_Created.GetString(), lblCreatedValue, 16);
			AddRow(Resource_PropertyPage_DetailPage_LastUpdated.GetString(), lblLastUpdatedValue, 44);
			Label lblNotes = new Label();
			lblNotes.Text = Resource_PropertyPage_DetailPage_Description.GetString();
			lblNotes.Location = new Point(16, 80);
			lblNotes.Size = new Size(200, 20);
			tbNotes.Location = new Point(16, 104);
			tbNotes.Size = new Size(380, 200);
			tbNotes.Multiline = true;
			tbNotes.ScrollBars = ScrollBars.Vertical;
			tbNotes.TextChanged += new EventHandler(OnChanged);
			Controls.AddRange(new Control[] { lblNotes, tbNotes });
		}

		protected override void onInitForm(object sender, EventArgs e)
		{
			descriptionInterface = page.BaseNode as IDetailPropertyPage;
			if (descriptionInterface == null)
				return;
			lblCreatedValue.Text = descriptionInterface.DateCreated.ToString();
			lblLastUpdatedValue.Text = descriptionInterface.LastUpdated.ToString();
			tbNotes.Text = descriptionInterface.Description;
			tbNotes.ReadOnly = !descriptionInterface.DisplayNameUpdateable;
		}

		protected override void onApply(object sender, EventArgs e)
		{
			if (descriptionInterface != null && descriptionInterface.DisplayNameUpdateable)
				descriptionInterface.Description = tbNotes.Text;
		}

		protected override void onPageChange(object sender, EventArgs e)
		{
			// Only the last-updated time is refreshed, so text typed into the box is kept.
			if (descriptionInterface != null)
				lblLastUpdatedValue.Text = descriptionInterface.LastUpdated.ToString();
		}
	}
}
