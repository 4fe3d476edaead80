// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem and its item collection: a
// bar item that opens a submenu of bar items. Popup is raised each time the submenu opens, and the
// submenu is rebuilt from Items then, so handlers may change the items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public class BarItemCollection : IEnumerable
	{
		private readonly List<BarItem> items = new List<BarItem>();
		private readonly Action changed;
		private readonly MainFrameBarManager manager;

		internal BarItemCollection(Action changed) { this.changed = changed; }
		internal BarItemCollection(MainFrameBarManager manager) { this.manager = manager; }

		public int Count { get { return items.Count; } }
		public BarItem this[int index] { get { return items[index]; } }

		public int Add(BarItem item) { Insert(items.Count, item); return items.Count - 1; }

		public void AddRange(BarItem[] range)
		{
			foreach (BarItem item in range)
				Add(item);
		}

		public void Insert(int index, BarItem item)
		{
			items.Insert(index, item);
			if (manager != null)
				item.Manager = manager;
			Changed();
		}

		public void Remove(BarItem item) { if (items.Remove(item)) Changed(); }
		public void Clear() { items.Clear(); Changed(); }
		public bool Contains(BarItem item) { return items.Contains(item); }
		public int IndexOf(BarItem item) { return items.IndexOf(item); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public BarItem FindItem(string id) { return FindItem(id, false); }

		/// <summary>Finds an item by ID; deep also searches the submenus.</summary>
		public BarItem FindItem(string id, bool deep)
		{
			foreach (BarItem item in items)
			{
				if (item.ID == id)
					return item;
				ParentBarItem parent = item as ParentBarItem;
				if (deep && parent != null)
				{
					BarItem found = parent.Items.FindItem(id, true);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		private void Changed() { if (changed != null) changed(); }
	}

	public class ParentBarItem : BarItem
	{
		public ParentBarItem()
		{
			Items = new BarItemCollection(Rebuild);
			SeparatorIndices = new List<int>();
		}

		public event EventHandler Popup;

		public BarItemCollection Items { get; private set; }
		/// <summary>A separator is drawn before the item at each of these indices.</summary>
		public List<int> SeparatorIndices { get; private set; }
		public VisualStyle Style { get; set; }
		public bool UsePartialMenus { get; set; }

		internal void OnPopup()
		{
			if (Popup != null)
				Popup(this, EventArgs.Empty);
		}

		internal override ToolStripItem CreateView(bool inMenu, ImageList inherited)
		{
			ToolStripDropDownItem view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			view.DropDownOpening += delegate { OnPopup(); Fill(view.DropDownItems, EffectiveImageList(view.Tag as ImageList)); };
			Attach(view, inherited);
			Fill(view.DropDownItems, EffectiveImageList(inherited));
			return view;
		}

		/// <summary>Replaces the entries with views of Items, with separators; an empty submenu gets a disabled placeholder so that it can still open.</summary>
		internal void Fill(ToolStripItemCollection target, ImageList images)
		{
			ToolStripItem[] old = new ToolStripItem[target.Count];
			target.CopyTo(old, 0);
			target.Clear();
			foreach (ToolStripItem item in old)
				item.Dispose();
			for (int i = 0; i < Items.Count; i++)
			{
				if (i > 0 && SeparatorIndices.Contains(i))
					target.Add(new ToolStripSeparator());
				target.Add(Items[i].CreateView(true, images));
			}
			if (target.Count == 0)
				target.Add(new ToolStripMenuItem("(empty)") { Enabled = false });
		}

		private void Rebuild()
		{
			foreach (ToolStripItem view in Views.ToArray())
			{
				ToolStripDropDownItem dropDown = view as ToolStripDropDownItem;
				if (dropDown != null && !view.IsDisposed)
					Fill(dropDown.DropDownItems, EffectiveImageList(view.Tag as ImageList));
			}
		}
	}
}
