using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common
{
	/// <summary>
	/// Base of the snap-in's own property pages: the sheet's events (initialize, apply, validate,
	/// page changed) reach the page's handlers, the help comes from the node (<see cref="IHelpNode"/>),
	/// and the fields stand in rows of a label and the field.
	/// </summary>
	[ComVisible(false)]
	public abstract class BasePage : UserControl, IPropertyPageContext, IHelpProvider
	{
		protected PropertyPage page;
		private Rectangle labelColumn;
		private Rectangle fieldColumn;

		/// <summary>
		/// A page whose rows have the label at 64 (3 below the row's top) and the field at 176.
		/// </summary>
		protected BasePage() : this(new Rectangle(64, 3, 110, 20), new Rectangle(176, 0, 220, 20))
		{
		}

		/// <summary>
		/// A page whose rows put the label and the field in these columns (left edge, offset from the
		/// row's top, width and height).
		/// </summary>
		protected BasePage(Rectangle labelColumn, Rectangle fieldColumn)
		{
			this.labelColumn = labelColumn;
			this.fieldColumn = fieldColumn;
			this.Size = new Size(420, 380);
		}

		/// <summary>
		/// Adds a label and its field in one row at the given height.
		/// </summary>
		protected void AddRow(string text, Control field, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.Bounds = new Rectangle(labelColumn.Location + new Size(0, y), labelColumn.Size);
			field.Bounds = new Rectangle(fieldColumn.Location + new Size(0, y), fieldColumn.Size);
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

		protected abstract void onInitForm(object sender, EventArgs e);

		protected virtual void onApply(object sender, EventArgs e)
		{
		}

		protected virtual void onValidate(object sender, EventArgs e)
		{
		}

		protected virtual void onPageChange(object sender, EventArgs e)
		{
		}

		protected void OnChanged(object sender, EventArgs e)
		{
			if (page != null)
				page.ActivateApply();
		}
	}
}
