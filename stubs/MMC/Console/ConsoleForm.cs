// Stands in for the Microsoft Management Console (mmc.exe) window: the scope tree, the result pane
// (list, or the control a node gives, e.g. a FormNode's form), the nodes' context menus with the
// console verbs, and the About box. It implements the console interfaces of namespace MMC that
// LANSANIA.MMC.Library calls, and passes the user's actions to the snap-in by node cookie. What a
// node does is the library's and the snap-in's own code.
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MMC;
using LANSANIA.MMC.Library;
using SnapinMenuItem = LANSANIA.MMC.Library.MenuItem;
using WinMenuItem = System.Windows.Forms.MenuItem;

namespace MMCConsole
{
	/// <summary>
	/// Keeps scope items in a TreeView and result items in a ListView. Both kinds are keyed by IDs
	/// from one shared counter and hold the snap-in's cookie in Tag. Each selection change clears
	/// the verb states before the snap-in's Select call sets them again.
	/// </summary>
	public class ConsoleForm : Form, IConsole2, IConsoleNameSpace2, IResultData, IHeaderCtrl2, IConsoleVerb
	{
		private SnapinBase snapin;
		private TreeView tree = new TreeView();
		private Panel resultPane = new Panel();
		private ListView list = new ListView();
		private StatusBar status = new StatusBar();
		private int nextId = 1;
		private Hashtable scopeItems = new Hashtable();   // ID -> TreeNode (Tag: cookie)
		private Hashtable resultItems = new Hashtable();  // ID -> ListViewItem (Tag: cookie)
		private Hashtable expanded = new Hashtable();     // TreeNode -> true once expand was sent
		private Hashtable verbStates = new Hashtable();   // console verb -> enabled
		private int current;                              // cookie of the selected scope item

		public ConsoleForm(SnapinBase snapin)
		{
			this.snapin = snapin;
			Text = "Console Root";
			Size = new Size(900, 600);

			tree.Dock = DockStyle.Left;
			tree.Width = 260;
			tree.HideSelection = false;
			tree.LabelEdit = true;
			tree.BeforeExpand += new TreeViewCancelEventHandler(OnBeforeExpand);
			tree.AfterSelect += new TreeViewEventHandler(OnAfterSelect);
			tree.MouseUp += new MouseEventHandler(OnTreeMouseUp);
			tree.BeforeLabelEdit += new NodeLabelEditEventHandler(OnBeforeLabelEdit);
			tree.AfterLabelEdit += new NodeLabelEditEventHandler(OnAfterLabelEdit);
			Splitter splitter = new Splitter();
			splitter.Dock = DockStyle.Left;
			resultPane.Dock = DockStyle.Fill;
			list.Dock = DockStyle.Fill;
			list.FullRowSelect = true;
			list.SelectedIndexChanged += new EventHandler(OnListSelect);
			list.DoubleClick += new EventHandler(OnListDoubleClick);
			list.MouseUp += new MouseEventHandler(OnListMouseUp);
			Controls.AddRange(new Control[] { resultPane, splitter, tree, status });

			MainMenu menu = new MainMenu();
			WinMenuItem action = menu.MenuItems.Add("&Action");
			action.Popup += new EventHandler(OnActionPopup);
			action.MenuItems.Add("-");
			menu.MenuItems.Add("&Help").MenuItems.Add("&About...", new EventHandler(OnAbout));
			Menu = menu;
		}

		public TreeView Tree { get { return tree; } }
		public ListView List { get { return list; } }
		public Panel ResultPane { get { return resultPane; } }

		private static string ReadString(IntPtr str)
		{
			return (str == IntPtr.Zero || str == new IntPtr(-1)) ? "" : Marshal.PtrToStringAuto(str);
		}

		#region IConsole2, IConsoleVerb

		public void QueryConsoleVerb(out IConsoleVerb verb)
		{
			verb = this;
		}

		public void SetVerbState(int eCmdID, int nState, int bState)
		{
			// Only the ENABLED state is kept. HIDDEN, CHECKED and the other states are ignored,
			// whereas MMC also hides or checks the verb with them.
			if (nState == (int) MMC_BUTTON_STATE.ENABLED)
				verbStates[eCmdID] = bState != 0;
		}

		private bool VerbEnabled(ConsoleVerb verb)
		{
			return verbStates[(int) verb] is bool && (bool) verbStates[(int) verb];
		}

		/// <summary>Selects the item; selecting the selected item again shows its result view anew.</summary>
		public void SelectScopeItem(IntPtr hScopeItem)
		{
			TreeNode node = scopeItems[hScopeItem] as TreeNode;
			if (node == null)
				return;
			if (tree.SelectedNode == node)
				ShowScope(node);
			else
				tree.SelectedNode = node;
		}

		#endregion

		#region IConsoleNameSpace2

		public void InsertItem(ref SCOPEDATAITEM item)
		{
			TreeNode node = new TreeNode(ReadString(item.displayname));
			node.Tag = item.lParam;
			item.ID = new IntPtr(nextId++);
			scopeItems[item.ID] = node;
			// relativeID is always taken as the parent, the item is appended last, and nImage and
			// nOpenImage are ignored. MMC instead treats relativeID as a sibling when the mask has
			// SDI_FIRST, SDI_PREVIOUS or SDI_NEXT, and it shows the images.
			TreeNodeCollection nodes = item.relativeID == IntPtr.Zero ? tree.Nodes : ((TreeNode) scopeItems[item.relativeID]).Nodes;
			if (nodes.Count == 1 && nodes[0].Tag == null)
				nodes.Clear();
			nodes.Add(node);
			if ((item.mask & LANSANIA.MMC.Library.Snapin.SDI_CHILDREN) != 0)
				SetChildrenMark(node, item.cChildren);
		}

		/// <summary>An item with children but none inserted gets an empty child, so it shows the expand mark.</summary>
		private void SetChildrenMark(TreeNode node, int children)
		{
			if (children > 0 && node.Nodes.Count == 0 && !expanded.ContainsKey(node))
				node.Nodes.Add(new TreeNode());
			else if (children == 0 && node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
				node.Nodes.Clear();
		}

		public void SetItem(ref SCOPEDATAITEM item)
		{
			TreeNode node = scopeItems[item.ID] as TreeNode;
			if (node == null)
				return;
			if ((item.mask & LANSANIA.MMC.Library.Snapin.SDI_STR) != 0)
				node.Text = ReadString(item.displayname);
			if ((item.mask & LANSANIA.MMC.Library.Snapin.SDI_CHILDREN) != 0)
				SetChildrenMark(node, item.cChildren);
		}

		/// <summary>nState is 1 for an item in the tree, 0 for an unknown one.</summary>
		public void GetItem(ref SCOPEDATAITEM item)
		{
			TreeNode node = scopeItems[item.ID] as TreeNode;
			// The mask is not read here, so nState and lParam are set on every call, whereas MMC
			// fills only the fields that the mask names.
			item.nState = node == null ? 0 : 1;
			if (node != null)
				item.lParam = (int) node.Tag;
		}

		/// <summary>Deletes the item's children, and the item too if fDeleteThis is TRUE.</summary>
		public void DeleteItem(IntPtr hItem, int fDeleteThis)
		{
			TreeNode node = scopeItems[hItem] as TreeNode;
			if (node == null)
				return;
			foreach (TreeNode child in node.Nodes)
				Forget(child);
			node.Nodes.Clear();
			expanded.Remove(node);
			if (fDeleteThis != 0)
			{
				Forget(node);
				node.Remove();
			}
		}

		private void Forget(TreeNode node)
		{
			foreach (TreeNode child in node.Nodes)
				Forget(child);
			foreach (DictionaryEntry entry in new Hashtable(scopeItems))
			{
				if (entry.Value == node)
					scopeItems.Remove(entry.Key);
			}
			expanded.Remove(node);
		}

		#endregion

		#region IResultData, IHeaderCtrl2

		public void InsertItem(ref RESULTDATAITEM item)
		{
			// nImage and nIndex are ignored, so rows have no icon and are always appended at the
			// end. str is not read either, since FillRow asks the snap-in for every column's text;
			// MMC shows the item's image.
			item.itemID = new IntPtr(nextId++);
			ListViewItem row = new ListViewItem();
			row.Tag = item.lParam;
			resultItems[item.itemID] = row;
			FillRow(row);
			list.Items.Add(row);
		}

		/// <summary>Asks the snap-in for the text of each column of the row.</summary>
		private void FillRow(ListViewItem row)
		{
			row.SubItems.Clear();
			for (int col = 0; col < Math.Max(1, list.Columns.Count); col++)
			{
				RESULTDATAITEM rdi = new RESULTDATAITEM();
				rdi.mask = RDI.RDI_STR;
				rdi.lParam = (int) row.Tag;
				rdi.nCol = col;
				snapin.GetDisplayInfo(ref rdi);
				if (col == 0)
					row.Text = ReadString(rdi.str);
				else
					row.SubItems.Add(ReadString(rdi.str));
			}
		}

		public void SetItem(ref RESULTDATAITEM item)
		{
			ListViewItem row = resultItems[item.itemID] as ListViewItem;
			if (row != null)
				FillRow(row);
		}

		void IResultData.DeleteItem(IntPtr itemID, int nCol)
		{
			ListViewItem row = resultItems[itemID] as ListViewItem;
			resultItems.Remove(itemID);
			if (row != null)
				list.Items.Remove(row);
		}

		public void DeleteAllRsltItems()
		{
			resultItems.Clear();
			list.Items.Clear();
		}

		public void InsertColumn(int nCol, string title, int nFormat, int nWidth)
		{
			list.Columns.Insert(nCol, title, nWidth, (HorizontalAlignment) nFormat);
		}

		#endregion

		#region Scope pane

		/// <summary>The first expand of an item is passed to its node, which inserts the children.</summary>
		private void ExpandOnce(TreeNode node)
		{
			if (expanded.ContainsKey(node))
				return;
			expanded[node] = true;
			if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
				node.Nodes.Clear();
			snapin.Expand((int) node.Tag);
		}

		private void OnBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			ExpandOnce(e.Node);
		}

		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			ShowScope(e.Node);
		}

		/// <summary>Shows the result view of the scope item: the node's control, or its list.</summary>
		private void ShowScope(TreeNode node)
		{
			if (current != 0 && snapin.FindNode(current) != null)
			{
				snapin.Select(current, true, false);
				snapin.Show(current, false);
			}
			current = (int) node.Tag;
			ExpandOnce(node);

			resultPane.Controls.Clear();
			DeleteAllRsltItems();
			list.Columns.Clear();
			Control view = snapin.GetResultView(current);
			if (view != null)
			{
				view.Dock = DockStyle.Fill;
				resultPane.Controls.Add(view);
				snapin.Show(current, true);
			}
			else
			{
				switch (snapin.FindNode(current).ViewMode)
				{
					case ViewMode.Large: list.View = View.LargeIcon; break;
					case ViewMode.SmallIcon: list.View = View.SmallIcon; break;
					case ViewMode.List: list.View = View.List; break;
					default: list.View = View.Details; break;
				}
				resultPane.Controls.Add(list);
				snapin.Show(current, true);
				if (list.Columns.Count == 0)
				{
					list.Columns.Add("Name", 200, HorizontalAlignment.Left);
					foreach (ListViewItem row in list.Items)
						FillRow(row);
				}
				// The child scope items are listed too, as the console does.
				foreach (TreeNode child in node.Nodes)
				{
					if (child.Tag == null)
						continue;
					ListViewItem row = new ListViewItem(child.Text);
					row.Tag = child.Tag;
					list.Items.Insert(0, row);
				}
			}
			verbStates.Clear();
			snapin.Select(current, true, true);
			status.Text = node.Text;
		}

		private void OnTreeMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			TreeNode node = tree.GetNodeAt(e.X, e.Y);
			if (node == null || node.Tag == null)
				return;
			tree.SelectedNode = node;
			BuildMenu((int) node.Tag).Show(tree, new Point(e.X, e.Y));
		}

		private void OnBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			e.CancelEdit = e.Node.Tag == null || (int) e.Node.Tag != current || !VerbEnabled(ConsoleVerb.CONSOLE_VERB_RENAME);
		}

		private void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label != null && !snapin.Rename((int) e.Node.Tag, e.Label))
				e.CancelEdit = true;
		}

		#endregion

		#region Result pane

		private ListViewItem SelectedRow
		{
			get { return list.SelectedItems.Count == 1 ? list.SelectedItems[0] : null; }
		}

		private void OnListSelect(object sender, EventArgs e)
		{
			if (SelectedRow == null)
				return;
			verbStates.Clear();
			snapin.Select((int) SelectedRow.Tag, false, true);
		}

		/// <summary>A scope item opens in the tree; a result item's node handles the double click.</summary>
		private void OnListDoubleClick(object sender, EventArgs e)
		{
			if (SelectedRow == null)
				return;
			int cookie = (int) SelectedRow.Tag;
			foreach (TreeNode child in tree.SelectedNode.Nodes)
			{
				if (child.Tag != null && (int) child.Tag == cookie)
				{
					tree.SelectedNode = child;
					return;
				}
			}
			snapin.DblClick(cookie);
		}

		private void OnListMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && SelectedRow != null)
				BuildMenu((int) SelectedRow.Tag).Show(list, new Point(e.X, e.Y));
		}

		#endregion

		#region Menus

		/// <summary>
		/// The context menu of a node: its top items, its New and All Tasks items, then the verbs
		/// the node enabled when it was selected.
		/// </summary>
		public ContextMenu BuildMenu(int cookie)
		{
			ContextMenu menu = new ContextMenu();
			BaseNode node = snapin.FindNode(cookie);
			AddItems(menu.MenuItems, cookie, node.TopMenuItems);
			if (node.NewMenuItems.Count > 0)
				AddItems(menu.MenuItems.Add("&New").MenuItems, cookie, node.NewMenuItems);
			if (node.TaskMenuItems.Count > 0)
				AddItems(menu.MenuItems.Add("All Tas&ks").MenuItems, cookie, node.TaskMenuItems);
			if (menu.MenuItems.Count > 0)
				menu.MenuItems.Add("-");
			AddVerb(menu, ConsoleVerb.CONSOLE_VERB_REFRESH, "Re&fresh", delegate { snapin.Refresh(cookie); });
			AddVerb(menu, ConsoleVerb.CONSOLE_VERB_DELETE, "&Delete", delegate { snapin.Delete(cookie); });
			AddVerb(menu, ConsoleVerb.CONSOLE_VERB_RENAME, "Rena&me", delegate { if (tree.SelectedNode != null) tree.SelectedNode.BeginEdit(); });
			AddVerb(menu, ConsoleVerb.CONSOLE_VERB_PROPERTIES, "P&roperties", delegate { snapin.ShowProperties(cookie); });
			return menu;
		}

		private void AddItems(Menu.MenuItemCollection items, int cookie, ArrayList menuItems)
		{
			foreach (SnapinMenuItem item in menuItems)
			{
				if (item.Separator)
				{
					items.Add("-");
					continue;
				}
				SnapinMenuItem chosen = item;
				WinMenuItem entry = items.Add(item.Text, delegate { snapin.Command(cookie, chosen); });
				entry.Enabled = item.Enabled && !item.Grayed;
				entry.Select += delegate { status.Text = chosen.Hint; };
			}
		}

		private void AddVerb(ContextMenu menu, ConsoleVerb verb, string text, EventHandler click)
		{
			if (VerbEnabled(verb))
				menu.MenuItems.Add(text, click);
		}

		private void OnActionPopup(object sender, EventArgs e)
		{
			WinMenuItem action = (WinMenuItem) sender;
			action.MenuItems.Clear();
			if (current != 0 && snapin.FindNode(current) != null)
				action.MergeMenu(BuildMenu(current));
			if (action.MenuItems.Count == 0)
				action.MenuItems.Add("-");
		}

		#endregion

		#region About

		/// <summary>Shows the snap-in's SnapInAbout (the class naming it in an AboutSnapInAttribute).</summary>
		public Form CreateAboutBox()
		{
			SnapInAttribute attribute = (SnapInAttribute) Attribute.GetCustomAttribute(snapin.GetType(), typeof(SnapInAttribute));
			SnapInAbout about = null;
			foreach (Type type in snapin.GetType().Assembly.GetTypes())
			{
				AboutSnapInAttribute aboutAttribute = (AboutSnapInAttribute) Attribute.GetCustomAttribute(type, typeof(AboutSnapInAttribute));
				if (aboutAttribute != null && aboutAttribute.SnapinType == snapin.GetType())
					about = (SnapInAbout) Activator.CreateInstance(type);
			}
			Form box = new Form();
			box.Text = "About " + (attribute != null ? attribute.Name : snapin.GetType().Name);
			box.FormBorderStyle = FormBorderStyle.FixedDialog;
			box.ClientSize = new Size(420, 200);
			PictureBox picture = new PictureBox();
			picture.Location = new Point(12, 12);
			picture.Size = new Size(48, 48);
			if (about != null && about.MainIcon != null && about.MainIcon.Icon != null)
				picture.Image = about.MainIcon.Icon.ToBitmap();
			Label text = new Label();
			text.Location = new Point(72, 12);
			text.Size = new Size(336, 140);
			if (attribute != null)
				text.Text = attribute.Name + "\n" + attribute.Provider + "\nVersion " + attribute.Version + "\n\n";
			if (about != null)
				text.Text += about.Description;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(333, 165);
			box.AcceptButton = ok;
			box.Controls.AddRange(new Control[] { picture, text, ok });
			return box;
		}

		private void OnAbout(object sender, EventArgs e)
		{
			using (Form box = CreateAboutBox())
				box.ShowDialog(this);
		}

		#endregion
	}
}
