using System;
using System.Collections;
using System.Windows.Forms;

using MMC;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library.Forms;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// Base of a snap-in: owns the nodes (by cookie) and talks to the console. The console
	/// creates the snap-in class (the one carrying a SnapInAttribute), calls Initialize with
	/// itself, and then passes the user's actions on a node (by its cookie) to the methods of
	/// the region "Console requests", which hand them to the node.
	/// </summary>
	public abstract class SnapinBase : IDisposable
	{
		protected LogManager logManager = new LogManager();
		protected string helpFile = "";

		private Hashtable nodes = new Hashtable();
		private int nextCookie = 1;
		/// <summary>Open property sheets and wizards: form to the node it belongs to.</summary>
		private Hashtable openForms = new Hashtable();
		private ScopeIconList imageList;
		private BaseNode rootNode;
		private object console;

		protected SnapinBase()
		{
			Resources.Res.LogManager = logManager;
		}

		#region Properties

		public LogManager LogManager { get { return logManager; } }

		public string HelpFile { get { return helpFile; } }

		/// <summary>Icons of the scope pane.</summary>
		public ScopeIconList ImageList
		{
			get { return imageList; }
			set { imageList = value; }
		}

		public BaseNode RootNode
		{
			get { return rootNode; }
			set { rootNode = value; }
		}

		public IConsole2 Console { get { return console as IConsole2; } }

		public IConsoleNameSpace2 ConsoleNameSpace { get { return console as IConsoleNameSpace2; } }

		/// <summary>The console of the result pane (IResultData, IHeaderCtrl2).</summary>
		public IConsole2 ResultViewConsole { get { return console as IConsole2; } }

		#endregion

		#region Nodes

		internal int Register(BaseNode node)
		{
			int cookie = nextCookie++;
			nodes[cookie] = node;
			return cookie;
		}

		public void Unregister(BaseNode node)
		{
			nodes.Remove(node.Cookie);
		}

		public BaseNode FindNode(int cookie)
		{
			return nodes[cookie] as BaseNode;
		}

		public BaseNode FindNodeByHScope(IntPtr hScopeItem)
		{
			foreach (BaseNode node in nodes.Values)
			{
				if (node.HScopeItem == hScopeItem)
					return node;
			}
			return null;
		}

		#endregion

		#region Forms

		internal void RegisterOpenForm(BaseNode node, Form form)
		{
			openForms[form] = node;
		}

		internal void UnregisterOpenForm(Form form)
		{
			openForms.Remove(form);
		}

		/// <summary>Forgets a closed property sheet; its node may open a new one.</summary>
		public void ClosePropertySheet(PropertySheet sheet)
		{
			if (sheet == null)
				return;
			BaseNode node = openForms[sheet] as BaseNode;
			openForms.Remove(sheet);
			if (node != null)
				node.PropertySheetClosed();
		}

		/// <summary>
		/// False, after telling the user, while a property sheet or wizard is open on the node or
		/// on a node that depends on it.
		/// </summary>
		public bool CheckOpenForms(BaseNode node)
		{
			foreach (DictionaryEntry entry in openForms)
			{
				BaseNode owner = (BaseNode) entry.Value;
				if (owner == node || owner.IsDependent(node))
				{
					ShowMessageBox(String.Format(Resources.Common.ResourceManager.GetString("OpenForms_Text"), ((Form) entry.Key).Text),
						Resources.Common.Exception_WarningOnLastAction_Caption, MessageBoxButtons.OK, MessageBoxIcons.Warning);
					return false;
				}
			}
			return true;
		}

		public void DoEvents()
		{
			Application.DoEvents();
		}

		public DialogResult ShowMessageBox(string text, string caption)
		{
			return ShowMessageBox(text, caption, MessageBoxButtons.OK, MessageBoxIcons.None);
		}

		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons)
		{
			return ShowMessageBox(text, caption, buttons, MessageBoxIcons.None);
		}

		public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcons icon)
		{
			return MessageBox.Show(text, caption, (System.Windows.Forms.MessageBoxButtons) buttons, (MessageBoxIcon) icon);
		}

		#endregion

		#region Console requests

		/// <summary>
		/// The console hands itself over (it is IConsole2, IConsoleNameSpace2, IResultData and
		/// IHeaderCtrl2) and the root node is inserted as its top scope item.
		/// </summary>
		public void Initialize(object console)
		{
			this.console = console;
			if (rootNode == null)
				return;
			SCOPEDATAITEM sdi = rootNode.scopeDataItem;
			sdi.mask |= Snapin.SDI_CHILDREN;
			sdi.cChildren = rootNode.NumChildren == 0 ? BaseNode.FALSE : BaseNode.TRUE;
			ConsoleNameSpace.InsertItem(ref sdi);
			rootNode.HScopeItem = sdi.ID;
		}

		public void Expand(int cookie)
		{
			FindNode(cookie).OnExpand();
		}

		/// <summary>The console shows (true) or leaves (false) the node's result view.</summary>
		public void Show(int cookie, bool show)
		{
			FindNode(cookie).OnShow(show);
		}

		/// <summary>The node's control for the result pane, or null for the list.</summary>
		public Control GetResultView(int cookie)
		{
			return FindNode(cookie).GetResultView();
		}

		public void Select(int cookie, bool scope, bool select)
		{
			BaseNode node = FindNode(cookie);
			if (node == null)
				return;
			if (!scope)
			{
				if (select)
					node.OnSelectResult();
			}
			else if (select)
				node.OnSelectScope();
			else
				node.OnDeselectScope();
		}

		public void GetDisplayInfo(ref RESULTDATAITEM rdi)
		{
			BaseNode node = FindNode(rdi.lParam);
			if (node != null)
				node.GetDisplayInfo(ref rdi);
		}

		public void DblClick(int cookie)
		{
			FindNode(cookie).OnDblClick();
		}

		public void Refresh(int cookie)
		{
			FindNode(cookie).OnRefresh();
		}

		public void Delete(int cookie)
		{
			FindNode(cookie).OnDelete();
		}

		public bool Rename(int cookie, string newName)
		{
			return FindNode(cookie).OnRename(newName);
		}

		public void ShowProperties(int cookie)
		{
			FindNode(cookie).ShowPropertyPages();
		}

		/// <summary>Runs a context menu command chosen on the node.</summary>
		public void Command(int cookie, MenuItem item)
		{
			item.Fire(FindNode(cookie));
		}

		#endregion

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
				logManager.Flush();
		}

		#endregion
	}
}
