using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace LANSANIA.MMC.SnapIn.Configuration.Controls
{
	/// <summary>
	/// Summary description for ListViewEx.
	/// </summary>
	public class ListViewEx : ListView
	{
		#region native private functions
		/// <summary>
		/// Header of a WM_NOTIFY message. The field order and types must match the native layout
		/// for PtrToStructure to read it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct NMHDR
		{
			public IntPtr hwndFrom;
			public int idFrom;
			public int code;
		}

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wPar, IntPtr lPar);

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int len, ref int[] order);

		private const int LVM_FIRST = 0x1000;
		private const int LVM_GETCOLUMNORDERARRAY = LVM_FIRST + 59;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_SIZE = 0x0005;
		private const int WM_NOTIFY = 0x004e;
		/// <summary>
		/// Header notification codes are negative. ITEMCHANGING has ANSI (-300) and Unicode (-320)
		/// forms, and both are handled.
		/// </summary>
		private const int HDN_FIRST = -300;
		private const int HDN_BEGINDRAG = -310;
		private const int HDN_ITEMCHANGINGA = (HDN_FIRST - 0);
		private const int HDN_ITEMCHANGINGW = (HDN_FIRST - 20);
		#endregion

		#region c'tor and d'tor
		/// <summary>
		/// Full-row select lets GetItemAt find the row when any column is clicked, not only the
		/// first. The hit tests below walk columns as laid out in Details view.
		/// </summary>
		public ListViewEx() { InitializeComponent(); FullRowSelect = true; View = System.Windows.Forms.View.Details; AllowColumnReorder = true; }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region events, methods and properties

		public event SubItemEventHandler SubItemBeginEditing;
		public event SubItemEndEditingEventHandler SubItemEndEditing;

		private bool _doubleClickActivation;
		private TextBox editingControl = null;
		private ListViewItem editItem;
		private int editSubItemIndex;
		#endregion


		#region events, methods and properties

		/// <summary>
		/// Gets or sets activation of editing process via double-click
		/// </summary>
		public bool DoubleClickActivation
		{
			get
			{
				return _doubleClickActivation;
			}
			set
			{
				_doubleClickActivation = value;
			}
		}

		/// <summary>
		/// Gets if a TextBox is open for editing
		/// </summary>
		public bool IsEditing
		{
			get
			{
				return (editingControl != null);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the ListViewEx has input focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				// The edit box counts as focus, so the list still reads as focused while a cell is
				// being edited.
				if (base.Focused)
					return true;
				if (editingControl != null && editingControl.Focused)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Returns actual column order. The order is given back as an array of items, 
		/// each entry contains the original index. So an array containing 2,0,1 means the first column to be the third column, 
		/// the second column to be the first and the third column to be the second.
		/// </summary>
		/// <returns>An array of integers representing the order of the columns</returns>
		protected int[] GetColumnOrder()
		{
			// Allocates one int per column. The buffer is freed on both the failure and success
			// paths, and null is returned when the message fails. Example: after the third column
			// is dragged to the front, the result is {2,0,1}.
			IntPtr lPar = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * this.Columns.Count);
			IntPtr res = SendMessage(this.Handle, LVM_GETCOLUMNORDERARRAY, new IntPtr(this.Columns.Count), lPar);
			if (res.ToInt32() == 0)		// Something went wrong
			{
				Marshal.FreeHGlobal(lPar);
				return null;
			}

			int[] order = new int[this.Columns.Count];
			Marshal.Copy(lPar, order, 0, this.Columns.Count);
			Marshal.FreeHGlobal(lPar);
			return order;
		}

		/// <summary>
		/// Gets the subitem at the given position
		/// </summary>
		/// <param name="x">X position</param>
		/// <param name="y">Y position</param>
		/// <param name="item">ListViewItem at given position</param>
		/// <returns>SubItem at the position</returns>
		protected int GetSubItemAt(int x, int y, out ListViewItem item)
		{
			// Walks columns in display order from the row's left edge, summing their widths.
			// Example: with displayed widths 80 and 60 and the row starting at 0, x = 100 falls in
			// the second displayed column, and that column's logical Index is returned. The result
			// is -1 when no row is under the point or x lies past the last column.
			item = this.GetItemAt(x, y);
			if (item != null)
			{
				int[] colOrder = GetColumnOrder();
				Rectangle r = item.GetBounds(ItemBoundsPortion.Entire);
				int left = r.Left;
				for (int i = 0; i < colOrder.Length; i++)
				{
					ColumnHeader ch = this.Columns[colOrder[i]];
					if (x < left + ch.Width)
						return ch.Index;
					left += ch.Width;
				}
			}
			return -1;
		}

		/// <summary>
		/// Gets the bounds of the specified sub item
		/// </summary>
		/// <param name="Item">ListViewItem containing the SubItem</param>
		/// <param name="SubItem">Zero-based index of the SubItem</param>
		/// <returns>A Rectangle representing the bounds of the SubItem</returns>
		protected Rectangle GetSubItemBounds(ListViewItem Item, int SubItem)
		{
			int[] order = this.GetColumnOrder();
			Rectangle subItemRect = Rectangle.Empty;
			if (SubItem >= order.Length)
				throw new IndexOutOfRangeException("SubItem " + SubItem + " out of range");
			if (Item == null)
				throw new ArgumentNullException("Item");
			Rectangle lviBounds = Item.GetBounds(ItemBoundsPortion.Entire);
			// X is the row's left edge plus the widths of all columns displayed before the target
			// one.
			int subItemX = lviBounds.Left;
			ColumnHeader col;
			int i;
			for (i = 0; i < order.Length; i++)
			{
				col = this.Columns[order[i]];
				if (col.Index == SubItem)
					break;
				subItemX += col.Width;
			}

			subItemRect = new Rectangle(subItemX, lviBounds.Top, this.Columns[order[i]].Width, lviBounds.Height);
			return subItemRect;
		}

		protected override void WndProc(ref Message msg)
		{
			switch (msg.Msg)
			{
				// Scrolling or resizing moves cells from under the edit box, so an open edit is
				// ended and its text discarded.
				case WM_HSCROLL:
				case WM_VSCROLL:
				case WM_SIZE:
					this.EndEditing(false);
					break;

				case WM_NOTIFY:
					NMHDR nm = (NMHDR)Marshal.PtrToStructure(msg.LParam, typeof(NMHDR));
					// Dragging or resizing a header column likewise discards an open edit.
					if (nm.code == HDN_BEGINDRAG ||
						nm.code == HDN_ITEMCHANGINGA ||
						nm.code == HDN_ITEMCHANGINGW)
						this.EndEditing(false);
					break;
			}
			// Every message is still passed on; this only ends editing.
			base.WndProc(ref msg);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// In single-click mode, editing starts on mouse-up at the click point.
			if (this.DoubleClickActivation == true)
				return;
			EditSubitemAt(new Point(e.X, e.Y));
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (this.DoubleClickActivation == false)
				return;
			// EventArgs carries no position, so the cursor position is converted to client
			// coordinates.
			Point pt = this.PointToClient(Cursor.Position);
			EditSubitemAt(pt);
		}

		private void EditSubitemAt(Point p)
		{
			ListViewItem item;
			int idx = this.GetSubItemAt(p.X, p.Y, out item);
			// Column 0, the item's own text, is never opened from a click; misses (-1) are ignored
			// too.
			if (idx > 0)
				this.StartEditing(idx);
		}

		protected void OnSubItemBeginEditing(SubItemEventArgs e)
		{
			if (SubItemBeginEditing != null)
				SubItemBeginEditing(this, e);
		}

		protected void OnSubItemEndEditing(SubItemEndEditingEventArgs e)
		{
			if (SubItemEndEditing != null)
				SubItemEndEditing(this, e);
		}

		public bool StartEditing(int subItemIndex)
		{
			// Edits the first selected row. Returns false only when nothing is selected. Read-only
			// rows or cells return true without an editor, so Enter is still consumed.
			if (this.SelectedItems.Count <= 0)
				return false;
			ListViewExItem item = this.SelectedItems[0] as ListViewExItem;
			if (item == null || !item.IsEditable)
				return true;
			if (item.SubItems.Count <= subItemIndex)
				return true;
			ListViewExSubItem subItem = item.SubItems[subItemIndex] as ListViewExSubItem;
			if (subItem == null)
				return true;
			if (!subItem.IsEditable)
				return true;
			// Handlers are notified before the edit box is created.
			this.OnSubItemBeginEditing(new SubItemEventArgs(item, subItemIndex));
			Rectangle subItemRect = this.GetSubItemBounds(item, subItemIndex);

			// Clips the box to the visible width when the cell is scrolled partly out on the left
			// or right.
			if (subItemRect.X < 0)
			{
				subItemRect.Width += subItemRect.X;
				subItemRect.X = 0;
			}
			if (subItemRect.X + subItemRect.Width > this.Width)
			{
				subItemRect.Width = this.Width - subItemRect.Left;
			}


			// Shifts the bounds by this control's position and by the gap between the parent's and
			// this control's screen origins, because the TextBox is placed inside this list view.
			subItemRect.Offset(this.Left, this.Top);
			Point pt = new Point(0, 0);
			Point sep1ptParentScreen = this.Parent.PointToScreen(pt);
			TextBox tb = new TextBox();
			tb.Parent = this;
			Point sep1ptSubParentScreen = tb.Parent.PointToScreen(pt);
			subItemRect.Offset(sep1ptParentScreen.X - sep1ptSubParentScreen.X, sep1ptParentScreen.Y - sep1ptSubParentScreen.Y);

			tb.Bounds = subItemRect;
			tb.Text = item.SubItems[subItemIndex].Text;
			tb.Visible = true;
			tb.BringToFront();
			tb.Focus();
			editingControl = tb;
			// Leaving the box commits the edit.
			this.editingControl.Leave += new EventHandler(editControl_Leave);
			this.editItem = item;
			this.editSubItemIndex = subItemIndex;
			return true;
		}

		/// <summary>
		/// Overrides ListView's ProcessDialogKey function to handle Enter- and Escape- Key presses
		/// </summary>
		/// <param name="keyData">One of the Keys values that represents the key to process</param>
		/// <returns>True if the key was processed by the control, otherwise false.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (this.IsEditing)
			{
				// While editing, Enter commits and Escape discards, and both keys are consumed.
				// Other keys go to the base class.
				if (keyData == Keys.Return)
				{
					EndEditing(true);
				}
				else if (keyData == Keys.Escape)
				{
					EndEditing(false);
				}
				else
					return base.ProcessDialogKey(keyData);
				return true;
			}
			else
			{
				if (keyData == Keys.Return)
				{
					// With no edit open, Enter opens column 1 of the selected row.
					if (!StartEditing(1))
						return base.ProcessDialogKey(keyData);
				}
				else
					return base.ProcessDialogKey(keyData);
				return true;
			}
		}

		private void editControl_Leave(object sender, System.EventArgs e)
		{
			this.EndEditing(true);
		}

		public void EndEditing(bool AcceptChanges)
		{
			if (editingControl == null)
				return;

			// The event text is the box text when accepting and the cell's current text otherwise.
			// Cancel is the inverse of AcceptChanges.
			SubItemEndEditingEventArgs se = new SubItemEndEditingEventArgs(editItem, editSubItemIndex, AcceptChanges ? editingControl.Text : editItem.SubItems[editSubItemIndex].Text, !AcceptChanges);
			this.OnSubItemEndEditing(se);
			// Handlers may replace DisplayText, and whatever it holds is written to the cell.
			editItem.SubItems[editSubItemIndex].Text = se.DisplayText;
			// Unsubscribed before hiding, because hiding the focused box can raise Leave and call
			// EndEditing again while editingControl is still set.
			editingControl.Leave -= new EventHandler(this.editControl_Leave);
			editingControl.Visible = false;
			editingControl = null;
			editItem = null;
			editSubItemIndex = -1;
		}
		#endregion
	}

	#region class ListViewExSubItem
	/// <summary>
	/// ListViewItem.ListViewSubItem with editing abilities.
	/// </summary>
	public class ListViewExSubItem : ListViewItem.ListViewSubItem
	{
		private bool isEditable = false;
		/// <summary>
		/// Constructor
		/// </summary>
		public ListViewExSubItem() { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="text"></param>
		public ListViewExSubItem(ListViewItem owner, string text)
			: base(owner, text) { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="text"></param>
		/// <param name="foreColor"></param>
		/// <param name="backColor"></param>
		/// <param name="font"></param>
		public ListViewExSubItem(ListViewItem owner, string text, Color foreColor, Color backColor, Font font)
			: base(owner, text, foreColor, backColor, font) { }

		/// <summary>
		/// Gets or sets if the item is editable
		/// </summary>
		public bool IsEditable
		{
			get
			{
				return isEditable;
			}
			set
			{
				isEditable = value;
			}

		}
	}
	#endregion

	#region class ListViewExItem
	/// <summary>
	/// ListViewItem with items that are editable.
	/// </summary>
	public class ListViewExItem : ListViewItem
	{
		private bool isEditable = false;
		/// <summary>
		/// Constructor
		/// </summary>
		public ListViewExItem() { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		public ListViewExItem(string text)
			: base(text) { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="items"></param>
		public ListViewExItem(string[] items)
			: base(items) { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="subItems"></param>
		/// <param name="imageIndex"></param>
		public ListViewExItem(ListViewItem.ListViewSubItem[] subItems, int imageIndex)
			: base(subItems, imageIndex) { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="text"></param>
		/// <param name="imageIndex"></param>
		public ListViewExItem(string text, int imageIndex)
			: base(text, imageIndex) { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="items"></param>
		/// <param name="imageIndex"></param>
		public ListViewExItem(string[] items, int imageIndex)
			: base(items, imageIndex) { }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="items"></param>
		/// <param name="imageIndex"></param>
		/// <param name="foreColor"></param>
		/// <param name="backColor"></param>
		/// <param name="font"></param>
		public ListViewExItem(string[] items, int imageIndex, Color foreColor, Color backColor, Font font)
			: base(items, imageIndex, foreColor, backColor, font) { }

		/// <summary>
		/// Gets or sets if the item is editable
		/// </summary>
		public bool IsEditable
		{
			get
			{
				return isEditable;
			}
			set
			{
				isEditable = value;
				// Editable rows get the window background and read-only rows light gray. The
				// colour is only applied when this property is assigned.
				if (isEditable)
					this.BackColor = SystemColors.Window;
				else
					this.BackColor = Color.LightGray;
			}
		}
	}
	#endregion

	#region class SubItemEventArgs

	/// <summary>
	/// Event emitted by beginning subitem editing
	/// </summary>
	public class SubItemEventArgs : System.EventArgs
	{
		private ListViewItem _item;
		private int _subItemIndex = -1;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="item">Active ListViewItem</param>
		/// <param name="subItem">index of active column</param>
		public SubItemEventArgs(ListViewItem item, int subItem)
		{
			_subItemIndex = subItem;
			_item = item;
		}

		/// <summary>
		/// Gets index of active column
		/// </summary>
		public int SubItem
		{
			get
			{
				return _subItemIndex;
			}
		}

		/// <summary>
		/// Gets active ListViewItem
		/// </summary>
		public ListViewItem Item
		{
			get
			{
				return _item;
			}
		}
	}

	/// <summary>
	/// Event emitted by ending editing process
	/// </summary>
	public class SubItemEndEditingEventArgs : SubItemEventArgs
	{
		private string _text = string.Empty;
		private bool _cancel = true;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="item">Browsed ListViewItem</param>
		/// <param name="subItem">Active column</param>
		/// <param name="display">Display text for column</param>
		/// <param name="cancel">Cancel event</param>
		public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string display, bool cancel)
			: base(item, subItem)
		{
			_text = display;
			_cancel = cancel;
		}

		/// <summary>
		/// Gets or sets text to display
		/// </summary>
		public string DisplayText
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>
		/// Gets or sets if event should be canceled
		/// </summary>
		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}
	#endregion
}
