// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu and PopupMenusManager: a context
// menu showing the items of its ParentBarItem. BeforePopup (cancelable, with the mouse position in
// screen coordinates) and the ParentBarItem's Popup are raised before it opens.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public class PopupMenu : Component
	{
		private ContextMenuStrip strip;

		public PopupMenu(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public event CancelMouseEventHandler BeforePopup;

		public ParentBarItem ParentBarItem { get; set; }

		public bool IsShowing()
		{
			return strip != null && !strip.IsDisposed && strip.Visible;
		}

		/// <summary>Opens the menu at a point in the control's client coordinates.</summary>
		public void Show(Control control, Point point)
		{
			if (ParentBarItem == null)
				return;
			Point screen = control.PointToScreen(point);
			CancelMouseEventArgs e = new CancelMouseEventArgs(new MouseEventArgs(MouseButtons.Right, 1, screen.X, screen.Y, 0));
			if (BeforePopup != null)
				BeforePopup(this, e);
			if (e.Cancel)
				return;
			ParentBarItem.OnPopup();
			if (strip != null)
				strip.Dispose();
			strip = new ContextMenuStrip();
			ParentBarItem.Fill(strip.Items, ParentBarItem.EffectiveImageList(null));
			strip.Show(control, point);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && strip != null)
				strip.Dispose();
			base.Dispose(disposing);
		}
	}

	public class PopupMenusManager : Component
	{
		public PopupMenusManager(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>Opens the popup menu on a right click in the control.</summary>
		public void SetXPContextMenu(Control control, PopupMenu menu)
		{
			control.MouseUp += delegate(object sender, MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right)
					menu.Show(control, e.Location);
			};
		}
	}
}
