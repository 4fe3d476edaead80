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
	public class DefaultPage : UserControl, IPropertyPageContext, IHelpProvider
	{
		protected PropertyPage page;
		private IDefaultPage defaultInterface;
		private PictureBox pbImage = new PictureBox();
		private TextBox tbName = new TextBox();
		private TextBox tbDisplayName = new TextBox();
		/// <summary>Top of the area below the name fields, where derived pages add theirs.</summary>
		protected const int Bottom = 88;

		public DefaultPage()
		{
			this.Size = new Size(420, 380);
			pbImage.Location = new Point(16, 16);
			pbImage.Size = new Size(32, 32);
			pbImage.SizeMode = PictureBoxSizeMode.CenterImage;
			AddRow(Resource_PropertyPage_DefaultPage_Name.GetString(), tbName, 48);
			AddRow(Resource_PropertyPage_DefaultPage_DisplayName.GetString(), tbDisplayName, 16);
			tbName.ReadOnly = true;
			tbDisplayName.TextChanged += new EventHandler(OnChanged);
			Controls.Add(pbImage);
		}

		/// <summary>
		/// Adds a label and its field in one row at the given height.
		/// </summary>
		protected void AddRow(string text, Control field, int y)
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

		protected virtual void onInitForm(object sender, EventArgs e)
		{
			defaultInterface = page.BaseNode as IDefaultPage;
			if (defaultInterface == null)
				return;
			pbImage.Image = defaultInterface.PageImage;
			tbName.Text = defaultInterface.Name;
			tbDisplayName.Text = defaultInterface.DisplayName;
			tbDisplayName.ReadOnly = !defaultInterface.DisplayNameUpdateable;
		}

		protected virtual void onApply(object sender, EventArgs e)
		{
			if (defaultInterface != null && defaultInterface.DisplayNameUpdateable)
				defaultInterface.DisplayName = tbDisplayName.Text.Trim();
		}

		private void onValidate(object sender, EventArgs e)
		{
			if (tbDisplayName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, Resource_PropertyPage_DefaultPage_NameMissing.GetString(), Resource_PropertyPage_General_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				((ValidateEventArgs)e).Valid = false;
			}
		}

		protected void OnChanged(object sender, EventArgs e)
		{
			if (page != null)
				page.ActivateApply();
		}
	}
}
