// Stand-in for Syncfusion.Windows.Forms.Tools.DockingManager, DockingStyle and
// DockVisibilityChangedEventArgs/Handler: docks controls to the edges of the host form or of
// another docked control, each in a panel with a caption (label and icon) and a splitter. A panel in
// auto-hide mode is collapsed to its caption; clicking the caption opens or collapses it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Creates one DockPanel per control on first use by any setter, so a label, icon or auto-hide
	/// mode can be set before or after DockControl. A panel's size and whether it and its splitter
	/// show follow from its Shown and Collapsed flags.
	/// </summary>
	[Flags]
	public enum DockingStyle
	{
		Top = 0x1,
		Bottom = 0x2,
		Left = 0x4,
		Right = 0x8,
		Fill = 0x10,
		Tabbed = 0x20
	}

	public class DockVisibilityChangedEventArgs : EventArgs
	{
		public DockVisibilityChangedEventArgs(Control control) { Control = control; }
		public Control Control { get; private set; }
	}

	public delegate void DockVisibilityChangedEventHandler(object sender, DockVisibilityChangedEventArgs arg);

	public class DockingManager : Component, ISupportInitialize
	{
		private readonly Dictionary<Control, DockPanel> panels = new Dictionary<Control, DockPanel>();

		public DockingManager(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public event DockVisibilityChangedEventHandler DockVisibilityChanged;

		public Control HostControl { get; set; }
		public Form HostForm { get { return HostControl as Form ?? (HostControl != null ? HostControl.FindForm() : null); } }
		public ImageList ImageList { get; set; }
		/// <summary>
		/// CloseEnabled, DockTabFont, HostFormClientBorder and PersistState are only stored here.
		/// No caption gets a close button and no layout is saved or restored, unlike Syncfusion,
		/// which shows close buttons and saves and loads the dock layout.
		/// </summary>
		public bool CloseEnabled { get; set; }
		public Font DockTabFont { get; set; }
		public bool HostFormClientBorder { get; set; }
		public bool PersistState { get; set; }

		private DockPanel Panel(Control control)
		{
			DockPanel panel;
			if (!panels.TryGetValue(control, out panel))
				panels[control] = panel = new DockPanel(this, control);
			return panel;
		}

		/// <summary>Docks the control at the given side of host (the host form or a docked control), size pixels wide or high.</summary>
		public void DockControl(Control control, Control host, DockingStyle style, int size)
		{
			DockPanel panel = Panel(control);
			DockPanel hostPanel;
			Control parent = host != null && host != HostControl && panels.TryGetValue(host, out hostPanel) ? hostPanel.Body : host ?? HostControl;
			// A Tabbed style with no side bit docks as Fill and never builds tabs, whereas
			// Syncfusion groups tabbed controls in one tabbed panel.
			panel.Dock(parent, (style & DockingStyle.Left) != 0 ? DockStyle.Left : (style & DockingStyle.Right) != 0 ? DockStyle.Right :
				(style & DockingStyle.Top) != 0 ? DockStyle.Top : (style & DockingStyle.Bottom) != 0 ? DockStyle.Bottom : DockStyle.Fill, size);
		}

		public void SetDockLabel(Control control, string label) { Panel(control).Caption.Text = label ?? ""; }
		public string GetDockLabel(Control control) { return Panel(control).Caption.Text; }

		public void SetDockIcon(Control control, int index)
		{
			Panel(control).Caption.Image = ImageList != null && index >= 0 && index < ImageList.Images.Count ? ImageList.Images[index] : null;
		}

		public void SetEnableDocking(Control control, bool enable) { Panel(control).EnableDocking = enable; }
		public void SetAutoHideOnLoad(Control control, bool autoHide) { SetAutoHideMode(control, autoHide); }

		public void SetAutoHideMode(Control control, bool autoHide)
		{
			DockPanel panel = Panel(control);
			panel.AutoHide = autoHide;
			panel.SetCollapsed(autoHide);
		}

		public bool GetDockVisibility(Control control) { return Panel(control).Shown; }

		public void SetDockVisibility(Control control, bool visible)
		{
			DockPanel panel = Panel(control);
			if (panel.Shown == visible)
				return;
			panel.Shown = visible;
			panel.UpdateVisibility();
			if (DockVisibilityChanged != null)
				DockVisibilityChanged(this, new DockVisibilityChangedEventArgs(control));
		}

		/// <summary>Shows the control's panel, opens it if collapsed, and focuses the control.</summary>
		public void ActivateControl(Control control)
		{
			SetDockVisibility(control, true);
			Panel(control).SetCollapsed(false);
			control.Focus();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>The panel of one docked control: caption on top, body (the control and the panels docked to it) below.</summary>
	internal class DockPanel : Panel
	{
		private const int CaptionSize = 20;
		internal readonly DockCaption Caption = new DockCaption();
		internal readonly Panel Body = new Panel { Dock = DockStyle.Fill };
		internal readonly Splitter Splitter = new Splitter();
		internal bool Shown = true, AutoHide, EnableDocking = true, Collapsed;
		private int size;

		internal DockPanel(DockingManager manager, Control content)
		{
			content.Dock = DockStyle.Fill;
			Body.Controls.Add(content);
			Caption.Dock = DockStyle.Top;
			Caption.Height = CaptionSize;
			Caption.Click += delegate { if (AutoHide) SetCollapsed(!Collapsed); };
			Controls.Add(Body);
			Controls.Add(Caption);
		}

		private bool Vertical { get { return base.Dock == DockStyle.Left || base.Dock == DockStyle.Right; } }

		internal void Dock(Control parent, DockStyle side, int size)
		{
			this.size = size;
			base.Dock = side;
			Splitter.Dock = side;
			if (side != DockStyle.Fill)
				parent.Controls.Add(Splitter);
			parent.Controls.Add(this);
			if (side == DockStyle.Fill)
				BringToFront();
			SetCollapsed(Collapsed);
		}

		internal void SetCollapsed(bool collapsed)
		{
			Collapsed = collapsed;
			Body.Visible = !collapsed;
			Caption.Vertical = collapsed && Vertical;
			Caption.Dock = Caption.Vertical ? DockStyle.Fill : DockStyle.Top;
			if (Vertical)
				Width = collapsed ? CaptionSize : size;
			else if (base.Dock != DockStyle.Fill)
				Height = collapsed ? CaptionSize : size;
			UpdateVisibility();
		}

		internal void UpdateVisibility()
		{
			Visible = Shown;
			Splitter.Visible = Shown && !Collapsed && base.Dock != DockStyle.Fill;
		}
	}

	/// <summary>The caption bar of a docked panel; its text runs downwards when the panel is collapsed at a side.</summary>
	internal class DockCaption : Control
	{
		private Image image;
		private bool vertical;

		internal DockCaption()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = SystemColors.ActiveCaption;
			ForeColor = SystemColors.ActiveCaptionText;
			Cursor = Cursors.Hand;
		}

		internal Image Image { get { return image; } set { image = value; Invalidate(); } }
		internal bool Vertical { get { return vertical; } set { vertical = value; Invalidate(); } }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = 2;
			if (image != null)
			{
				e.Graphics.DrawImage(image, 2, 2, 16, 16);
				x = 20;
			}
			if (vertical)
			{
				e.Graphics.TranslateTransform(Width - 2, x);
				e.Graphics.RotateTransform(90);
				using (Brush b = new SolidBrush(ForeColor))
					e.Graphics.DrawString(Text, Font, b, 0, 0);
				e.Graphics.ResetTransform();
			}
			else
				TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), ForeColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
		}
	}
}
