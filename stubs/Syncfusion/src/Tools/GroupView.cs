// Stand-in for Syncfusion.Windows.Forms.Tools.GroupView and GroupViewItem: a list of items drawn
// one below the other. HighlightedItem is the item under the mouse (-1 for none), SelectedItem the
// one last pressed; the view repaints when either changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Every item shares one row height, Font.Height plus twice ItemYSpacing, so a 13-pixel font
	/// with the default spacing of 5 gives 23-pixel rows, and each Add sets AutoScrollMinSize to
	/// the item count times that height. ItemAt divides the scrolled Y by the row height and gives
	/// -1 above the top or past the last row. Mouse moves, leaves and presses feed ItemAt into the
	/// highlight and the selection, and OnPaint draws each row from those two indices.
	/// </summary>
	public class GroupViewItem
	{
		public string Text { get; set; }
		public object Tag { get; set; }
	}

	public class GroupViewItemCollection : IEnumerable
	{
		private readonly List<GroupViewItem> items = new List<GroupViewItem>();
		private readonly GroupView owner;

		internal GroupViewItemCollection(GroupView owner) { this.owner = owner; }

		public int Count { get { return items.Count; } }
		public GroupViewItem this[int index] { get { return items[index]; } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public int Add(GroupViewItem item)
		{
			items.Add(item);
			owner.UpdateScroll();
			return items.Count - 1;
		}
	}

	public class GroupView : ScrollableControl
	{
		private int highlightedItem = -1;
		private int selectedItem = -1;
		private BorderStyle borderStyle;

		public GroupView()
		{
			GroupViewItems = new GroupViewItemCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			ItemYSpacing = 5;
			ItemXSpacing = 8;
		}

		public GroupViewItemCollection GroupViewItems { get; private set; }
		public int HighlightedItem { get { return highlightedItem; } }

		public int SelectedItem
		{
			get { return selectedItem; }
			set { selectedItem = value; Invalidate(); }
		}

		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; Invalidate(); }
		}

		public bool IntegratedScrolling { get; set; }
		public bool SmallImageView { get; set; }
		public bool ButtonView { get; set; }
		public bool FlowView { get; set; }
		public bool FlatLook { get; set; }
		public Color HighlightItemColor { get; set; }
		public Color HighlightTextColor { get; set; }
		public Color SelectingItemColor { get; set; }
		public Color SelectingTextColor { get; set; }
		public Color SelectedItemColor { get; set; }
		public Color SelectedTextColor { get; set; }
		public Color SelectedHighlightItemColor { get; set; }
		public Color SelectedHighlightTextColor { get; set; }
		public int ImageSpacing { get; set; }
		public int ItemXSpacing { get; set; }
		public int ItemYSpacing { get; set; }
		public bool ClipSelectionBounds { get; set; }
		public bool HighlightImage { get; set; }
		public bool HighlightText { get; set; }
		public bool TextUnderline { get; set; }
		public bool TextWrap { get; set; }
		public Point HighlightImageOffset { get; set; }
		public Point SelectingImageOffset { get; set; }
		public Point SelectingTextOffset { get; set; }

		private int ItemHeight { get { return Font.Height + 2 * ItemYSpacing; } }

		internal void UpdateScroll()
		{
			AutoScrollMinSize = new Size(0, GroupViewItems.Count * ItemHeight);
			Invalidate();
		}

		private int ItemAt(Point p)
		{
			int index = (p.Y - AutoScrollPosition.Y) / ItemHeight;
			return p.Y >= 0 && index < GroupViewItems.Count ? index : -1;
		}

		private void SetHighlighted(int index)
		{
			if (index != highlightedItem)
			{
				highlightedItem = index;
				Invalidate();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			SetHighlighted(ItemAt(e.Location));
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			SetHighlighted(-1);
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			highlightedItem = ItemAt(e.Location);
			SelectedItem = highlightedItem;
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int h = ItemHeight;
			for (int i = 0; i < GroupViewItems.Count; i++)
			{
				Rectangle r = new Rectangle(0, AutoScrollPosition.Y + i * h, ClientSize.Width, h);
				bool hot = i == highlightedItem, selected = i == selectedItem;
				Color fore = selected ? SelectedTextColor : hot ? HighlightTextColor : ForeColor;
				if (fore.IsEmpty)
					fore = ForeColor;
				if (ButtonView && (hot || selected))
					ControlPaint.DrawBorder3D(e.Graphics, Rectangle.Inflate(r, -2, -1), selected ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
				using (Font font = new Font(Font, hot && TextUnderline ? FontStyle.Underline : FontStyle.Regular))
					TextRenderer.DrawText(e.Graphics, GroupViewItems[i].Text, font, Rectangle.Inflate(r, -ItemXSpacing, 0), fore,
						TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			}
			if (borderStyle != BorderStyle.None)
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}
}
