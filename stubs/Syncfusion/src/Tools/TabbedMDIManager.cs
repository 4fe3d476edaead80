// Stand-in for Syncfusion.Windows.Forms.Tools.TabbedMDIManager, TabHost and MDITabPanel: shows the
// MDI children of a container form as tabs (a strip of buttons above the client area); the active
// child is maximized and its tab checked, and clicking a tab activates its child.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools
{
	public class MDITabPanel
	{
		private readonly TabbedMDIManager manager;
		private Font activeTabFont;

		internal MDITabPanel(TabbedMDIManager manager) { this.manager = manager; }

		public Font ActiveTabFont
		{
			get { return activeTabFont; }
			set { activeTabFont = value; manager.RefreshTabs(); }
		}
	}

	public class TabHost
	{
		internal TabHost(TabbedMDIManager manager) { MDITabPanel = new MDITabPanel(manager); }
		public MDITabPanel MDITabPanel { get; private set; }
	}

	public class TabbedMDIManager : Component
	{
		private Form container;
		private ToolStrip strip;
		private readonly TabHost host;

		public TabbedMDIManager()
		{
			host = new TabHost(this);
		}

		public bool ThemesEnabled { get; set; }
		public bool AllowTabGroupCustomizing { get; set; }
		public ParentBarItem ContextMenuItem { get; set; }
		public TabHost[] TabGroupHosts { get { return container == null ? new TabHost[0] : new TabHost[] { host }; } }

		public void AttachToMdiContainer(Form form)
		{
			container = form;
			strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
			form.Controls.Add(strip);
			form.MdiChildActivate += delegate { RefreshTabs(); };
			// A maximized child is fitted again whenever the client area changes size (docked
			// panels around it) or the container is first shown.
			foreach (Control control in form.Controls)
				if (control is MdiClient)
					control.SizeChanged += delegate { RefreshTabs(); };
		}

		internal void RefreshTabs()
		{
			if (strip == null)
				return;
			strip.Items.Clear();
			Form active = container.ActiveMdiChild ?? (container.MdiChildren.Length > 0 ? container.MdiChildren[0] : null);
			foreach (Form child in container.MdiChildren)
			{
				Form tabChild = child;
				ToolStripButton tab = new ToolStripButton(child.Text) { Checked = child == active };
				if (child == active && host.MDITabPanel.ActiveTabFont != null)
					tab.Font = host.MDITabPanel.ActiveTabFont;
				tab.Click += delegate { tabChild.Activate(); };
				strip.Items.Add(tab);
			}
			if (active != null)
			{
				active.WindowState = FormWindowState.Normal;
				active.WindowState = FormWindowState.Maximized;
			}
		}
	}
}
