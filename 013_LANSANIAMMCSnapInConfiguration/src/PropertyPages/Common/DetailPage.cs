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
	/// Details page of a node that implements <see cref="IDetailPropertyPage"/>: when it was
	/// created and last updated, and its description, which is edited here when the node allows it.
	/// </summary>
	[ComVisible(false)]
	public class DetailPage : UserControl, IPropertyPageContext, IHelpProvider
	{
		protected PropertyPage page;
		private IDetailPropertyPage descriptionInterface;
		private Label lblCreatedValue = new Label();
		private Label lblLastUpdatedValue = new Label();
		private TextBox tbNotes = new TextBox();

		public DetailPage()
		{
			this.Size = new Size(420, 380);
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
			tbNotes.TextChanged += new EventHandler(tbNotes_TextChanged);
			Controls.AddRange(new Control[] { lblNotes, tbNotes });
		}

		private void AddRow(string text, Control field, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(16, y);
			label.Size = new Size(140, 20);
			field.Location = new Point(160, y);
			field.Size = new Size(236, 20);
			Controls.AddRange(new Control[] { label, field });
		}

		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
				page.OnApplyEvent += new EventHandler(onApply);
				page.OnPageChangedEvent += new EventHandler(onPageChange);
			}
		}

		string IHelpProvider.GetHelpFile
		{
			get { return (page.BaseNode as IHelpNode).HelpFile; }
		}

		string IHelpProvider.GetHelpLink
		{
			get { return (page.BaseNode as IHelpNode).HelpLink; }
		}

		private void onInitForm(object sender, EventArgs e)
		{
			descriptionInterface = page.BaseNode as IDetailPropertyPage;
			if (descriptionInterface == null)
				return;
			lblCreatedValue.Text = descriptionInterface.DateCreated.ToString();
			lblLastUpdatedValue.Text = descriptionInterface.LastUpdated.ToString();
			tbNotes.Text = descriptionInterface.Description;
			tbNotes.ReadOnly = !descriptionInterface.DisplayNameUpdateable;
		}

		private void onApply(object sender, EventArgs e)
		{
			if (descriptionInterface != null && descriptionInterface.DisplayNameUpdateable)
				descriptionInterface.Description = tbNotes.Text;
		}

		private void onPageChange(object sender, EventArgs e)
		{
			// Only the last-updated time is refreshed, so text typed into the box is kept.
			if (descriptionInterface != null)
				lblLastUpdatedValue.Text = descriptionInterface.LastUpdated.ToString();
		}

		private void tbNotes_TextChanged(object sender, EventArgs e)
		{
			if (page != null)
				page.ActivateApply();
		}
	}
}
