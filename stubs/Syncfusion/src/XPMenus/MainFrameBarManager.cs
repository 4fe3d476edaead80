// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus (MainFrameBarManager, Bar, BarStyle,
// BarItemClickedEventArgs/Handler): the manager of a form's menu bar and toolbars. At EndInit it
// shows its bars on the form: menu bars as a MenuStrip, the other bars together in one ToolStrip.
// A click on any of its items raises ItemClicked with that item, so the form dispatches by item ID.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	[Flags]
	public enum BarStyle
	{
		None = 0,
		StackWithoutGrip = 0x1,
		FloatingWithoutGrip = 0x2,
		RotateWhenVertical = 0x4,
		IsMainMenu = 0x8,
		MenuBar = 0x10
	}

	public class BarItemClickedEventArgs : EventArgs
	{
		public BarItemClickedEventArgs(BarItem item) { ClickedBarItem = item; }
		public BarItem ClickedBarItem { get; private set; }
	}

	public delegate void BarItemClickedEventHandler(object sender, BarItemClickedEventArgs args);

	public class Bar
	{
		public Bar(MainFrameBarManager manager, string name)
		{
			Manager = manager;
			BarName = name;
			Caption = name;
			Items = new BarItemCollection((Action)null);
			SeparatorIndices = new List<int>();
			AllowCustomizing = true;
		}

		public string BarName { get; set; }
		public string Caption { get; set; }
		public BarStyle BarStyle { get; set; }
		public BarItemCollection Items { get; private set; }
		public MainFrameBarManager Manager { get; set; }
		public bool AllowCustomizing { get; set; }
		public List<int> SeparatorIndices { get; private set; }

		internal bool IsMenu { get { return (BarStyle & (BarStyle.IsMainMenu | BarStyle.MenuBar)) != 0; } }
	}

	public class MainFrameBarManager : Component, ISupportInitialize
	{
		private MenuStrip menuStrip;
		private ToolStrip toolStrip;

		public MainFrameBarManager(Form form)
		{
			Form = form;
			Bars = new ArrayList();
			Categories = new ArrayList();
			Items = new BarItemCollection(this);
		}

		public MainFrameBarManager(IContainer container, Form form) : this(form)
		{
			container.Add(this);
		}

		public event BarItemClickedEventHandler ItemClicked;

		public ArrayList Bars { get; private set; }
		public ArrayList Categories { get; private set; }
		public BarItemCollection Items { get; private set; }
		public Form Form { get; set; }
		public string FormName { get; set; }
		public string CurrentBaseFormType { get; set; }
		public ImageList ImageList { get; set; }
		public ImageList LargeImageList { get; set; }
		public MemoryStream BarPositionInfo { get; set; }
		public bool AutoPersistCustomization { get; set; }
		public bool AutoLoadToolBarPositions { get; set; }
		public bool EnableCustomizing { get; set; }
		public bool ExpandPartialMenusAfterDelay { get; set; }
		public bool LargeIcons { get; set; }
		public int PartialMenusResetDelay { get; set; }
		public bool ResetCustomization { get; set; }
		public bool ShowItemsInCustomizationDialog { get; set; }
		public bool UsePartialMenus { get; set; }

		internal void OnItemClicked(BarItem item)
		{
			if (ItemClicked != null)
				ItemClicked(this, new BarItemClickedEventArgs(item));
		}

		public void BeginInit() { }

		/// <summary>Shows the bars on the form; the menu bar ends up above the toolbar.</summary>
		public void EndInit()
		{
			if (Form == null || menuStrip != null || toolStrip != null)
				return;
			foreach (Bar bar in Bars)
			{
				if (bar == null)
					continue;
				if (bar.IsMenu)
				{
					menuStrip = menuStrip ?? new MenuStrip();
					AddViews(menuStrip.Items, bar, true);
				}
				else
				{
					toolStrip = toolStrip ?? new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
					if (toolStrip.Items.Count > 0)
						toolStrip.Items.Add(new ToolStripSeparator());
					AddViews(toolStrip.Items, bar, false);
				}
			}
			if (toolStrip != null)
				Form.Controls.Add(toolStrip);
			if (menuStrip != null)
			{
				Form.Controls.Add(menuStrip);
				Form.MainMenuStrip = menuStrip;
			}
		}

		private void AddViews(ToolStripItemCollection target, Bar bar, bool menu)
		{
			for (int i = 0; i < bar.Items.Count; i++)
			{
				if (i > 0 && bar.SeparatorIndices.Contains(i))
					target.Add(new ToolStripSeparator());
				// On a menu bar the top-level items are menu items; on a toolbar they are buttons.
				target.Add(bar.Items[i].CreateView(menu, ImageList));
			}
		}
	}
}
