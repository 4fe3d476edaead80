// Stand-in for Syncfusion.Windows.Forms.Tools.GroupBar, GroupBarItem and TextAlignment: an
// Outlook-style bar of category buttons. The client control of the selected item fills the space
// between the buttons above and below it; clicking a button selects its item.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// OnLayout clamps SelectedItem into range, stacks the buttons up to and including the selected
	/// one down from the top and the rest up from the bottom, then hides every non-button child
	/// except the selected client and stretches that client over the gap between them. Items reach
	/// the bar through the collection: Add attaches them, and Clear detaches them and resets the
	/// selection to 0.
	/// </summary>
	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public class GroupBarItem : Component
	{
		private string text = "";
		private Control client;
		internal readonly Button Button = new Button { FlatStyle = FlatStyle.System };
		internal GroupBar Owner;

		public string Text
		{
			get { return text; }
			set { text = value ?? ""; Button.Text = text; }
		}

		public Control Client
		{
			get { return client; }
			set
			{
				client = value;
				if (Owner != null)
				{
					if (client != null && client.Parent != Owner)
						Owner.Controls.Add(client);
					Owner.PerformLayout();
				}
			}
		}
	}

	public class GroupBarItemCollection : IEnumerable
	{
		private readonly List<GroupBarItem> items = new List<GroupBarItem>();
		private readonly GroupBar owner;

		internal GroupBarItemCollection(GroupBar owner) { this.owner = owner; }

		public int Count { get { return items.Count; } }
		public GroupBarItem this[int index] { get { return items[index]; } }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public int Add(GroupBarItem item)
		{
			items.Add(item);
			owner.Attach(item);
			return items.Count - 1;
		}

		public void Clear()
		{
			foreach (GroupBarItem item in items)
				owner.Detach(item);
			items.Clear();
			owner.SelectedItem = 0;
		}
	}

	public class GroupBar : Panel
	{
		private int selectedItem;

		public GroupBar()
		{
			GroupBarItems = new GroupBarItemCollection(this);
			GroupBarItemHeight = 22;
		}

		public GroupBarItemCollection GroupBarItems { get; private set; }
		public int GroupBarItemHeight { get; set; }
		public bool AnimatedSelection { get; set; }
		public bool IntegratedScrolling { get; set; }
		public TextAlignment TextAlign { get; set; }

		public int SelectedItem
		{
			get { return selectedItem; }
			set { selectedItem = value; PerformLayout(); }
		}

		internal void Attach(GroupBarItem item)
		{
			item.Owner = this;
			item.Button.Click += Button_Click;
			Controls.Add(item.Button);
			if (item.Client != null && item.Client.Parent != this)
				Controls.Add(item.Client);
			PerformLayout();
		}

		internal void Detach(GroupBarItem item)
		{
			item.Button.Click -= Button_Click;
			Controls.Remove(item.Button);
			item.Owner = null;
		}

		private void Button_Click(object sender, System.EventArgs e)
		{
			for (int i = 0; i < GroupBarItems.Count; i++)
				if (GroupBarItems[i].Button == sender)
					SelectedItem = i;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle area = DisplayRectangle;
			int count = GroupBarItems.Count;
			int selected = count == 0 ? -1 : System.Math.Min(System.Math.Max(selectedItem, 0), count - 1);
			int top = area.Top, bottom = area.Bottom;
			for (int i = 0; i < count; i++)
			{
				Button b = GroupBarItems[i].Button;
				b.TextAlign = TextAlign == TextAlignment.Left ? ContentAlignment.MiddleLeft : TextAlign == TextAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
				if (i <= selected)
				{
					b.SetBounds(area.Left, top, area.Width, GroupBarItemHeight);
					top += GroupBarItemHeight;
				}
			}
			for (int i = count - 1; i > selected; i--)
			{
				bottom -= GroupBarItemHeight;
				GroupBarItems[i].Button.SetBounds(area.Left, bottom, area.Width, GroupBarItemHeight);
			}
			Control client = selected >= 0 ? GroupBarItems[selected].Client : null;
			foreach (Control c in Controls)
			{
				if (c is Button)
					continue;
				c.Visible = c == client;
			}
			if (client != null)
				client.SetBounds(area.Left, top, area.Width, System.Math.Max(0, bottom - top));
		}
	}
}
