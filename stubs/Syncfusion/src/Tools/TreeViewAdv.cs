// Stand-in for Syncfusion.Windows.Forms.Tools.TreeViewAdv and its node types (TreeNodeAdv,
// TreeNodeAdvStyleInfo, StyleNamePair, TreeSelectionMode, TreeNodeAdvSortType): a WinForms
// TreeView whose nodes carry a help text (shown as the node's tooltip) and left image indices (the
// first one is the node's image).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	/// <summary>
	/// Node collections are fresh wrappers over the base TreeView collections that cast on
	/// indexing, so a plain TreeNode added through the base collections makes the indexer throw,
	/// while GetNodeAtPoint gives null for such a node. A node's HelpText becomes its tooltip,
	/// which shows because ShowNodeToolTips is on. Its first left image index becomes both its
	/// image and selected-image index, or -1 when the array is empty. The new AfterSelect is raised
	/// after the base event, with empty arguments.
	/// </summary>
	public enum TreeSelectionMode
	{
		Single,
		MultiSelectSameLevel,
		MultiSelectAll
	}

	public enum TreeNodeAdvSortType
	{
		Text,
		Tag
	}

	public class TreeNodeAdvStyleInfo
	{
		public bool ShowPlusMinus { get; set; }
		public bool ThemesEnabled { get; set; }
		public int ClosedImgIndex { get; set; }
		public int OpenImgIndex { get; set; }
		public int NoChildrenImgIndex { get; set; }
		public CompareOptions CompareOptions { get; set; }
		public CultureInfo Culture { get; set; }
		public string DisplayMember { get; set; }
		public bool Enabled { get; set; }
		public bool EnabledButtons { get; set; }
		public Font Font { get; set; }
		public string HelpText { get; set; }
		public int[] LeftImageIndices { get; set; }
		public int[] RightImageIndices { get; set; }
		public SortOrder SortOrder { get; set; }
		public TreeNodeAdvSortType SortType { get; set; }
		public string Text { get; set; }
	}

	public class StyleNamePair
	{
		public StyleNamePair(string name, TreeNodeAdvStyleInfo style)
		{
			Name = name;
			Style = style;
		}

		public string Name { get; private set; }
		public TreeNodeAdvStyleInfo Style { get; private set; }
	}

	/// <summary>The child nodes of a tree or node, typed as TreeNodeAdv.</summary>
	public class TreeNodeAdvCollection : IEnumerable
	{
		private readonly TreeNodeCollection nodes;

		internal TreeNodeAdvCollection(TreeNodeCollection nodes) { this.nodes = nodes; }

		public int Count { get { return nodes.Count; } }
		public TreeNodeAdv this[int index] { get { return (TreeNodeAdv)nodes[index]; } }
		public int Add(TreeNodeAdv node) { return nodes.Add(node); }
		public void Insert(int index, TreeNodeAdv node) { nodes.Insert(index, node); }
		public void Remove(TreeNodeAdv node) { nodes.Remove(node); }
		public void Clear() { nodes.Clear(); }
		public int IndexOf(TreeNodeAdv node) { return nodes.IndexOf(node); }
		public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
	}

	public class TreeNodeAdv : TreeNode
	{
		private string helpText;
		private int[] leftImageIndices = new int[0];

		public TreeNodeAdv() { }
		public TreeNodeAdv(string text) : base(text) { }

		public new TreeNodeAdvCollection Nodes { get { return new TreeNodeAdvCollection(base.Nodes); } }

		public string HelpText
		{
			get { return helpText; }
			set { helpText = value; ToolTipText = value ?? ""; }
		}

		public int[] LeftImageIndices
		{
			get { return leftImageIndices; }
			set
			{
				leftImageIndices = value ?? new int[0];
				ImageIndex = SelectedImageIndex = leftImageIndices.Length > 0 ? leftImageIndices[0] : -1;
			}
		}
	}

	/// <summary>The help-text and tooltip popups of a tree; node help texts show as node tooltips.</summary>
	public class TreeViewAdvPopup : Panel
	{
		private BrushInfo backgroundColor = new BrushInfo();

		public BrushInfo BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value ?? new BrushInfo(); }
		}

		public Border3DStyle Border3DStyle { get; set; }
		public ButtonBorderStyle BorderSingle { get; set; }
		public bool IgnoreKeys { get; set; }
		public int RestrictWidth { get; set; }

		public void HidePopup()
		{
			Visible = false;
		}
	}

	public class TreeViewAdv : TreeView, ISupportInitialize
	{
		public TreeViewAdv()
		{
			ShowNodeToolTips = true;
			HelpTextControl = new TreeViewAdvPopup();
			ToolTipControl = new TreeViewAdvPopup();
			BaseStylePairs = new List<StyleNamePair>();
		}

		/// <summary>Raised after the selected node changed.</summary>
		public new event EventHandler AfterSelect;

		public new TreeNodeAdvCollection Nodes { get { return new TreeNodeAdvCollection(base.Nodes); } }
		public new TreeNodeAdv SelectedNode { get { return (TreeNodeAdv)base.SelectedNode; } set { base.SelectedNode = value; } }
		public ImageList LeftImageList { get { return ImageList; } set { ImageList = value; } }
		public List<StyleNamePair> BaseStylePairs { get; private set; }
		public TreeViewAdvPopup HelpTextControl { get; private set; }
		public TreeViewAdvPopup ToolTipControl { get; private set; }
		public TreeSelectionMode SelectionMode { get; set; }
		public Color BorderColor { get; set; }
		public Border3DStyle Border3DStyle { get; set; }
		public int ClosedImgIndex { get; set; }
		public int OpenImgIndex { get; set; }
		public int NoChildrenImgIndex { get; set; }
		public bool HorizontalThumbTrack { get; set; }
		public bool VerticalThumbTrack { get; set; }
		public int VScrollPos { get; set; }
		public bool ThemesEnabled { get; set; }

		public TreeNodeAdv GetNodeAtPoint(int x, int y) { return GetNodeAt(x, y) as TreeNodeAdv; }
		public TreeNodeAdv PointToNode(Point point) { return GetNodeAt(point) as TreeNodeAdv; }

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (AfterSelect != null)
				AfterSelect(this, EventArgs.Empty);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
