using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using MMC;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.Library.Forms;
using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.Library
{
	/// <summary>
	/// A node of the snap-in's tree or result list. The console reaches it through its cookie
	/// (lParam of its scope and result items); the snap-in's nodes override the On* handlers.
	/// </summary>
	[Serializable]
	public abstract class BaseNode
	{
		public const int TRUE = 1;
		public const int FALSE = 0;

		protected static readonly object OnSelectScopeKey = new object();
		protected static readonly object OnDeselectScopeKey = new object();
		private static readonly object OnDeleteKey = new object();
		private static readonly object OnCustomEditorCreateKey = new object();

		/// <summary>The node whose result view the console shows.</summary>
		protected static BaseNode selectedBaseNode;

		/// <summary>Icons of the result pane, set by the snap-in.</summary>
		public static ResultIconList DefaultResultPaneImages;

		protected SnapinBase snapin;
		protected object tag;
		protected string displayName = "";
		protected ArrayList childNodes = new ArrayList();
		protected IntPtr hScopeItem = IntPtr.Zero;
		private IntPtr parentHScopeItem = IntPtr.Zero;
		private int cookie;
		private IntPtr displayNamePtr = IntPtr.Zero;
		private IntPtr resultStrPtr = IntPtr.Zero;

		private int openImageIndex;
		private int closedImageIndex;
		private int resultImageIndex;
		private ViewMode viewMode = ViewMode.Default;

		protected Verb verbs = Verb.None;
		protected string helpFile = "";
		protected bool childsInitialized;
		protected bool supportRunTimePropertyPages;
		protected Type pageType;
		protected bool activateApply;
		protected PropertySheet propertySheet;
		private string propertySheetCaption = "";
		private ArrayList propertyPages = new ArrayList();

		private ArrayList topMenuItems = new ArrayList();
		private ArrayList newMenuItems = new ArrayList();
		private ArrayList taskMenuItems = new ArrayList();

		protected NodeEvents events = new NodeEvents();

		/// <summary>Handlers of the node notifications, kept by key.</summary>
		protected class NodeEvents
		{
			private Hashtable handlers = new Hashtable();

			public void AddHandler(object key, Delegate handler)
			{
				handlers[key] = Delegate.Combine((Delegate) handlers[key], handler);
			}

			public void RemoveHandler(object key, Delegate handler)
			{
				handlers[key] = Delegate.Remove((Delegate) handlers[key], handler);
			}

			public void Fire(object key, object sender, NodeEventArgs args)
			{
				NodeNotificationHandler handler = handlers[key] as NodeNotificationHandler;
				if (handler != null)
					handler(sender, args != null ? args : new NodeEventArgs());
			}
		}

		/// <param name="snapin">Links the node to the snapin</param>
		protected BaseNode(SnapinBase snapin)
		{
			this.snapin = snapin;
			cookie = snapin.Register(this);
		}

		#region Properties

		public SnapinBase Snapin { get { return snapin; } }

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public virtual string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		/// <summary>The node's key with the console (lParam of its items).</summary>
		public int Cookie { get { return cookie; } }

		/// <summary>The node whose scope item holds this node; null before the node is shown.</summary>
		public BaseNode ParentNode
		{
			get { return parentHScopeItem == IntPtr.Zero ? null : snapin.FindNodeByHScope(parentHScopeItem); }
		}

		public ArrayList Children { get { return childNodes; } }

		/// <summary>
		/// The number of child nodes. A node whose children are built on expand counts one until
		/// then, so the console offers to expand it.
		/// </summary>
		public int NumChildren
		{
			get { return (childNodes.Count == 0 && !childsInitialized) ? 1 : childNodes.Count; }
		}

		/// <summary>The console's ID of the node's item: a scope item, or a result item for result nodes.</summary>
		public IntPtr HScopeItem
		{
			get { return hScopeItem; }
			set { hScopeItem = value; }
		}

		public IntPtr ParentHScopeItem
		{
			get { return parentHScopeItem; }
			set { parentHScopeItem = value; }
		}

		public int OpenImageIndex
		{
			get { return openImageIndex; }
			set { openImageIndex = value; }
		}

		public int ClosedImageIndex
		{
			get { return closedImageIndex; }
			set { closedImageIndex = value; }
		}

		public int ResultImageIndex
		{
			get { return resultImageIndex; }
			set { resultImageIndex = value; }
		}

		public ViewMode ViewMode
		{
			get { return viewMode; }
			set { viewMode = value; }
		}

		/// <summary>The console verbs of the node as bits (see Verb).</summary>
		public uint MMC_Verbs
		{
			get { return (uint) verbs; }
			set { verbs = (Verb) value; }
		}

		public string PropertySheetCaption
		{
			get { return propertySheetCaption; }
			set { propertySheetCaption = value; }
		}

		public virtual Icon PropertySheetIcon
		{
			get { return null; }
		}

		public ArrayList TopMenuItems { get { return topMenuItems; } }
		public ArrayList NewMenuItems { get { return newMenuItems; } }
		public ArrayList TaskMenuItems { get { return taskMenuItems; } }

		/// <summary>The node's scope item; the display name is passed as a string pointer.</summary>
		internal SCOPEDATAITEM scopeDataItem
		{
			get
			{
				if (displayNamePtr != IntPtr.Zero)
					Marshal.FreeHGlobal(displayNamePtr);
				displayNamePtr = Marshal.StringToHGlobalAuto(DisplayName);

				SCOPEDATAITEM sdi = new SCOPEDATAITEM();
				sdi.mask = LANSANIA.MMC.Library.Snapin.SDI_STR | LANSANIA.MMC.Library.Snapin.SDI_IMAGE
					| LANSANIA.MMC.Library.Snapin.SDI_OPENIMAGE | LANSANIA.MMC.Library.Snapin.SDI_PARAM;
				sdi.displayname = displayNamePtr;
				sdi.nImage = closedImageIndex;
				sdi.nOpenImage = openImageIndex;
				sdi.lParam = cookie;
				return sdi;
			}
		}

		/// <summary>The node's result item; its texts are asked for through GetDisplayInfo.</summary>
		internal RESULTDATAITEM resultDataItem
		{
			get
			{
				RESULTDATAITEM rdi = new RESULTDATAITEM();
				rdi.mask = RDI.RDI_STR | RDI.RDI_IMAGE | RDI.RDI_PARAM;
				rdi.str = new IntPtr(-1);
				rdi.nImage = resultImageIndex;
				rdi.lParam = cookie;
				return rdi;
			}
		}

		#endregion

		#region Events

		public event NodeNotificationHandler OnDeleteEvent
		{
			add { events.AddHandler(OnDeleteKey, value); }
			remove { events.RemoveHandler(OnDeleteKey, value); }
		}

		public event NodeNotificationHandler OnCustomEditorCreateEvent
		{
			add { events.AddHandler(OnCustomEditorCreateKey, value); }
			remove { events.RemoveHandler(OnCustomEditorCreateKey, value); }
		}

		/// <summary>Asks the listeners of OnCustomEditorCreateEvent to open the node's editor.</summary>
		public void OpenCustomEditor()
		{
			events.Fire(OnCustomEditorCreateKey, this, null);
		}

		#endregion

		#region Menus

		public void AddTopMenuItem(MenuItem item)
		{
			topMenuItems.Add(item);
		}

		public void AddNewMenuItem(MenuItem item)
		{
			newMenuItems.Add(item);
		}

		public void AddTaskMenuItem(MenuItem item)
		{
			taskMenuItems.Add(item);
		}

		#endregion

		#region Console

		/// <summary>Redraws the node's item in the console.</summary>
		protected virtual void RefreshItem()
		{
		}

		/// <summary>Makes the console select this node's scope item.</summary>
		public void Select()
		{
			if (hScopeItem != IntPtr.Zero && this is ScopeNode)
				snapin.Console.SelectScopeItem(hScopeItem);
		}

		/// <summary>
		/// Takes the node out of its parent and out of the snap-in and tells the OnDeleteEvent
		/// listeners. Scope and result nodes then remove their console item.
		/// </summary>
		public virtual void DeleteItem()
		{
			BaseNode parent = ParentNode;
			if (parent != null)
				parent.childNodes.Remove(this);
			events.Fire(OnDeleteKey, this, null);
			snapin.Unregister(this);
		}

		/// <summary>Fills the text of a result column (RDI_STR) from GetResultPaneName.</summary>
		public virtual void GetDisplayInfo(ref RESULTDATAITEM rdi)
		{
			if ((rdi.mask & RDI.RDI_STR) != 0)
			{
				if (resultStrPtr != IntPtr.Zero)
					Marshal.FreeHGlobal(resultStrPtr);
				resultStrPtr = Marshal.StringToHGlobalAuto(GetResultPaneName(rdi.nCol));
				rdi.str = resultStrPtr;
			}
			if ((rdi.mask & RDI.RDI_IMAGE) != 0)
				rdi.nImage = resultImageIndex;
		}

		protected virtual string GetResultPaneName(int column)
		{
			return column == 0 ? DisplayName : "";
		}

		public virtual IComparable GetSortCompareInfo(int nCol, int lParam)
		{
			BaseNode node = snapin.FindNode(lParam);
			return node == null ? null : node.GetResultPaneName(nCol);
		}

		/// <summary>The control the result pane shows instead of the list; null for the list.</summary>
		public virtual Control GetResultView()
		{
			return null;
		}

		/// <summary>Sets the console verbs from the node's verb bits.</summary>
		private void SetVerbStates()
		{
			IConsoleVerb verb;
			snapin.Console.QueryConsoleVerb(out verb);
			SetVerb(verb, ConsoleVerb.CONSOLE_VERB_COPY, Verb.Copy);
			SetVerb(verb, ConsoleVerb.CONSOLE_VERB_PASTE, Verb.Paste);
			SetVerb(verb, ConsoleVerb.CONSOLE_VERB_DELETE, Verb.Delete);
			SetVerb(verb, ConsoleVerb.CONSOLE_VERB_RENAME, Verb.Rename);
			SetVerb(verb, ConsoleVerb.CONSOLE_VERB_REFRESH, Verb.Refresh);
			SetVerb(verb, ConsoleVerb.CONSOLE_VERB_PRINT, Verb.Print);
			SetVerb(verb, ConsoleVerb.CONSOLE_VERB_CUT, Verb.Cut);
		}

		private void SetVerb(IConsoleVerb verb, ConsoleVerb id, Verb bit)
		{
			verb.SetVerbState((int) id, (int) MMC_BUTTON_STATE.ENABLED, (verbs & bit) != 0 ? TRUE : FALSE);
		}

		/// <summary>The properties verb is on for nodes with property pages.</summary>
		private void SetPropertiesVerb()
		{
			IConsoleVerb verb;
			snapin.Console.QueryConsoleVerb(out verb);
			bool pages = (verbs & Verb.Properties) != 0 || supportRunTimePropertyPages || propertyPages.Count > 0;
			verb.SetVerbState((int) ConsoleVerb.CONSOLE_VERB_PROPERTIES, (int) MMC_BUTTON_STATE.ENABLED, pages ? TRUE : FALSE);
		}

		#endregion

		#region Notifications (overridden by the snap-in's nodes)

		public virtual void Initialize()
		{
		}

		public virtual void OnExpand()
		{
		}

		public virtual void OnRefresh()
		{
			RefreshItem();
		}

		public virtual void OnDblClick()
		{
		}

		public virtual void OnDelete()
		{
		}

		public virtual bool OnRename(string newName)
		{
			displayName = newName;
			return true;
		}

		/// <summary>The console shows (true) or leaves (false) the node's result view.</summary>
		public virtual void OnShow(bool show)
		{
			if (show)
				selectedBaseNode = this;
			else if (selectedBaseNode == this)
				selectedBaseNode = null;
		}

		public virtual void OnSelectScope()
		{
			SetVerbStates();
			SetPropertiesVerb();
			events.Fire(OnSelectScopeKey, this, null);
		}

		public virtual void OnDeselectScope()
		{
			events.Fire(OnDeselectScopeKey, this, null);
		}

		public virtual void OnSelectResult()
		{
			SetPropertiesVerb();
		}

		/// <summary>True if this node belongs under the given node, so a form open on this node blocks it.</summary>
		public virtual bool IsDependent(BaseNode subNode)
		{
			for (BaseNode node = ParentNode; node != null; node = node.ParentNode)
			{
				if (node == subNode)
					return true;
			}
			return false;
		}

		#endregion

		#region Property pages

		/// <summary>Adds a page of the given control type that edits this node (its BaseNode).</summary>
		public void AddPropertyPage(string title, Type controlType)
		{
			PropertyPage page = new PropertyPage(title, this);
			page.ControlType = controlType;
			AddPropertyPage(page);
		}

		/// <summary>Adds a page made elsewhere, e.g. a component's page with its own configuration.</summary>
		public void AddPropertyPage(PropertyPage page)
		{
			if (propertySheet != null)
				propertySheet.Pages.Add(page);
			else
				propertyPages.Add(page);
		}

		protected virtual bool CanOpenPropertyPage()
		{
			return true;
		}

		/// <summary>Adds the pages that are built when the sheet opens.</summary>
		protected virtual void CreateRuntimePropertyPages()
		{
		}

		/// <summary>Builds the property sheet with the node's pages and hooks its events to the node.</summary>
		protected virtual void CreatePropertySheet()
		{
			propertySheet = new PropertySheet();
			propertySheet.Text = propertySheetCaption;
			if (PropertySheetIcon != null)
				propertySheet.Icon = PropertySheetIcon;
			propertySheet.HelpFile = snapin.HelpFile;
			propertySheet.OnApplyEvent += new EventHandler(OnPropertyPageApplied);
			propertySheet.OnCancelEvent += new EventHandler(OnPropertyPageCanceled);
			propertySheet.OnCloseEvent += new EventHandler(OnPropertyPageClosed);
			propertySheet.PropertySheetActionErrorRaised += new PropertySheet.PropertySheetActionErrorRaisedHandler(OnPropertySheetActionErrorRaised);
			foreach (PropertyPage page in propertyPages)
				propertySheet.Pages.Add(page);
			if (supportRunTimePropertyPages)
				CreateRuntimePropertyPages();
			// After the runtime pages, which may choose the page to open with.
			propertySheet.PageType = pageType;
		}

		/// <summary>
		/// Opens the node's property sheet; while it is open, the node counts as having an open form.
		/// </summary>
		public virtual void ShowPropertyPages()
		{
			if (propertySheet != null)
			{
				propertySheet.Activate();
				return;
			}
			if (!CanOpenPropertyPage())
				return;

			CreatePropertySheet();
			PropertySheet sheet = propertySheet;
			if (sheet == null)
				return;
			if (sheet.Pages.Count == 0)
			{
				propertySheet = null;
				return;
			}

			ThreadExceptionEventHandler onThreadException = new ThreadExceptionEventHandler(OnPropertySheetThreadException);
			Application.ThreadException += onThreadException;
			snapin.RegisterOpenForm(this, sheet);
			try
			{
				sheet.ShowDialog(activateApply);
			}
			finally
			{
				Application.ThreadException -= onThreadException;
				snapin.ClosePropertySheet(sheet);
				pageType = null;
				activateApply = false;
			}
		}

		public virtual void OnPropertyPageApplied(object sender, EventArgs e)
		{
			RefreshItem();
		}

		public virtual void OnPropertyPageCanceled(object sender, EventArgs e)
		{
			snapin.ClosePropertySheet(propertySheet);
		}

		public virtual void OnPropertyPageClosed(object sender, EventArgs e)
		{
			snapin.ClosePropertySheet(propertySheet);
		}

		protected virtual void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
		{
			snapin.LogManager.Append(t.Exception, "Unexpected error in the property sheet of " + DisplayName, "PropertySheet");
		}

		protected virtual void OnPropertySheetActionErrorRaised(object sender, PropertySheet.PropertySheetActionErrorRaisedArgs e)
		{
			snapin.LogManager.Append(e.Exception, e.Message, "PropertySheet");
		}

		/// <summary>Called by SnapinBase when the node's sheet has closed.</summary>
		internal void PropertySheetClosed()
		{
			propertySheet = null;
		}

		#endregion

		#region Wizards

		/// <summary>
		/// Shows the wizard; when it ends, OnWizardPageClosed (finished) or OnWizardPageCanceled
		/// is called with the wizard in WizardPageEventArgs.
		/// </summary>
		public void ShowWizard(WizardFormBase wizard)
		{
			DialogResult result;
			snapin.RegisterOpenForm(this, wizard);
			try
			{
				result = wizard.ShowDialog();
			}
			finally
			{
				snapin.UnregisterOpenForm(wizard);
			}
			if (result == DialogResult.OK)
				OnWizardPageClosed(this, new WizardPageEventArgs(wizard));
			else
				OnWizardPageCanceled(this, new WizardPageEventArgs(wizard));
		}

		public virtual void OnWizardPageClosed(object sender, EventArgs e)
		{
		}

		public virtual void OnWizardPageCanceled(object sender, EventArgs e)
		{
		}

		#endregion
	}
}
