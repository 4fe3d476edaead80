/*
 * A user control that shows an AisDocumentType as a Syncfusion TreeViewAdv tree. Setting
 * DocumentType or HideAdditionalInformation clears the tree and rebuilds it. BuildTree adds a root
 * node, and BuildProperty then recurses through BuildDocument and BuildDocumentCollection for
 * nested documents and collections. Each node's Tag holds a TransformationProperty made from the
 * parent node's Tag. CreateNode picks the node's icons from imageList1 and its help text through
 * BuildToolTip.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Transformation.Data;

namespace LANSANIA.MMC.SnapIn.Configuration.Controls
{
	internal class AisDocumentTree : System.Windows.Forms.UserControl
	{
		private TreeViewAdv treeView;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;

		/// <summary>
		/// A null value leaves the tree empty after a rebuild.
		/// </summary>
		private AisDocumentType documentType;
		/// <summary>
		/// This flag changes only the icons of plain property nodes, not of documents or
		/// collections.
		/// </summary>
		private bool hideAdditionalInformation = false;

		public AisDocumentTree()
		{
			InitializeComponent();
			treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.Single;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designercode
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AisDocumentTree));
			this.treeView = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.AllowDrop = true;
			treeNodeAdvStyleInfo1.ShowPlusMinus = true;
			treeNodeAdvStyleInfo1.ThemesEnabled = true;
			this.treeView.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
						new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo1)});
			this.treeView.Border3DStyle = System.Windows.Forms.Border3DStyle.Bump;
			this.treeView.BorderColor = System.Drawing.Color.White;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.treeView.HelpTextControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.treeView.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Info);
			this.treeView.HelpTextControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.treeView.HelpTextControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView.HelpTextControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.treeView.HelpTextControl.IgnoreKeys = true;
			this.treeView.HelpTextControl.Location = new System.Drawing.Point(732, 0);
			this.treeView.HelpTextControl.Name = "helpText";
			this.treeView.HelpTextControl.RestrictWidth = 0;
			this.treeView.HelpTextControl.Size = new System.Drawing.Size(51, 18);
			this.treeView.HelpTextControl.TabIndex = 0;
			this.treeView.HelpTextControl.Text = "help text";
			this.treeView.HelpTextControl.Visible = false;
			this.treeView.HideSelection = false;
			this.treeView.HorizontalThumbTrack = true;
			this.treeView.HotTracking = true;
			this.treeView.LeftImageList = this.imageList1;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(256, 664);
			this.treeView.TabIndex = 0;
			this.treeView.Text = "treeViewAdv1";
			this.treeView.ThemesEnabled = true;
			this.treeView.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
			this.treeView.ToolTipControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo();
			this.treeView.ToolTipControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.treeView.ToolTipControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.treeView.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView.ToolTipControl.IgnoreKeys = true;
			this.treeView.ToolTipControl.Location = new System.Drawing.Point(642, 0);
			this.treeView.ToolTipControl.Name = "toolTip";
			this.treeView.ToolTipControl.RestrictWidth = 0;
			this.treeView.ToolTipControl.Size = new System.Drawing.Size(41, 17);
			this.treeView.ToolTipControl.TabIndex = 1;
			this.treeView.ToolTipControl.Text = "toolTip";
			this.treeView.ToolTipControl.Visible = false;
			this.treeView.VerticalThumbTrack = true;
			this.treeView.VScrollPos = 1;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// AisDocumentTypeTree
			// 
			this.AllowDrop = true;
			this.Controls.Add(this.treeView);
			this.Name = "AisDocumentTypeTree";
			this.Size = new System.Drawing.Size(256, 664);
			((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each set clears the tree and recreates every node, so earlier node references no longer
		/// belong to the tree.
		/// </summary>
		public AisDocumentType DocumentType
		{
			set
			{
				this.documentType = value;
				BuildTree();
			}
			get
			{
				return this.documentType;
			}
		}

		/// <summary>
		/// Icon choice, in order: collection 0, document 1, then for plain properties 2 when hiding
		/// extra information, 7 when read-only, 2 when optional, otherwise 5. For example, a
		/// required writable property gets 5, but gets 2 once HideAdditionalInformation is true.
		/// </summary>
		private TreeNodeAdv CreateNode(IAisNodeType t, TransformationProperty parent)
		{
            TransformationProperty p = new TransformationProperty(parent, t);
            TreeNodeAdv node = new TreeNodeAdv();
			node.Text = p.Caption;
			node.HelpText = BuildToolTip(p, string.Empty);
			
			if (p.IsCollection)
				node.LeftImageIndices = new int[1] { 0 };
			else if (p.IsDocument)
				node.LeftImageIndices = new int[1] { 1 };
			else
			{
				if (this.HideAdditionalInformation)
					node.LeftImageIndices = new int[1] { 2 };
				else if (p.PropertyInformation.ReadOnly)
					node.LeftImageIndices = new int[1] { 7 };
				else if (!p.PropertyInformation.Required)
					node.LeftImageIndices = new int[1] { 2 };
				else
					node.LeftImageIndices = new int[1] { 5 };
			}
			
			node.Tag = p;

			UpdateIdentityIcon(node);
			return node;
		}

		/// <summary>
		/// Keeps only the first icon index and may add a second one: 8 for a primary identity,
		/// otherwise 9 for an identity. Calling it again on the same node therefore does not stack
		/// icons.
		/// </summary>
		public void UpdateIdentityIcon(TreeNodeAdv node)
		{
			// add identity icon
			TransformationProperty tp = node.Tag as TransformationProperty;
			
			if (tp == null)
				return;

			if (tp.PropertyInformation.IsProperty)
			{
				if (tp.PropertyInformation.PrimaryIdentity)
					node.LeftImageIndices = new int[2] { node.LeftImageIndices[0], 8 };
				else if (tp.PropertyInformation.Identity)
					node.LeftImageIndices = new int[2] { node.LeftImageIndices[0], 9 };
			}
		}
		private void BuildTree()
		{
			treeView.Nodes.Clear();
			if (this.documentType != null)
			{
				
				TreeNodeAdv root = CreateNode(this.documentType, null);
				// The root always shows the document icon, replacing any icons that CreateNode
				// set.
				root.LeftImageIndices = new int[1] { 1 };

				treeView.Nodes.Add(root);

				AisPropertyTypeCollection props = this.documentType.PropertyTypes;
				foreach (AisPropertyType prop in props)
				{
					BuildProperty(prop, root);
				}

				root.Expand();

			}

			// Expands every level, not only the root that was expanded just above.
			treeView.ExpandAll();
		}


		/// <summary>
		/// p is null when the document is a collection's element type. When p is given, the
		/// property's name and caption replace the document's own, and the text and help text are
		/// rebuilt from them.
		/// </summary>
		private void BuildDocument(AisDocumentType t, TreeNodeAdv parent, AisPropertyType p)
		{
			TreeNodeAdv node = CreateNode(t, parent.Tag as TransformationProperty);
				node.LeftImageIndices = new int[1] { 1 };
				parent.Nodes.Add(node);
			
			if (p != null)
			{
				((TransformationProperty)node.Tag).Name = p.Name;
				((TransformationProperty)node.Tag).Caption = p.Caption;
				node.Text = ((TransformationProperty)node.Tag).Caption;
				node.HelpText = BuildToolTip((TransformationProperty)node.Tag, string.Empty);
			}

			AisPropertyTypeCollection props = t.PropertyTypes;
			
			foreach (AisPropertyType prop in props)
			{
				BuildProperty(prop, node);
			}
		}

		private void BuildDocumentCollection(AisPropertyType t, TreeNodeAdv parent)
		{
			TreeNodeAdv node = CreateNode(t, parent.Tag as TransformationProperty);

			node.LeftImageIndices = new int[1] { 0 };

			parent.Nodes.Add(node);
			
			// The collection node gets one child, its element document, which holds the element's
			// properties. The tree nesting is collection, then document, then properties.
			BuildDocument(t.GetDocumentCollectionType().GetDocumentType(), node, null);
		}

		private void BuildProperty(AisPropertyType t, TreeNodeAdv parent)
		{
			// Document and collection values recurse, and every other value type becomes a leaf
			// node.
			if (t.ValueType == AisType.Document)
			{
				BuildDocument(t.GetDocumentType(), parent, t);
			}
			else if (t.ValueType == AisType.DocumentCollection)
			{
				BuildDocumentCollection(t, parent);
			}
			else
			{
				TreeNodeAdv node = CreateNode(t, parent.Tag as TransformationProperty);

				parent.Nodes.Add(node);
			}
		}

		public TreeViewAdv Tree
		{
			get
			{
				return this.treeView;
			}
		}

		public bool HideAdditionalInformation
		{
			set
			{
				this.hideAdditionalInformation = value;
				BuildTree();
			}
			get
			{
				return this.hideAdditionalInformation;
			}
		}

		private TreeNodeAdv FindNodeByTransformationProperty(TransformationProperty p)
		{
			// The tree must hold a root node here, which is only the case after DocumentType was
			// set to a non-null value.
			TreeNodeAdv rootNode = this.Tree.Nodes[0];

			return FindNodeByTransformationProperty(p, rootNode);
		}
		private TreeNodeAdv FindNodeByTransformationProperty(TransformationProperty p, TreeNodeAdv node)
		{
			TreeNodeAdv result = null;

			// Returns the first node, in depth-first order from the root, whose Tag compares equal
			// to p with ==.
			if (node.Tag is TransformationProperty && node.Tag as TransformationProperty == p)
				return node;

			foreach(TreeNodeAdv child in node.Nodes)
			{
				 result = FindNodeByTransformationProperty(p, child);

				if (result != null)
					return result;
			}

			return null;
		}

		/// <summary>
		/// Returns null for a null property and fixed text for documents. Other properties get six
		/// labelled lines, and a non-empty information string is appended after a blank line.
		/// </summary>
		private string BuildToolTip(TransformationProperty transformationProperty, string information)
		{
			if (transformationProperty == null)
				return null;

            string result;

			if (!transformationProperty.PropertyInformation.IsDocument)
			{
                result = "Caption: " + transformationProperty.Caption + "\n";
				result = result + "Name: " + transformationProperty.Name + "\n";
				result = result + "Path: " + transformationProperty.Path + "\n";
				result = result + "Max. Length: " + transformationProperty.PropertyInformation.MaxLength + "\n";
				result = result + "Required: " + transformationProperty.PropertyInformation.Required.ToString() + "\n";
				result = result + "DataType: " + transformationProperty.PropertyInformation.DataType;
				
				if (information!=string.Empty)
				{
					result += "\n\n";
					result += information;
				}
			}
			else
				result = "No information avaliable";

			return result;
		}
	}
}
