using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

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
	public class CategoryPage : DefaultPage
	{
		private ICategorisationPage categoryInterface;
		private ComboBox cbCategory = new ComboBox();

		public CategoryPage()
		{
			AddRow(Resource_PropertyPage_CategoryPage_Category.GetString(), cbCategory, 80);
			cbCategory.TextChanged += new EventHandler(OnChanged);
			// The tab order goes from the top: display name, name, category.
			tbDisplayName.TabIndex = 0;
		}

		protected override void onInitForm(object sender, EventArgs e)
		{
			categoryInterface = page.BaseNode as ICategorisationPage;
			if (categoryInterface == null)
				return;
			ShowNames(categoryInterface.PageImage, categoryInterface.Name, categoryInterface.DisplayName, categoryInterface.DisplayNameUpdateable);
			cbCategory.Items.Clear();
			if (categoryInterface.Categories != null)
			{
				foreach (object category in categoryInterface.Categories.Keys)
					cbCategory.Items.Add(category);
			}
			cbCategory.Text = categoryInterface.Category;
		}

		protected override void onApply(object sender, EventArgs e)
		{
			if (categoryInterface == null)
				return;
			if (categoryInterface.DisplayNameUpdateable)
				categoryInterface.DisplayName = tbDisplayName.Text.Trim();
			categoryInterface.Category = cbCategory.Text.Trim();
		}
	}
}
