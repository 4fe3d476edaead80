/*
 * Shows an AisDocumentType as a tree with one node per property, and links those nodes to mapping
 * components in the designer context. Setting DocumentType rebuilds the tree through
 * BuildProperty, which recurses into nested documents and document collections; each node's Tag
 * holds a TransformationProperty chained to its parent node's property. ForSource turns dropping
 * on or off. A left-click on a draggable node starts a drag tagged "SourceField" or "TargetField".
 * The drop handlers accept source fields and constants and add them to new or existing components
 * in Context.ForwardDiagram. Icons show mapped state and identity flags, and the context menu
 * jumps to related components.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using LANSANIA.Transformation.Data;
using System.Resources;
using LANSANIA.Transformation.UI.Helper;
using LANSANIA.Transformation.UI.Data;

namespace LANSANIA.Transformation.UI.Controls
{
	internal class AisDocumentTypeTree : System.Windows.Forms.UserControl
	{
		private Syncfusion.Windows.Forms.Tools.TreeViewAdv treeView;
		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;
		/// <summary>
		/// Backing field for DocumentType; assign through the property so the tree is rebuilt.
		/// </summary>
		private LANSANIA.Adapter.Data.Definition.AisDocumentType documentType;
		private System.Windows.Forms.ImageList imageList1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popupMenu1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem2;
		
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biGotoLink;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem pbiGotoSourcesLink;

		/// <summary>
		/// Created in InitializeComponent; supplies the image list stream, the menu captions and
		/// the constants node caption in BuildConstantsRemoved.
		/// </summary>
		private System.Resources.ResourceManager resources;
		
		public AisDocumentTypeTree()
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The ForSource setter assigns the same single selection mode again in both of its
			// branches.
			Tree.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.Single;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.resources = new System.Resources.ResourceManager(typeof(AisDocumentTypeTree));
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo1 = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
			this.treeView = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.popupMenu1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
			this.parentBarItem2 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			this.biGotoLink = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
			this.pbiGotoSourcesLink = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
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
			this.treeView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.treeView.HelpTextControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.treeView.HelpTextControl.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Info);
			this.treeView.HelpTextControl.Border3DStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.treeView.HelpTextControl.BorderSingle = System.Windows.Forms.ButtonBorderStyle.Solid;
			this.treeView.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView.HelpTextControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
			this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
			this.treeView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.treeView_QueryContinueDrag);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
			this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// parentBarItem1
			// 
			this.parentBarItem1.CategoryIndex = -1;
			this.parentBarItem1.ID = "";
			// 
			// popupMenu1
			// 
			this.popupMenu1.ParentBarItem = this.parentBarItem2;
			this.popupMenu1.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(this.popupMenu1_BeforePopup);
			// 
			// parentBarItem2
			// 
			this.parentBarItem2.CategoryIndex = -1;
			this.parentBarItem2.ID = "";
			this.parentBarItem2.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
																										this.biGotoLink,
																										this.pbiGotoSourcesLink});
			// 
			// biGotoLink
			// 
			this.biGotoLink.CategoryIndex = -1;
			this.biGotoLink.ID = "biGotoLink";
			this.biGotoLink.Text = this.resources.GetString("biGotoLink.Text");
			this.biGotoLink.Click += new System.EventHandler(this.popupMenuItem_Clicked);
			// 
			// pbiGotoSourcesLink
			// 
			this.pbiGotoSourcesLink.CategoryIndex = -1;
			this.pbiGotoSourcesLink.ID = "Go to Link";
			this.pbiGotoSourcesLink.Text = this.resources.GetString("biGotoLink.Text");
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

		public AisDocumentType DocumentType
		{
			get
			{return documentType;}

			set
			{
				documentType = value;
				// Rebuilds from scratch on every assignment; assigning null leaves an empty tree.
				BuildTree();
			}
		}

		public Syncfusion.Windows.Forms.Tools.TreeViewAdv Tree
		{
			get {return treeView;}
		}

		/// <summary>
		/// Null when nothing is selected or when the selected node is tagged with something other
		/// than a TransformationProperty, such as a constant node.
		/// </summary>
		public TransformationProperty SelectedProperty
		{
			get
			{
				TreeNodeAdv node = this.Tree.SelectedNode;
				if(node != null)
					return node.Tag as TransformationProperty;

				return null;
			}
		}

		/// <summary>
		/// Gets or sets if this control is used for source or target side. 
		/// </summary>
		private bool forSource = true;
		
		/// <summary>
		/// Gets or sets if this control is used for source or target side. 
		/// </summary>
		public bool ForSource
		{
			get{return forSource;}
			set
			{
				// Source side: dropping is turned off on both the user control and the inner tree;
				// target side: turned on for both.
				forSource = value;

				if(value == true)
				{
					this.AllowDrop = false;
					treeView.AllowDrop = false;
					treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.Single;
				}
				else
				{
					this.AllowDrop = true;
					treeView.AllowDrop = true;
					treeView.SelectionMode = Syncfusion.Windows.Forms.Tools.TreeSelectionMode.Single;
				}
			}
		}
	
		/// <summary>
		/// Gets or sets if the status of the controls is dirty and should be updated
		/// when there is time.
		/// </summary>
		protected bool IsDirty = true;

		/// <summary>
		/// The parent form is cast with "as", so reading Context throws a NullReferenceException
		/// when the control is not on a form implementing IDesignerForm.
		/// </summary>
		public DesignerControlContext Context
		{
			get
			{
				return (this.ParentForm as IDesignerForm).Context;
			}
		}

	
		#region Tree Building
		/// <summary>
		/// Builds one node wrapping a new TransformationProperty for the given type. The icon
		/// checks run in order: collection 0, document 1, any source leaf 2, then for target leaves
		/// read-only 7, optional 2, required 5. Example: a target leaf that is both read-only and
		/// required gets 7, because the read-only test comes first.
		/// </summary>
		private TreeNodeAdv CreateNode(IAisNodeType t, TransformationProperty parent)
		{
			ToolTipFiller toolTipFiller = new ToolTipFiller();

			TransformationProperty prop = new TransformationProperty(parent, t);

			TreeNodeAdv tmp = new TreeNodeAdv();
			tmp.Text = prop.Caption;
			tmp.HelpText = toolTipFiller.FillToolTip (prop, string.Empty);

			if(prop.IsCollection == true)
			{
				// collection
				tmp.LeftImageIndices = new int[]{ 0 };
			}
			else if(prop.IsDocument == true)
			{
				// document
				tmp.LeftImageIndices = new int[]{ 1 };
			}
			else if(ForSource == true)
			{
				//source node
				tmp.LeftImageIndices = new int[]{ 2 };
			}
			else if(prop.PropertyInformation.ReadOnly == true)
			{
				//target read only
				tmp.LeftImageIndices = new int[]{ 7 };
			}
			else if(prop.PropertyInformation.Required == false)
			{
				//target optional
				tmp.LeftImageIndices = new int[]{ 2 };
			}
			else
			{
				//target required
				tmp.LeftImageIndices = new int[]{ 5 };
			}

			// The Tag must be the property itself; SelectedProperty, the Mark methods, the
			// identity icon and the drag handlers all read it back from here.
			tmp.Tag = prop;

			// Runs last because it keeps the first image index and appends an identity badge to
			// it.
			this.UpdateIdentityIcon (tmp);

			return tmp;
		}

		/// <summary>
		/// Simple types and collections switch to icon 6; a document node keeps its icon. Replacing
		/// the array drops any identity badge, so UpdateIdentityIcon re-adds it afterwards.
		/// </summary>
		public void MarkNodeAsMapped(TreeNodeAdv node)
		{
			TransformationProperty prop = node.Tag as TransformationProperty;
			if(prop != null)
			{
				if(prop.IsSimpleType == true)
				{
					// Target-Map
					node.LeftImageIndices = new int[]{ 6 };
				}

				if(prop.IsCollection)
				{
					// collection green
					node.LeftImageIndices = new int[]{ 6 };
				}

				this.UpdateIdentityIcon (node);
			}
		}

		public void MarkNodeAsUnmapped(TreeNodeAdv node)
		{
			TransformationProperty prop = node.Tag as TransformationProperty;
			
			if(prop != null)
			{

				// Restores the same simple-type icons CreateNode assigns. Example: a target leaf
				// that is not read-only and is required gets 5; a read-only one gets 7 whether it
				// is required or not.
				if(prop.IsSimpleType == true)
				{
					if(ForSource == true)
					{
						//source node
						node.LeftImageIndices = new int[]{ 2 };
					}
					else if((prop.PropertyInformation.ReadOnly == false) && (prop.PropertyInformation.Required == true))
					{
						//target required
						node.LeftImageIndices = new int[]{ 5 };
					}
					else if(prop.PropertyInformation.ReadOnly == false)
					{
						//target optional
						node.LeftImageIndices = new int[]{ 2 };
					}
					else //target read only
					{
						node.LeftImageIndices = new int[]{ 7 };
					}
				}

				if(prop.IsCollection)
				{
					// collection 
					node.LeftImageIndices = new int[]{ 0 };
				}

				this.UpdateIdentityIcon (node);
			}
		}

		/// <summary>
		/// Only nodes whose property information is a property get a badge: primary identity wins
		/// with 8, otherwise identity gives 9. The new array is rebuilt from element 0 alone, so
		/// repeated calls never stack badges. The node must already have at least one image index.
		/// </summary>
		public void UpdateIdentityIcon(TreeNodeAdv node)
		{
			TransformationProperty prop = node.Tag as TransformationProperty;
			if(prop == null)
				return;

			if(prop.PropertyInformation.IsProperty)
			{
				if(prop.PropertyInformation.PrimaryIdentity == true)
				{
					node.LeftImageIndices = new int[]{ node.LeftImageIndices[0], 8 };
				}
				else if(prop.PropertyInformation.Identity == true)
				{
					node.LeftImageIndices = new int[]{ node.LeftImageIndices[0], 9 };
				}
			}
		}

		public void MarkPropertyAsMapped(TransformationProperty p)
		{
			// The node is found by comparing tags with == against the given instance; nothing
			// happens when no node matches.
			TreeNodeAdv node = FindNodeByTransformationProperty(p);
			if(node != null)
				MarkNodeAsMapped (node);
		}

		public void MarkPropertyAsUnmapped(TransformationProperty p)
		{
			TreeNodeAdv node = FindNodeByTransformationProperty(p);
			if(node != null)
				MarkNodeAsUnmapped (node);
		}

		/// <summary>
		/// The root node is created with a null parent property, so its TransformationProperty
		/// starts the chain that every descendant's property refers back to.
		/// </summary>
		private void BuildTree()
		{
			treeView.Nodes.Clear();
			
			if(documentType != null)
			{
				TreeNodeAdv root = CreateNode(documentType, null);
				// Forces the document icon on the root regardless of what CreateNode chose.
				root.LeftImageIndices = new int[]{ 1 };
				treeView.Nodes.Add(root);

				AisPropertyTypeCollection collection = documentType.PropertyTypes;
				foreach(AisPropertyType prop in collection)
				{
					BuildProperty(prop, root);
				}

				root.Expand();
			}

			// Runs even when documentType is null, on the then empty tree.
			treeView.ExpandAll();
		}

		/// <summary>
		/// p is the property through which the document is reached. It is null when the document is
		/// the element type of a collection, and then the node keeps the type's own caption.
		/// </summary>
		private void BuildDocument(AisDocumentType t, TreeNodeAdv parent, AisPropertyType p)
		{
			ToolTipFiller toolTipFiller = new ToolTipFiller();
			// add document image
			TreeNodeAdv node = CreateNode(t, parent.Tag as TransformationProperty);
			node.LeftImageIndices = new int[]{ 1 };
			parent.Nodes.Add(node);

			if(p!= null)
			{
				((TransformationProperty)node.Tag).Name = p.Name;
				((TransformationProperty)node.Tag).Caption = p.Caption;
				node.Text = ((TransformationProperty)node.Tag).Caption;
				node.HelpText = toolTipFiller.FillToolTip ((TransformationProperty)node.Tag, string.Empty);
			}

			AisPropertyTypeCollection collection = t.PropertyTypes;
			foreach(AisPropertyType prop in collection)
			{
				BuildProperty(prop, node);
			}
		}

		/// <summary>
		/// Produces two levels: a collection node with icon 0, and beneath it a single document
		/// node for the element type, whose properties follow.
		/// </summary>
		private void BuildDocumentCollection(AisPropertyType t, TreeNodeAdv parent)
		{
			TreeNodeAdv node = CreateNode(t, parent.Tag as TransformationProperty);
			node.LeftImageIndices = new int[]{ 0 };
			parent.Nodes.Add(node);

			BuildDocument(t.GetDocumentCollectionType().GetDocumentType(), node, null);
		}

		/// <summary>
		/// Dispatches on the value type. Documents and document collections recurse, and all other
		/// types end the recursion as leaf nodes.
		/// </summary>
		private void BuildProperty(AisPropertyType t, TreeNodeAdv parent)
		{
			if(t.ValueType == AisType.Document)
			{
				BuildDocument(t.GetDocumentType(), parent, t);
				return;
			}

			if(t.ValueType == AisType.DocumentCollection)
			{
				BuildDocumentCollection(t, parent);
				return;
			}

			TreeNodeAdv tmp = CreateNode(t, parent.Tag as TransformationProperty);
			parent.Nodes.Add(tmp);
		}
		#endregion

		/// <summary>
		/// Updated the property state from the mapping component that it has same property
		/// </summary>
		/// <param name="property"></param>
		public void UpdatePropertyState(TransformationProperty property)
		{
			// A property counts as mapped when at least one component is found for it on this
			// control's side, source or target; the true flag is passed through to the context
			// search.
			IMappingComponent[] mapComps;
			if (this.ForSource == true)
				mapComps = this.Context.SearchComponentsBySourceProperty(property, true);
			else 
				mapComps = this.Context.SearchComponentsByTargetProperty(property, true);

			if (mapComps.Length > 0)
				this.MarkPropertyAsMapped(property);
			else
				this.MarkPropertyAsUnmapped(property);


		}

		#region Drag and Drop
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:RemoveUnusedParameters", MessageId = "sender")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1801:RemoveUnusedParameters", MessageId = "e")]
		private void treeView_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
		{
			// Every query is answered with Continue.
			e.Action = DragAction.Continue;
		}

		private void treeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The node under the cursor is selected for any button, so a right-click selects
			// before the popup menu reads SelectedProperty.
			TreeNodeAdv node = this.Tree.GetNodeAtPoint(e.X, e.Y);

			this.treeView.SelectedNode = node;

			// The root exclusion compares the node caption with the literal text "root".
			if((node != null) && (e.Button == MouseButtons.Left) && (node.Text != "root"))
			{
				if(node.Tag is TransformationProperty)
				{
					TransformationProperty property = (TransformationProperty)node.Tag;
					if (property.IsCollection == true || property.IsAisProperty == true)
					{
						// On the target side, read-only AIS properties cannot be dragged.
						if (this.forSource == false && property.IsAisProperty == true && property.PropertyInformation.ReadOnly == true )
							return;

						treeView.ToolTipControl.HidePopup();
						string dataFormat = this.forSource  == true ? "SourceField" : "TargetField";
						// The payload is the result of Clone, not the instance held in the node's
						// Tag.
						DataObject dataObject = new DataObject(dataFormat, ((TransformationProperty)node.Tag).Clone());
						this.DoDragDrop(dataObject, DragDropEffects.Link);
					}
				}

				if(node.Tag is AisValueType)
				{
					treeView.ToolTipControl.HidePopup();
					// Type nodes from the constants branch carry an AisValueType and are offered
					// as "Constant".
					DataObject dataObject = new DataObject("Constant", node.Tag);
					this.DoDragDrop(dataObject, DragDropEffects.Link);
				}
					
				if(node.Tag is AisBoolean || node.Tag is AisInt)
				{
					treeView.ToolTipControl.HidePopup();
					// Value nodes such as True, False, 0 and 1 are offered as "ConstantValue".
					DataObject dataObject = new DataObject("ConstantValue", node.Tag);
					this.DoDragDrop(dataObject, DragDropEffects.Link);
				}

			}
		}


		/// <summary>
		/// Also handles DragEnter. Only nodes with CollectionDepth 0 can accept a drop. An accepted
		/// case sets Effect to AllowedEffect and returns; every other case on a node ends at None.
		/// Over empty space Effect is left untouched.
		/// </summary>
		private void treeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			TreeNodeAdv node = this.Tree.PointToNode(this.Tree.PointToClient(new Point(e.X, e.Y)));
			if(node != null)
			{
				TransformationProperty property = node.Tag as TransformationProperty;
				if((property != null))
				{
					//allow dropping only on leaf nodes
					if(property.CollectionDepth == 0)
					{
						if(e.Data.GetDataPresent("SourceField") == true)
						{
							TransformationProperty source = (TransformationProperty)e.Data.GetData("SourceField");

							//simple target: assign source
							if((property.IsSimpleType == true) && (property.PropertyInformation.ReadOnly == false))
							{
								SimpleMapControl map;
								// The first component found for this target is cast to
								// SimpleMapControl, which then decides whether it takes the
								// dragged source.
								IMappingComponent[] c = Context.ForwardDiagram.MappingContainer.SearchByTarget(property, false);
								if(c.Length > 0)
								{
									map = ((SimpleMapControl)c[0]);
									if (map.ValidateForSource(source))
									{
										e.Effect = e.AllowedEffect;
										return;
									}
								}
								// no mapping yet: a simple source may be assigned
								else if (source.IsSimpleType == true)
								{
									e.Effect = e.AllowedEffect;
									return;
								}
							}

							//target collection
							if(property.IsCollection == true)
							{
								IMappingComponent[] c = Context.ForwardDiagram.MappingContainer.SearchByTarget(property, false);

								// A collection target takes a source collection only while zero or
								// one components already target it.
								if (c.Length == 0 || c.Length == 1)
								{
									if (source.IsCollection == true)
									{
										e.Effect = e.AllowedEffect;
										return;
									}
								}
							}
						}

						//simple target: assign constant
						if((e.Data.GetDataPresent("Constant") == true) && (property.IsSimpleType == true) && (property.PropertyInformation.ReadOnly == false))
						{
							e.Effect = e.AllowedEffect;
							return;
						}

						//simple target: assign constant
						if((e.Data.GetDataPresent("ConstantValue") == true) && (property.IsSimpleType == true) && (property.PropertyInformation.ReadOnly == false))
						{
							e.Effect = e.AllowedEffect;
							return;
						}
					}
				}
				e.Effect = DragDropEffects.None;
			}

		}

		private void treeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Windows Forms raises DragDrop only when the last DragOver effect was not None, so
			// the checks made there govern which drops arrive here.
			TreeNodeAdv node = this.Tree.PointToNode(this.Tree.PointToClient(new Point(e.X, e.Y)));
			if(node != null)
			{
				TransformationProperty property = node.Tag as TransformationProperty;
				if((property != null))
				{
					if(e.Data.GetDataPresent("SourceField") == true)
					{
						TransformationProperty source = (TransformationProperty)e.Data.GetData("SourceField");
						if(property.IsSimpleType == true)
						{
							// A simple target either gains the source on its first existing map or
							// gets a new component joining target and source.
							IMappingComponent[] c = Context.ForwardDiagram.MappingContainer.SearchByTarget(property, false);
							if(c.Length > 0)
							{
								((SimpleMapControl)c[0]).AddSource(source);
							}
							else
							{
								Context.ForwardDiagram.Diagram.AddComponent(property, source);
							}
						}
						
						if(property.IsCollection)
						{
							// special handling for collections
							IMappingComponent[] c = Context.ForwardDiagram.MappingContainer.SearchByTarget(property, false);

							// With one existing collection control its source collection is
							// replaced; with none a new component is added; with more than one
							// nothing happens.
							if (c.Length == 1)
							{
								((CollectionControl)c[0]).SourceCollection = source;
							}

							if (c.Length == 0)
							{
								Context.ForwardDiagram.Diagram.AddComponent(property, source);

							}

						}
					}

					if(e.Data.GetDataPresent("Constant") == true)
					{
						IMappingComponent[] c = Context.ForwardDiagram.MappingContainer.SearchByTarget(property, false);
						if(property.IsSimpleType == true)
						{
							SimpleMapControl map;
							if(c.Length > 0)
							{
								map = (SimpleMapControl)c[0];
							}
							else
							{
								// With no existing map, a component is created for the target
								// alone; the null check guards the cast result before the constant
								// is added.
								map = (SimpleMapControl)Context.ForwardDiagram.Diagram.AddComponent(property);
							}

							if (map != null)
								map.AddConstant((AisValueType)e.Data.GetData("Constant"));
						}
					}

					if(e.Data.GetDataPresent("ConstantValue") == true)
					{
						IMappingComponent[] c = Context.ForwardDiagram.MappingContainer.SearchByTarget(property, false);
						if(property.IsSimpleType == true)
						{
							SimpleMapControl map;
							if(c.Length > 0)
							{
								map = (SimpleMapControl)c[0];
							}
							else
							{
								map = (SimpleMapControl)Context.ForwardDiagram.Diagram.AddComponent(property);
							}

							if (map != null)
								map.AddConstantValue(e.Data.GetData("ConstantValue"));
						}
					}
				}
			}
		}
		#endregion Drag and Drop

		/// <summary>
		/// Builds a constants root holding one node per simple type, tagged with its AisValueType,
		/// plus value children. node0 still refers to the Decimal node when 0 and 1 are created, so
		/// those two go under Decimal, and True and False go under Boolean.
		/// </summary>
		private void BuildConstantsRemoved()
		{
			TreeNodeAdv root, node0, node1;
			root = new TreeNodeAdv(resources.GetString("constantsNode.Text"));
			root.LeftImageIndices = new int[]{ 3 };

			#region Simple Type Constants
			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.StringType));
			node0.Tag = (AisValueType)AisType.StringType;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.Date));
			node0.Tag = (AisValueType)AisType.Date;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.DateTime));
			node0.Tag = (AisValueType)AisType.DateTime;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.Decimal));
			node0.Tag = (AisValueType)AisType.Decimal;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node1 = new TreeNodeAdv("0");
			node1.Tag = (AisInt)0;
			node1.LeftImageIndices = new int[]{ 4 };
			node0.Nodes.Add(node1);

			node1 = new TreeNodeAdv("1");
			node1.Tag = (AisInt)1;
			node1.LeftImageIndices = new int[]{ 4 };
			node0.Nodes.Add(node1);

			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.Int));
			node0.Tag = (AisValueType)AisType.Int;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.Long));
			node0.Tag = (AisValueType)AisType.Long;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.Double));
			node0.Tag = (AisValueType)AisType.Double;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node0 = new TreeNodeAdv(TransformationPropertyInformation.GetTypeDisplayName(AisType.Boolean));
			node0.Tag = (AisValueType)AisType.Boolean;
			node0.LeftImageIndices = new int[]{ 4 };
			root.Nodes.Add(node0);

			node1 = new TreeNodeAdv("True");
			node1.Tag = (AisBoolean)true;
			node1.LeftImageIndices = new int[]{ 4 };
			node0.Nodes.Add(node1);

			node1 = new TreeNodeAdv("False");
			node1.Tag = (AisBoolean)false;
			node1.LeftImageIndices = new int[]{ 4 };
			node0.Nodes.Add(node1);
			#endregion
			
			this.treeView.Nodes.Add(root);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Windows.Forms.Control.Show(System.Windows.Forms.Control,System.Drawing.Point)")]
		private void popupMenu1_BeforePopup(object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			#region PopupGotoMap

			// Both items are hidden first so that a stale state from the previous popup never
			// shows.
			this.biGotoLink.Visible = false;
			this.pbiGotoSourcesLink.Visible = false;
			if (this.SelectedProperty == null)
				return;

			if (this.ForSource == true)
			{
				// source
				pbiGotoSourcesLink.Visible = true;
				// On the source side, AIS properties and collections get a submenu of their
				// targets; any other property shows the item disabled.
				if (this.SelectedProperty.IsAisProperty == true ||
					this.SelectedProperty.IsCollection == true)
					Update_pbiGotoSourcesLink();
				else
					pbiGotoSourcesLink.Enabled = false;
			}
			else
			{
				this.biGotoLink.Visible = true;
				// The item is enabled only when the forward diagram holds a component for the
				// selected property.
				this.biGotoLink.Enabled = !(Context.ForwardDiagram.Diagram.FindComponent(this.SelectedProperty) == null);
			}
			#endregion
		}

		private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TreeNodeAdv node = this.Tree.GetNodeAtPoint(e.X, e.Y);
				// The menu opens over empty space or over a property node, never over a constant
				// node.
				if (node == null || node.Tag is TransformationProperty)
					popupMenu1.Show(this, new Point(e.X, e.Y));
			}
		}

		private void popupMenuItem_Clicked(object sender, EventArgs e)
		{
			if (sender == this.biGotoLink)
			{
				// Navigation works by selecting the component's control, and only when the
				// component is a Control.
				IMappingComponent mapComponent = Context.ForwardDiagram.Diagram.FindComponent(this.SelectedProperty);
				if (mapComponent != null && mapComponent is System.Windows.Forms.Control)
					(mapComponent as Control).Select();
			}
		}

		/// <summary>
		/// Rebuilt on every popup with one entry per component that uses the selected property as a
		/// source. Each entry is captioned with that component's target path and tagged with the
		/// component. The parent item is disabled when the list ends up empty.
		/// </summary>
		private void Update_pbiGotoSourcesLink()
		{

			pbiGotoSourcesLink.Items.Clear();

			if (this.SelectedProperty != null)
			{
				IMappingComponent[] comps = this.Context.SearchComponentsBySourceProperty(this.SelectedProperty, true);

				foreach (IMappingComponent comp in comps)
				{

					BarItem item = new BarItem();
					TransformationProperty targetProp;
					TransformationProperty[] sourceProps;
					comp.ExtractProperties(out targetProp, out sourceProps);
					item.Text = targetProp.Path;
					item.Tag = comp;
					item.Click += new EventHandler(pbiGotoSourcesLink_childItem_Click);
					pbiGotoSourcesLink.Items.Add(item);

				}
			}
			this.pbiGotoSourcesLink.Enabled = this.pbiGotoSourcesLink.Items.Count > 0;

		}

		private void pbiGotoSourcesLink_childItem_Click(object sender, EventArgs e)
		{
			// The Tag holds the mapping component set in Update_pbiGotoSourcesLink, selected here
			// as a Control.
			BarItem item = sender as BarItem;
			(item.Tag as Control).Select();
		}

		private TreeNodeAdv FindNodeByTransformationProperty(TransformationProperty p)
		{
			// Requires at least one top-level node; the search starts from the first one only.
			TreeNodeAdv root = this.Tree.Nodes[0];
			return FindNodeByTransformationProperty(p, root);
		}

		/// <summary>
		/// Depth-first search in pre-order: the node is tested before its children, and the first
		/// match is returned, or null when none matches.
		/// </summary>
		private TreeNodeAdv FindNodeByTransformationProperty(TransformationProperty p, TreeNodeAdv node)
		{
			TreeNodeAdv foundNode = null;
			if (node.Tag is TransformationProperty && (node.Tag as TransformationProperty) == p)
				return node;
			else 
			{
				foreach (TreeNodeAdv child in node.Nodes)
				{
					foundNode = FindNodeByTransformationProperty(p, child);
					if (foundNode != null)
						return foundNode;
				}
			}
			return null;
		}
	}

}
