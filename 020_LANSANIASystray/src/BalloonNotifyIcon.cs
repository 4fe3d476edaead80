using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANSANIA.Systray
{
	/// <summary>
	/// The tray icon of the systray tool: a component over the WinForms NotifyIcon, shown as soon as
	/// it is created. Location, Name and TabIndex only place it on the designer surface.
	/// </summary>
	public class BalloonNotifyIcon : Component
	{
		private NotifyIcon notifyIcon = new NotifyIcon();
		private ContextMenu contextMenu;
		private bool contextMenuEnabled = true;

		public BalloonNotifyIcon(IContainer container)
		{
			container.Add(this);
			notifyIcon.Visible = true;
		}

		public Point Location { get; set; }
		public string Name { get; set; }
		public int TabIndex { get; set; }

		public ContextMenu ContextMenu
		{
			get { return contextMenu; }
			set
			{
				contextMenu = value;
				notifyIcon.ContextMenu = contextMenuEnabled ? value : null;
			}
		}

		/// <summary>
		/// While false, a right click on the icon opens no menu (used while the menu is rebuilt).
		/// </summary>
		public bool ContextMenuEnabled
		{
			get { return contextMenuEnabled; }
			set
			{
				contextMenuEnabled = value;
				notifyIcon.ContextMenu = value ? contextMenu : null;
			}
		}

		public Icon Icon
		{
			get { return notifyIcon.Icon; }
			set { notifyIcon.Icon = value; }
		}

		public string Text
		{
			get { return notifyIcon.Text; }
			set { notifyIcon.Text = value; }
		}

		public event EventHandler DoubleClick
		{
			add { notifyIcon.DoubleClick += value; }
			remove { notifyIcon.DoubleClick -= value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				notifyIcon.Visible = false;
				notifyIcon.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
