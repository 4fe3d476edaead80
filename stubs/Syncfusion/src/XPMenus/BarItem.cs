// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus.BarItem: a command shown in menus, toolbars
// and popup menus. Each place it is shown gets its own ToolStripItem ("view"); the item's
// properties are copied to all its views, and a click on any view raises Click and the owning
// manager's ItemClicked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	/// <summary>
	/// Attach registers each view, routes its mouse enter and leave to Selected and Unselected, and
	/// drops it from Views when it is disposed. Each setter that calls UpdateViews copies the whole
	/// state to every view. The image comes from the item's own list, else the list kept in the
	/// view's Tag, else the manager's, and only when ImageIndex falls inside that list.
	/// PerformClick does nothing while the item is disabled.
	/// </summary>
	public enum PaintStyle
	{
		Default,
		TextOnly,
		ImageAndText
	}

	public class BarItem : Component
	{
		private string id = "";
		private string text = "";
		private string tooltip;
		private bool enabled = true;
		private bool isChecked;
		private bool visible = true;
		private ImageList imageList;
		private int imageIndex = -1;
		private Shortcut shortcut = Shortcut.None;
		private string shortcutText = "";
		private Font customTextFont;
		internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
		internal MainFrameBarManager Manager;

		public event EventHandler Click;
		public event EventHandler Selected;
		public event EventHandler Unselected;

		public string ID { get { return id; } set { id = value ?? ""; } }
		public string Text { get { return text; } set { text = value ?? ""; UpdateViews(); } }
		public string Tooltip { get { return tooltip; } set { tooltip = value; UpdateViews(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
		public bool Checked { get { return isChecked; } set { isChecked = value; UpdateViews(); } }
		public bool Visible { get { return visible; } set { visible = value; UpdateViews(); } }
		public ImageList ImageList { get { return imageList; } set { imageList = value; UpdateViews(); } }
		public int ImageIndex { get { return imageIndex; } set { imageIndex = value; UpdateViews(); } }
		public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; UpdateViews(); } }
		public string ShortcutText { get { return shortcutText; } set { shortcutText = value ?? ""; UpdateViews(); } }
		public Font CustomTextFont { get { return customTextFont; } set { customTextFont = value; UpdateViews(); } }
		public int CategoryIndex { get; set; }
		public bool IsRecentlyUsedItem { get; set; }
		public PaintStyle PaintStyle { get; set; }
		public bool Customizable { get; set; }
		public bool UpdateUIOnAppIdle { get; set; }
		public object Tag { get; set; }

		/// <summary>Raises Click, then the manager's ItemClicked.</summary>
		public void PerformClick()
		{
			if (!enabled)
				return;
			if (Click != null)
				Click(this, EventArgs.Empty);
			if (Manager != null)
				Manager.OnItemClicked(this);
		}

		/// <summary>Creates a view for a menu (drop-down) or for a toolbar; inherited is the image list of the parent.</summary>
		internal virtual ToolStripItem CreateView(bool inMenu, ImageList inherited)
		{
			ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			view.Click += delegate { PerformClick(); };
			Attach(view, inherited);
			return view;
		}

		protected void Attach(ToolStripItem view, ImageList inherited)
		{
			view.Tag = inherited;
			view.MouseEnter += delegate { if (Selected != null) Selected(this, EventArgs.Empty); };
			view.MouseLeave += delegate { if (Unselected != null) Unselected(this, EventArgs.Empty); };
			view.Disposed += delegate { Views.Remove(view); };
			Views.Add(view);
			UpdateView(view);
		}

		internal ImageList EffectiveImageList(ImageList inherited)
		{
			return imageList ?? inherited ?? (Manager != null ? Manager.ImageList : null);
		}

		private void UpdateViews()
		{
			foreach (ToolStripItem view in Views.ToArray())
				UpdateView(view);
		}

		private void UpdateView(ToolStripItem view)
		{
			view.Text = text;
			view.ToolTipText = tooltip;
			view.Enabled = enabled;
			view.Available = visible;
			if (customTextFont != null)
				view.Font = customTextFont;
			ImageList images = EffectiveImageList(view.Tag as ImageList);
			view.Image = images != null && imageIndex >= 0 && imageIndex < images.Images.Count ? images.Images[imageIndex] : null;
			ToolStripMenuItem menuItem = view as ToolStripMenuItem;
			if (menuItem != null)
			{
				menuItem.Checked = isChecked;
				if (shortcut != Shortcut.None)
					menuItem.ShortcutKeys = (Keys)shortcut;
				menuItem.ShortcutKeyDisplayString = shortcutText.Length > 0 ? shortcutText : null;
			}
			ToolStripButton button = view as ToolStripButton;
			if (button != null)
			{
				button.Checked = isChecked;
				button.DisplayStyle = view.Image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (ToolStripItem view in Views.ToArray())
					view.Dispose();
			base.Dispose(disposing);
		}
	}
}
