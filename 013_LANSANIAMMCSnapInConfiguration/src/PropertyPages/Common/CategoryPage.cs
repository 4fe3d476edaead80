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
	/// General page of a node that implements <see cref="ICategorisationPage"/>: its image, name,
	/// display name and the category it is filed under (one of the existing categories or a new
	/// one typed in).
	/// </summary>
	[ComVisible(false)]
	public class CategoryPage : UserControl, IPropertyPageContext, IHelpProvider
	{
		protected PropertyPage page;
		private ICategorisationPage categoryInterface;
		private PictureBox pbImage = new PictureBox();
		private TextBox tbName = new TextBox();
		private TextBox tbDisplayName = new TextBox();
		private ComboBox cbCategory = new ComboBox();

		public CategoryPage()
		{
			this.Size = new Size(420, 380);
			pbImage.Location = new Point(16, 16);
			pbImage.Size = new Size(32, 32);
			pbImage.SizeMode = PictureBoxSizeMode.CenterImage;
			AddRow(Resource_PropertyPage_DefaultPage_DisplayName.GetString(), tbDisplayName, 16);
			AddRow(Resource_PropertyPage_DefaultPage_Name.GetString(), tbName, 48);
			AddRow(Resource_PropertyPage_CategoryPage_Category.GetString(), cbCategory, 80);
			tbName.ReadOnly = true;
			tbDisplayName.TextChanged += new EventHandler(OnChanged);
			cbCategory.TextChanged += new EventHandler(OnChanged);
			Controls.Add(pbImage);
		}

		private void AddRow(string text, Control field, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new Point(64, y + 3);
			label.Size = new Size(110, 20);
			field.Location = new Point(176, y);
			field.Size = new Size(220, 20);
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
				page.OnValidateEvent += new EventHandler(onValidate);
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
			categoryInterface = page.BaseNode as ICategorisationPage;
			if (categoryInterface == null)
				return;
			pbImage.Image = categoryInterface.PageImage;
			tbName.Text = categoryInterface.Name;
			tbDisplayName.Text = categoryInterface.DisplayName;
			tbDisplayName.ReadOnly = !categoryInterface.DisplayNameUpdateable;
			cbCategory.Items.Clear();
			if (categoryInterface.Categories != null)
			{
				foreach (object category in categoryInterface.Categories.Keys)
					cbCategory.Items.Add(category);
			}
			cbCategory.Text = categoryInterface.Category;
		}

		private void onApply(object sender, EventArgs e)
		{
			if (categoryInterface == null)
				return;
			if (categoryInterface.DisplayNameUpdateable)
				categoryInterface.DisplayName = tbDisplayName.Text.Trim();
			categoryInterface.Category = cbCategory.Text.Trim();
		}

		private void onValidate(object sender, EventArgs e)
		{
			if (tbDisplayName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, Resource_PropertyPage_DefaultPage_NameMissing.GetString(), Resource_PropertyPage_General_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				((ValidateEventArgs)e).Valid = false;
			}
		}

		private void OnChanged(object sender, EventArgs e)
		{
			if (page != null)
				page.ActivateApply();
		}
	}
}
