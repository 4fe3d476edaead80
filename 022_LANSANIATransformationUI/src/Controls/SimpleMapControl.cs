/*
 * Shows one mapping as a Windows Forms control: a stack of source items on the left, an arrow
 * button in the middle and a single target item on the right. Sources arrive by drag and drop as
 * tree fields, constant types or constant values. Changes to the source panel's children drive the
 * height calculation, and the height change is reported to the mapping container. The kind of
 * transformation comes from the transformationType field combined with code block, expression and
 * correlation entries in the shared designer context, all keyed by this control's GUID. The Use*
 * methods switch kind after message-box confirmation, open the matching editor form and clear the
 * other kinds' entries. A Functoid mapping that holds a generated default expression is rebuilt as
 * a nested Concat chain whenever its sources are counted anew or reordered.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Transformation.UI.ExpressionEditor;
using LANSANIA.Transformation.UI.CodeEditor;
using LANSANIA.Transformation.UI.Controls.Supporting.Diagram;
using System.Resources;
using System.Collections.Generic;

namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Implements IMappingComponent. It raises ComponentChanged through PerformComponentChanged
	/// when sources, the target or the transformation type change. It raises MappingComponentRemove
	/// when removal of the whole mapping is requested and confirmed, and raises
	/// MappingComponentChanged only through PerformMappingComponentChanged.
	/// </summary>
	internal class SimpleMapControl : System.Windows.Forms.UserControl, IMappingComponent
	{
		#region variables

		private System.Windows.Forms.Panel leftPanel;
		private System.Windows.Forms.Panel rightPanel;
		private ParentBarItem parentBarItem2;
		private BarItem barItem1;
		private BarItem barItem2;
		private BarItem barItem3;
		private CurvedPanel sourcePanel;
		private ArrowControl arrowControl;
		private ParentBarItem parentBarItem1;

		/// <summary>
		/// Placeholder text, exposed read/write through BlankSourceText.
		/// </summary>
		private string blankSourceText = "Drop sources here";

		/// <summary>
		/// True while the only child of sourcePanel is the BlankSimpleMapControlItem placeholder.
		/// ShowBlankSourceItem sets it and RemoveBlankSourceItem clears it.
		/// </summary>
		private bool showBlank = false;

		/// <summary>
		/// Scratch table for drag state. OnSourcePanelDragInto writes "sourceLineThickness", and
		/// OnBlankItemDragDrop reads "blankItemThickness" when that key is present.
		/// </summary>
		private Hashtable environment;

		private CollectionControl parentCollectionControl;

		/// <summary>
		/// Container told about height changes. When it is a CollectionControl, ValidateForSource
		/// also limits which collection members may become sources.
		/// </summary>
		IMappingContainer mappingSite = null;

		/// <summary>
		/// GUID string set in the constructor. It is the key for every code block, expression and
		/// correlation lookup in the context.
		/// </summary>
		private string id;

		/// <summary>
		/// Starts as Default. OnSourcePropertyCountChanged and OnControlItemReorder write this
		/// field directly instead of the property, so those changes raise no ComponentChanged.
		/// </summary>
		private LANSANIA.Transformation.Data.TransformationType transformationType = LANSANIA.Transformation.Data.TransformationType.Default;

		private Color unselectedColor;

		private Color hoverColor;

		private PopupMenu popupMenu1;
		private PopupMenusManager popupMenusManager1;
		private ParentBarItem parentBarItem3;
		private BarItem biRemove;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public event EventHandler ComponentChanged;
		public event EventHandler MappingComponentChanged;
		public event EventHandler MappingComponentRemove;
		private BarItem biDefaultTransformation;
		private BarItem biCustomCode;
		private BarItem biCorrelation;
		private BarItem biFunctoid;
		private ImageList imageList1;

		/// <summary>
		/// Root property for constants, with no parent. Each constant source is a child of it, and
		/// each constant name must be unique among its type's property types.
		/// </summary>
		private TransformationProperty parentConstant = null;

		LANSANIA.Transformation.UI.Data.DesignerControlContext context;

		/// <summary>
		/// Pixel height of every source and target item. UpdateHeight sizes the control as the
		/// panel padding plus itemHeight for each source-panel child.
		/// </summary>
		private int itemHeight = 43;

		/// <summary>
		/// Supplies the popup menu texts, the arrow tooltips and every message box text and title
		/// in this class.
		/// </summary>
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SimpleMapControl));

		#endregion

		#region constructors

		/// <summary>
		/// Builds the designer layout, then the placeholder, then wires selection, highlighting and
		/// the constants root. The context must already provide ForwardDiagram, because the
		/// constructor subscribes to it.
		/// </summary>
		public SimpleMapControl(LANSANIA.Transformation.UI.Data.DesignerControlContext context)
		{
			this.context = context;

			// set up controls
			InitializeComponent();

			// These handlers are hooked before ShowBlankSourceItem, so adding the placeholder
			// already runs UpdateHeight. MappingSite is still null at that point, so only this
			// control's own height and the target padding change.
			sourcePanel.ControlAdded += new ControlEventHandler(OnSourcePanelControlAdded);
            sourcePanel.ControlRemoved += new ControlEventHandler(OnSourcePanelControlRemoved);

			// add blank item to source panel
			ShowBlankSourceItem();

			environment = new Hashtable();

			// users should be able to select this control
			this.SetStyle(ControlStyles.Selectable, true);

			// set control's unique id
			id = Guid.NewGuid().ToString("D");

			// subscribe event handlers for control updates
			arrowControl.Click += new EventHandler(OnSimpleMapControlClick);
			// Clicks and mouse-ups on the arrow, the right panel and the source panel all select
			// this control. A right-button release also opens the popup menu.
			arrowControl.MouseUp += new MouseEventHandler(this.OnSimpleMapControlMouseUp);
			rightPanel.Click += new EventHandler(OnSimpleMapControlClick);
			rightPanel.MouseUp += new MouseEventHandler(this.OnSimpleMapControlMouseUp);
			sourcePanel.Click += new EventHandler(OnSimpleMapControlClick);
			sourcePanel.MouseUp += new MouseEventHandler(this.OnSimpleMapControlMouseUp);

			// Keeps the highlight in step with the diagram's selection, so the control drops its
			// highlight when another component is selected.
			context.ForwardDiagram.SelectedComponentChanged += new EventHandler(OnForwardDiagramSelectedComponentChanged);

			InitializeConstants();
		}

		#endregion

		#region protected methods

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.sourcePanel = new LANSANIA.Transformation.UI.Controls.Supporting.Diagram.CurvedPanel();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.parentBarItem2 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.barItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItem2 = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItem3 = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.arrowControl = new LANSANIA.Transformation.UI.Controls.ArrowControl();
            this.popupMenu1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
            this.parentBarItem3 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.biRemove = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.biDefaultTransformation = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.biCustomCode = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.biCorrelation = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.biFunctoid = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.popupMenusManager1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager(this.components);
            this.leftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // leftPanel
            // 
            this.leftPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(250)), ((byte)(235)));
            this.leftPanel.Controls.Add(this.sourcePanel);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(200, 56);
            this.leftPanel.TabIndex = 0;
            // 
            // sourcePanel
            // 
            this.sourcePanel.AllowDrop = true;
            this.sourcePanel.BorderStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.sourcePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourcePanel.DockPadding.Bottom = 15;
            this.sourcePanel.DockPadding.Left = 10;
            this.sourcePanel.DockPadding.Right = 10;
            this.sourcePanel.DockPadding.Top = 15;
            this.sourcePanel.FillColor = System.Drawing.Color.Transparent;
            this.sourcePanel.FillColor2 = System.Drawing.Color.Transparent;
            this.sourcePanel.ForeColor = System.Drawing.Color.Gray;
            this.sourcePanel.Location = new System.Drawing.Point(0, 0);
            this.sourcePanel.LowerLeftCornerRadius = 15;
            this.sourcePanel.LowerRightCornerRadius = 15;
            this.sourcePanel.Name = "sourcePanel";
            this.sourcePanel.Size = new System.Drawing.Size(200, 56);
            this.sourcePanel.TabIndex = 3;
            this.sourcePanel.UpperLeftCornerRadius = 15;
            this.sourcePanel.UpperRightCornerRadius = 15;
            this.sourcePanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnSourcePanelDragInto);
            this.sourcePanel.DragLeave += new System.EventHandler(this.OnSourcePanelDragLeave);
            this.sourcePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnSourcePanelDragDrop);
            this.sourcePanel.DragOver += new System.Windows.Forms.DragEventHandler(this.OnSourcePanelDragInto);
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(250)), ((byte)(235)));
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightPanel.DockPadding.Bottom = 15;
            this.rightPanel.DockPadding.Left = 10;
            this.rightPanel.DockPadding.Right = 10;
            this.rightPanel.DockPadding.Top = 15;
            this.rightPanel.Location = new System.Drawing.Point(632, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(200, 56);
            this.rightPanel.TabIndex = 1;
            // 
            // parentBarItem1
            // 
            this.parentBarItem1.CategoryIndex = -1;
            this.parentBarItem1.ID = "";
            // 
            // parentBarItem2
            // 
            this.parentBarItem2.CategoryIndex = -1;
            this.parentBarItem2.ID = "";
            this.parentBarItem2.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.barItem1,
            this.barItem2,
            this.barItem3});
            // 
            // barItem1
            // 
            this.barItem1.CategoryIndex = -1;
            this.barItem1.ID = "1";
            this.barItem1.Text = "1";
            // 
            // barItem2
            // 
            this.barItem2.CategoryIndex = -1;
            this.barItem2.ID = "2";
            this.barItem2.Text = "2";
            // 
            // barItem3
            // 
            this.barItem3.CategoryIndex = -1;
            this.barItem3.ID = "3";
            this.barItem3.Text = "3";
            // 
            // arrowControl
            //             
            this.arrowControl.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(250)), ((byte)(235)));
            this.arrowControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arrowControl.HasSources = false;
            this.arrowControl.Location = new System.Drawing.Point(200, 0);
            this.arrowControl.Name = "arrowControl";
            this.arrowControl.ShowButton = true;
            this.arrowControl.Size = new System.Drawing.Size(432, 56);
            this.arrowControl.TabIndex = 2;
            this.arrowControl.ButtonRightClicked += new System.Windows.Forms.MouseEventHandler(this.OnSimpleMapControlMouseUp);
            this.arrowControl.ButtonClicked += new System.EventHandler(this.OnCustomizeButtonClicked);
            // 
            // popupMenu1
            // 
            this.popupMenu1.ParentBarItem = this.parentBarItem3;
            // 
            // parentBarItem3
            // 
            this.parentBarItem3.CategoryIndex = -1;
            this.parentBarItem3.ID = "";
            this.parentBarItem3.ImageList = this.imageList1;
            this.parentBarItem3.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.biRemove,
            this.biDefaultTransformation,
            this.biFunctoid,
            this.biCustomCode,
            this.biCorrelation});
            this.parentBarItem3.SeparatorIndices.AddRange(new int[] {
            1});
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // biRemove
            // 
            this.biRemove.CategoryIndex = -1;
            this.biRemove.ID = "Remove";
            this.biRemove.ImageIndex = 3;
            this.biRemove.ImageList = this.imageList1;
            this.biRemove.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.biRemove.Text = resources.GetString("biRemove.Text");
            this.biRemove.Click += new System.EventHandler(this.OnPopupMenuItemClicked);
            // 
            // biDefaultTransformation
            // 
            this.biDefaultTransformation.CategoryIndex = -1;
            this.biDefaultTransformation.Checked = true;
            this.biDefaultTransformation.ID = "Use Default Transformation";
            this.biDefaultTransformation.ImageIndex = 0;
            this.biDefaultTransformation.ImageList = this.imageList1;
            this.biDefaultTransformation.Text = resources.GetString("biDefaultTransformation.Text");
            this.biDefaultTransformation.Click += new System.EventHandler(this.OnPopupMenuItemClicked);
            // 
            // biCustomCode
            // 
            this.biCustomCode.CategoryIndex = -1;
            this.biCustomCode.ID = "Use Custom Code";
            this.biCustomCode.ImageIndex = 1;
            this.biCustomCode.ImageList = this.imageList1;
            this.biCustomCode.Text = resources.GetString("biCustomCode.Text");
            this.biCustomCode.Click += new System.EventHandler(this.OnPopupMenuItemClicked);
            // 
            // biCorrelation
            // 
            this.biCorrelation.CategoryIndex = -1;
            this.biCorrelation.ID = "Use Correlation";
            this.biCorrelation.ImageIndex = 2;
            this.biCorrelation.ImageList = this.imageList1;
            this.biCorrelation.Text = resources.GetString("biCorrelation.Text");
            this.biCorrelation.Click += new System.EventHandler(this.OnPopupMenuItemClicked);
            // 
            // biFunctoid
            // 
            this.biFunctoid.CategoryIndex = -1;
            this.biFunctoid.ID = "Use Functoid";
            this.biFunctoid.ImageIndex = 4;
            this.biFunctoid.ImageList = this.imageList1;
            this.biFunctoid.Text = resources.GetString("biFunctoid.Text");
            this.biFunctoid.Click += new System.EventHandler(this.OnPopupMenuItemClicked);
            // 
            // popupMenusManager1
            // 
            // 
            // SimpleMapControl
            // 
            this.Controls.Add(this.arrowControl);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.Name = "SimpleMapControl";
            this.Size = new System.Drawing.Size(832, 56);
            this.leftPanel.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		#region Initialization of constants

		/// <summary>
		/// Creates the parentless "Constants" document property. AddConstant, CreateConstant,
		/// HasConstant and UnbindConstant all work on the PropertyTypes of its AisDocumentType.
		/// </summary>
		private void InitializeConstants()
		{
			AisDocumentType documentType = new AisDocumentType("Constants");
			TransformationProperty constant = new TransformationProperty(null, documentType);
			parentConstant = constant;
		}

		#endregion

		#endregion

		#region private properties

		private System.Windows.Forms.Control SourceItemArea
		{
			get { return sourcePanel; }
		}

		private bool ShowBlank
		{
			get { return showBlank; }
		}

		#endregion

		#region private methods

		/// <summary>
		/// Adds a source without calling ValidateForSource; AddSource and AddConstant decide what
		/// reaches it. A showing placeholder is cleared first, so the new item becomes the panel's
		/// only child or joins the existing sources.
		/// </summary>
		private void AddSourceInternal(TransformationProperty prop)
		{
			if (ShowBlank)
			{
				RemoveBlankSourceItem();
			}

			// create new source item
			SimpleMapControlItem item = new SimpleMapControlItem(this, true);

			// set source item properties
			item.AllowDrop = true;
			item.Property = prop;

			// subscribe event handlers
			item.DragEnter += new DragEventHandler(OnSourcePanelDragInto);
			item.DragOver += new DragEventHandler(OnSourcePanelDragInto);
			item.DragLeave += new EventHandler(OnSourcePanelDragLeave);
			item.ControlItemRemove += new EventHandler(OnSourceItemRemove);
			// The item asks for removal and reordering through these events; this control carries
			// out both.
			item.ControlItemReorder += new SimpleMapControlItem.SimpleMapControlItemEventHandler(OnControlItemReorder);

			// set item size and style
			item.Height = itemHeight;
			// Top-docked controls are laid out in reverse child-index order. Moving the item to
			// index 0 therefore places it below the existing ones, while GetFirstSourceProperty,
			// which scans from the highest index, finds the topmost.
			item.Dock = DockStyle.Top;

			// add item to source panel
			item.DragDrop += new DragEventHandler(OnSourcePanelDragDrop);

			SourceItemArea.Controls.Add(item);
			SourceItemArea.Controls.SetChildIndex(item, 0);

			// update style of source panel (depending on number of items)
			UpdateSourcePanelStyle();

			// update state of sources of parent node
			UpdateControlItems();

			PerformComponentChanged();

			// Constants have no tree node, so only field sources refresh their state in the left
			// tree.
			if ( !prop.IsConstant ) // shows the selected item in tree view.
			{
				context.LeftTree.UpdatePropertyState(prop);
			}
		}

		/// <summary>
		/// Matches on Path rather than on object identity and skips the placeholder. Returns the
		/// first matching item, or null.
		/// </summary>
		private SimpleMapControlItem ContainsSourceInternal(TransformationProperty prop)
		{
			foreach (SimpleMapControlItem temp in this.sourcePanel.Controls)
			{
				if ( !(temp is BlankSimpleMapControlItem))
				{
					if (temp.Property.Path == prop.Path)
					{
						return temp;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Removes the constant's entry from the Constants document, which frees its name for
		/// GetConstantName and HasConstant.
		/// </summary>
		private void UnbindConstant(string name)
		{
			AisDocumentType docType = (AisDocumentType) ParentConstant.Type;
			docType.PropertyTypes.Remove(name);
		}

		private void UpdateHeight()
		{
			this.UpdateHeight(true);
		}

        /// <summary>
        /// Height is padding top plus bottom plus itemHeight for each child, and the placeholder
        /// counts as a child. With padding 15/15, one child gives 30 + 43 = 73 and two children
        /// give 116.
        /// </summary>
        private void UpdateHeight(bool updateSite)
        {
            int height = sourcePanel.DockPadding.Top + sourcePanel.DockPadding.Bottom + itemHeight * sourcePanel.Controls.Count;
            if (this.MappingSite != null)
            {
                // Reports only the difference, measured before this control resizes. For example,
                // adding a second source sends 116 - 73 = 43.
                if (updateSite) MappingSite.UpdateHeight(height - this.Height);
            }
            if (this.Height != height)
            {
                this.Height = height;
                height -= itemHeight;
                // Centres the target vertically: (height - itemHeight) / 2 on each side. For 116
                // that is 73 / 2 = 36 top and 36 bottom, leaving 44 for the target.
                rightPanel.DockPadding.Top = height / 2;
                rightPanel.DockPadding.Bottom = height / 2;
                // The target is docked Fill, so it is forced back to itemHeight instead of growing
                // with the panel.
                if (rightPanel.Controls.Count > 0) rightPanel.Controls[0].Height = itemHeight;
            }
        }

		/// <summary>
		/// Checks, whether it is possible to change transformation type from correlation to another one.
		/// </summary>
		/// <param name="source">The property to be removed from the source.</param>
		/// <returns>false, if there is an active correlation state with this property</returns>
		private bool CheckTransformationTypeValidity(TransformationProperty source)
		{
			SimpleMapControlTransformationType currentTransformationType = CurrentTransformationType;

			switch (currentTransformationType)
			{
				case SimpleMapControlTransformationType.Correlation:
					// Only a correlation whose source is the property being removed blocks
					// removal. OK switches the mapping to Default without further prompts,
					// clearing code, correlation and expression. Cancel aborts the removal. Every
					// other kind passes straight through.
					if (this.context.CorrelationState.IsCorrelatedSource(this.ComponentId, source))
					{
						if (MessageBox.Show(resources.GetString("Message_RemoveCorrelatedSourceElement"),
							resources.GetString("Message_RemoveCorrelatedSourceElement_Title"),
							MessageBoxButtons.OKCancel,
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button2) == DialogResult.OK)
						{
							UseDefaultTransformation(false);
						}
						else
						{
							return false;
						}
					}
					break;
			}

			return true;
		}

		/// <summary>
		/// Called after a source is added or removed. A Functoid mapping with a generated default
		/// expression is reverted to Default when one child remains, or its expression is
		/// regenerated for the current sources otherwise. Custom code and user-written expressions
		/// are never touched here.
		/// </summary>
		private void OnSourcePropertyCountChanged()
		{
            if ((this.CurrentTransformationType == SimpleMapControlTransformationType.Functoid) && this.context.ExpressionState.HasExpression(this.ComponentId) && this.context.ExpressionState.GetExpression(this.ComponentId).IsDefaultExpression)
            {
                if (sourcePanel.Controls.Count == 1)
                {
                    transformationType = LANSANIA.Transformation.Data.TransformationType.Default;
                    context.ExpressionState.RemoveExpression(this.ComponentId);
                    UpdateControlItems();
                    return;
                }
                context.ExpressionState.RegisterExpression(this.ComponentId, GetDefaultExpression());
                return;
            }

			// One child means a single source or the placeholder, and neither needs concatenation.
			if (sourcePanel.Controls.Count < 2 )
			{
				return;
			}
			
			// A plain default mapping that reaches two sources becomes a Functoid. For example,
			// dropping a second field onto a one-field mapping registers Concat(field0, field1).
			if (this.CurrentTransformationType == SimpleMapControlTransformationType.DefaultTransformation)
			{
				transformationType = LANSANIA.Transformation.Data.TransformationType.Expression;
				context.ExpressionState.RegisterExpression(this.ComponentId, GetDefaultExpression());
			}


			UpdateControlItems();
			
		}

		// constants for concat
		private ExpressionFunctiodInfo GetConcatExpressionFunctiodInfo()
		{
			ExpressionFunctiodInfo concat = null;
			foreach (IFunctoidContext functoid in context.Collaboration.Context.FunctoidContexts)
			{
				if (functoid.Name == "AISStringFunctions")
				{
					foreach (IIntegrationMethodContext method in functoid.IntegrationMethodContexts)
					{
						if (method.Name == "Concat")
						{
							concat = new ExpressionFunctiodInfo(method);
							return concat;
						}
					}
					break;
				}
			}

			return concat;
		}

		// use this on runtime
		private ExpressionFunctiodInfo GetConcatExpressionFunctiodInfo(int index, Hashtable table, ExpressionFunctiodInfo concat)
		{
			ExpressionFunctiodInfo myConcat = concat.Clone() as ExpressionFunctiodInfo;
			if (index == table.Count - 2)
			{
				myConcat.ExpressionParameterInfos[1].AddValue(ConvertedToString( table[index] as TransformationProperty));
				myConcat.ExpressionParameterInfos[0].AddValue(ConvertedToString( table[index + 1] as TransformationProperty));
			}
			else
			{
				myConcat.ExpressionParameterInfos[1].AddValue(ConvertedToString( table[index] as TransformationProperty));
				myConcat.ExpressionParameterInfos[0].AddValue(GetConcatExpressionFunctiodInfo(index + 1, table, concat));
			}

			return myConcat;
		}

		/// <summary>
		/// String sources go into the concatenation unchanged. Other types are wrapped in their
		/// to-string functoid when GetConvertToStringExpression finds one, and are passed unchanged
		/// when it returns null.
		/// </summary>
		private object ConvertedToString(TransformationProperty transformationProperty)
		{
			AisType type = transformationProperty.PropertyInformation.ValueType;

			if (type == AisType.String)
			{
				return transformationProperty;
			}

			ExpressionFunctiodInfo toStringExpression = GetConvertToStringExpression(type);

			if (toStringExpression == null)
			{
				return transformationProperty;
			}

			toStringExpression.ExpressionParameterInfos[0].AddValue(transformationProperty);

			return toStringExpression;
		}

		/// <summary>
		/// Boolean, Decimal, Double and Int use the matching method of "AISStringFunctions", and
		/// DateTime uses "DateToString" of "AISDateFunctions". Every other type returns null. Each
		/// call builds a new ExpressionFunctiodInfo, so each source gets its own converter to fill.
		/// </summary>
		private ExpressionFunctiodInfo GetConvertToStringExpression(AisType sourceType)
		{
			ExpressionFunctiodInfo converter = null;
			foreach (IFunctoidContext functoid in context.Collaboration.Context.FunctoidContexts)
			{
				switch (sourceType)
				{
					case AisType.Boolean:
					case AisType.Decimal:
					case AisType.Double:
					case AisType.Int:
						if (functoid.Name == "AISStringFunctions")
						{
							foreach (IIntegrationMethodContext method in functoid.IntegrationMethodContexts)
							{
								if (sourceType == AisType.Int && method.Name == "IntToString")
								{
									converter = new ExpressionFunctiodInfo(method);
									return converter;
								}
								if (sourceType == AisType.Decimal && method.Name == "DecimalToString")
								{
									converter = new ExpressionFunctiodInfo(method);
									return converter;
								}
								if (sourceType == AisType.Double && method.Name == "DoubleToString")
								{
									converter = new ExpressionFunctiodInfo(method);
									return converter;
								}
								if (sourceType == AisType.Boolean && method.Name == "BooleanToString")
								{
									converter = new ExpressionFunctiodInfo(method);
									return converter;
								}
							}
						}
						break;
					case AisType.DateTime:
						if (functoid.Name == "AISDateFunctions")
						{
							foreach (IIntegrationMethodContext method in functoid.IntegrationMethodContexts)
							{
								if (sourceType == AisType.DateTime && method.Name == "DateToString")
								{
									converter = new ExpressionFunctiodInfo(method);
									return converter;
								}
							}
						}
						break;
				}
			}

			return converter;
		}

		/// <summary>
		/// Generates the automatic expression for a multi-source mapping. IsDefaultExpression marks
		/// it as regenerable by count changes and reorders. The root parameter takes the target's
		/// value type and the label "Start here".
		/// </summary>
		private ExpressionInfo GetDefaultExpression()
		{
			ExpressionInfo expressionInfo = new ExpressionInfo();
			expressionInfo.IsDefaultExpression = true;
			expressionInfo.ExpressionType = ExpressionType.Csharp;

			Hashtable table = new Hashtable();
			int index = 0;

			// get concat functiod info
			ExpressionFunctiodInfo concat = GetConcatExpressionFunctiodInfo();
			// Requires a target item, since its property type supplies the root parameter's value
			// type.
			ExpressionParameterInfo runTime = new ExpressionParameterInfo(((AisPropertyType)TargetItem.Property.Type).ValueType, "Start here");
			// Without a Concat functoid the root parameter stays empty, and the expression is
			// still returned and registered.
			if (concat == null)
			{
				// concat functoid is not loaded
				expressionInfo.ExpressionParameterInfo = runTime;
				return expressionInfo;
			}

			// Keys follow child-index order, so the first Concat argument is the child at index 0.
			for (int i = 0; i < sourcePanel.Controls.Count; i++)
			{
				SimpleMapControlItem item = sourcePanel.Controls[i] as SimpleMapControlItem;
				table.Add(index, item.Property);
				index++;
			}

			if (0 == table.Count)
			{
				expressionInfo.ExpressionParameterInfo = runTime;
				return expressionInfo;
			}

			runTime.AddValue(GetConcatExpressionFunctiodInfo(0, table, concat));
			expressionInfo.ExpressionParameterInfo = runTime;

			return expressionInfo;
		}

		/// <summary>
		/// Acts only on custom code mappings: offers to reopen the code editor for this component
		/// after its sources changed. It changes no state itself.
		/// </summary>
		private void OnSourceOfCodeblockChanged()
		{
			if (CurrentTransformationType == SimpleMapControlTransformationType.CustomCode)
			{
				if (MessageBox.Show(resources.GetString("Message_ChangeSourceElement_CustomCode"),
					resources.GetString("Message_ChangeSourceElement_CustomCode_Title"),
					MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					LANSANIA.Transformation.UI.CodeEditor.CodeEditor.OpenCodeEditor(ComponentId, context, this.TargetItem.Caption);
				}
			}
		}

		/// <summary>
		/// Finds a source item by property path, ignoring the placeholder; returns null when no
		/// item matches.
		/// </summary>
		private SimpleMapControlItem GetSourceControlItem(string path)
		{
			foreach (SimpleMapControlItem temp in this.sourcePanel.Controls)
			{
				if (!(temp is BlankSimpleMapControlItem))
				{
					if (temp.Property.Path == path)
					{
						return temp;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Looks only at the first child. It returns false for an empty panel or for the
		/// placeholder and true for anything else.
		/// </summary>
		private bool HasSources()
		{
			foreach (SimpleMapControlItem item in sourcePanel.Controls)
			{
				if (item is BlankSimpleMapControlItem)
				{
					return false;
				}
				return true;
			}

			return false;
		}

		/// <summary>
		/// Replaces every child with one placeholder that handles drops through its own handlers.
		/// The panel stops accepting drops, so drags over an empty mapping reach the OnBlankItem*
		/// handlers.
		/// </summary>
		private void ShowBlankSourceItem()
		{
			sourcePanel.Controls.Clear();

			BlankSimpleMapControlItem item = new BlankSimpleMapControlItem(this);

			item.AllowDrop = true;
			item.Height = itemHeight;
			item.Dock = DockStyle.Top;

			item.DragEnter += new DragEventHandler(OnBlankItemDragInto);
			item.DragLeave += new EventHandler(OnBlankItemDragLeave);
			item.DragDrop += new DragEventHandler(OnBlankItemDragDrop);

			sourcePanel.Controls.Add(item);

			arrowControl.HasSources = false;

			sourcePanel.LineThickness = 0;
			sourcePanel.AllowDrop = false;
			showBlank = true;
		}

		/// <summary>
		/// Clears the placeholder and makes the panel a drop target again.
		/// OnSourcePanelControlRemoved ignores the placeholder's removal, so the height is
		/// recalculated only when the caller adds the first real item.
		/// </summary>
		private void RemoveBlankSourceItem()
		{
			sourcePanel.Controls.Clear();
			arrowControl.HasSources = true;

			sourcePanel.LineThickness = 0;
			sourcePanel.AllowDrop = true;
			showBlank = false;
		}

		private void UpdateSourcePanelStyle()
		{
			this.sourcePanel.LineThickness = GetSourcePanelLineThickness();
		}

		/// <summary>
		/// Draws a border only around two or more children. A single source, like the placeholder,
		/// gets thickness 0.
		/// </summary>
		private int GetSourcePanelLineThickness()
		{
			if (this.sourcePanel.Controls.Count > 1)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Resets all four checks, then checks the item for the current kind. Default stays enabled
		/// unless custom code or an expression is active with two or more sources. When neither a
		/// code block nor an expression exists, its Enabled state is left as it was.
		/// </summary>
		private void UpdatePopupMenuItems()
		{
			biCustomCode.Checked = false;
			biDefaultTransformation.Checked = false;
			biCorrelation.Checked = false;
			biFunctoid.Checked = false;

			if (TransformationType == LANSANIA.Transformation.Data.TransformationType.Default)
			{
				if (this.HasCodeBlock)
				{
					biCustomCode.Checked = true;
					if (SourceCount > 1)
					{
						biDefaultTransformation.Enabled = false;
					}
					else
					{
						biDefaultTransformation.Enabled = true;
					}
				}
				else
				{
					biDefaultTransformation.Checked = true;
				}
			}
			else if (this.TransformationType == LANSANIA.Transformation.Data.TransformationType.Expression)
			{
				if (this.HasExpression)
				{
					biFunctoid.Checked = true;
					if (SourceCount > 1)
					{
						biDefaultTransformation.Enabled = false;
					}
					else
					{
						biDefaultTransformation.Enabled = true;
					}
				}
				else
				{
					biDefaultTransformation.Checked = true;
				}

			}
			else
			{
				biCorrelation.Checked = true;
			}

			// Correlation is offered only when CanBeCorrelated holds, that is, exactly one
			// non-constant source.
			biCorrelation.Enabled = CanBeCorrelated();
		}

		/// <summary>
		/// Tooltip and icon follow CurrentTransformationType, which always yields one of the four
		/// handled values.
		/// </summary>
		private void UpdateArrowToolTip()
		{
			switch (CurrentTransformationType)
			{
				case SimpleMapControlTransformationType.DefaultTransformation:
					this.arrowControl.UpdateToolTip(resources.GetString("CenterButtonTooltip_DefaultMapping"));
					this.arrowControl.ShowEqualityIcon();
					break;
				case SimpleMapControlTransformationType.CustomCode:
					this.arrowControl.UpdateToolTip(resources.GetString("CenterButtonTooltip_CustomCodeMapping"));
					this.arrowControl.ShowCodeIcon();
					break;
				case SimpleMapControlTransformationType.Correlation:
					this.arrowControl.UpdateToolTip(resources.GetString("CenterButtonTooltip_CorrelationMapping"));
					this.arrowControl.ShowCorrelationIcon();
					break;
				case SimpleMapControlTransformationType.Functoid:
					this.arrowControl.UpdateToolTip(resources.GetString("CenterButtonTooltip_FunctoidMapping"));
					this.arrowControl.ShowFuctoidIcon();
					break;
			}
		}

		/// <summary>
		/// Raises ComponentChanged first, then refreshes item states, tooltip, menu checks and the
		/// diagram through UpdateControlItems.
		/// </summary>
		private void PerformComponentChanged()
		{
			if (ComponentChanged != null)
			{
				this.ComponentChanged(this, EventArgs.Empty);
			}
			
			UpdateControlItems();
		}

		private void PaintHover()
		{
			arrowControl.BackColor = Color.FromArgb(255,255,255);
			rightPanel.BackColor = Color.FromArgb(255,255,255);
		}

		private void PerformMappingComponentChanged()
		{
			if (MappingComponentChanged != null)
			{
				this.MappingComponentChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Casts the enum by number, so it relies on AisValueType and AisType sharing underlying
		/// values.
		/// </summary>
		private string GetConstantName(AisValueType type)
		{
			return this.GetConstantName((AisType)type);
		}

		/// <summary>
		/// Maps the Ais value wrapper classes to their value type. Anything not listed, including
		/// null, falls through to String.
		/// </summary>
		private AisValueType getAisValueType(object obj)
		{
			if (obj is AisBoolean)
			{
				return AisValueType.Boolean;
			}
			if (obj is AisBinary)
			{
				return AisValueType.Binary;
			}
			if (obj is AisByte)
			{
				return AisValueType.Byte;
			}
			if (obj is AisDateTime)
			{
				return AisValueType.DateTime;
			}
			if (obj is AisDecimal)
			{
				return AisValueType.Decimal;
			}
			if (obj is AisDouble)
			{
				return AisValueType.Double;
			}
			if (obj is AisGuid)
			{
				return AisValueType.Guid;
			}
			if (obj is AisInt)
			{
				return AisValueType.Int;
			}
			if (obj is AisLong)
			{
				return AisValueType.Long;
			}
			if (obj is AisShort)
			{
				return AisValueType.Short;
			}
			if (obj is AisSingle)
			{
				return AisValueType.Single;
			}
			return AisValueType.String;
		}

		/// <summary>
		/// Uses the type's display name without spaces, then tries Name_1, Name_2 and so on until
		/// HasConstant is false. If Name and Name_1 exist, i=1 yields Name_1 (taken), i=2 yields
		/// Name_2, and at i=3 Name_2 is free and returned. After 999 tries, Name_999 is returned
		/// without being checked.
		/// </summary>
		private string GetConstantName(AisType type)
		{
			string retVal = TransformationPropertyInformation.GetTypeDisplayName(type).Replace(" ", "");
			string constantName = retVal;
			for (int i = 1; i < 1000; i++)
			{//most unlikely, but possible that there are already 1000 constant nodes of a type now.
				if (!HasConstant(constantName))
				{
					break;
				}
				else
				{
					constantName = retVal + "_" + i.ToString();
				}
			}

			return constantName;
		}

		#endregion

		#region protected properties

		#endregion

		#region public properties

		/// <summary>
		/// Returns 0 for an empty panel or when the first child is the placeholder, and the child
		/// count otherwise.
		/// </summary>
		public int SourceCount
		{
			get
			{
				if (this.sourcePanel.Controls.Count == 0)
				{
					return 0;
				}
				if (this.sourcePanel.Controls[0] is BlankSimpleMapControlItem)
				{
					return 0;
				}
				return this.sourcePanel.Controls.Count;
			}
		}

		public TransformationProperty ParentConstant
		{
			get { return parentConstant; }
		}

		/// <summary>
		/// Both flags query the shared context by ComponentId, so they reflect editor results
		/// stored there.
		/// </summary>
		public bool HasCodeBlock
		{
			get { return context.CodeBlockState.HasCodeBlock(ComponentId); }
		}

		public bool HasExpression
		{
			get { return context.ExpressionState.HasExpression(ComponentId); }
		}

		public Color UnselectedColor
		{
			get { return this.unselectedColor; }
			set { this.unselectedColor = value; }
		}

		public Color HoverColor
		{
			get { return this.hoverColor; }
			set { this.hoverColor = value; }
		}

		public LANSANIA.Transformation.UI.Data.DesignerControlContext Context
		{
			get { return context; }
		}

		/// <summary>
		/// Returns the first right-panel child, or null. The setter clears the panel and, for a
		/// non-null value, wires removal and focus handlers and docks the item Fill. It then
		/// refreshes items and raises ComponentChanged even when the value is null.
		/// </summary>
		public SimpleMapControlItem TargetItem
		{
			get
			{
				if (this.rightPanel.Controls.Count > 0)
				{
					return this.rightPanel.Controls[0] as SimpleMapControlItem;
				}
				return null;
			}
			set
			{
				rightPanel.Controls.Clear();
				if (value != null)
				{
					value.SelectOnClick = false;
					value.Height = itemHeight;

					rightPanel.Controls.Add(value);
					// Removing the target removes the whole mapping, with confirmation, through
					// Remove(true).
					value.ControlItemRemove += new EventHandler(OnTargetItemRemove);
					value.LostFocus += new EventHandler(this.OnTargetItemLostFocus);
					value.GotFocus += new EventHandler(this.OnTargetItemGotFocus);
					value.MouseUp += new MouseEventHandler(this.OnSimpleMapControlMouseUp);
					// The target shows no context menu of its own; a right mouse-up on it opens
					// this control's popup menu instead.
					value.ContextMenuDisabled = true;
					value.Dock = DockStyle.Fill;
				}
				UpdateControlItems();
				PerformComponentChanged();
			}
		}



		public string BlankSourceText
		{
			get { return this.blankSourceText; }
			set { this.blankSourceText = value; }
		}

		/// <summary>
		/// All context entries are keyed by this value. Setting it points lookups at a different
		/// key, and entries stored under the previous id stay where they are.
		/// </summary>
		public string ComponentId
		{
			get { return this.id; }
			set { this.id = value; }
		}

		/// <summary>
		/// Default with a code block gives CustomCode, plain Default gives DefaultTransformation,
		/// Expression gives Functoid, and every other value gives Correlation.
		/// </summary>
		public SimpleMapControlTransformationType CurrentTransformationType
		{
			get
			{
				if (this.TransformationType == LANSANIA.Transformation.Data.TransformationType.Default)
				{
					if (HasCodeBlock)
					{
						return SimpleMapControlTransformationType.CustomCode;
					}
					return SimpleMapControlTransformationType.DefaultTransformation;
				}
				else if (this.TransformationType == LANSANIA.Transformation.Data.TransformationType.Expression)
				{
					return SimpleMapControlTransformationType.Functoid;
				}
				
				return SimpleMapControlTransformationType.Correlation;
			}
		}

		public CollectionControl ParentCollectionControl
		{
			get { return this.parentCollectionControl; }
			set { this.parentCollectionControl = value; }
		}

		/// <summary>
		/// Every set raises ComponentChanged and refreshes the view, even when the value is
		/// unchanged.
		/// </summary>
		public LANSANIA.Transformation.Data.TransformationType TransformationType
		{
			get { return this.transformationType; }
			set 
			{ 
				this.transformationType = value;
				
				PerformComponentChanged();
			}
		}

		/// <summary>
		/// On change, recalculates its own height without notifying anyone, then hands the new site
		/// the full height rather than a difference.
		/// </summary>
		public IMappingContainer MappingSite
		{
			get
			{
				return this.mappingSite;
			}
			set
			{
				if (this.mappingSite != value)
				{
					this.mappingSite = value;
					this.UpdateHeight(false);
					if (value != null) this.mappingSite.UpdateHeight(this.Height);
				}
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Properties that fail ValidateForSource are dropped silently.
		/// </summary>
		public void AddSource(TransformationProperty prop)
		{
			if (ValidateForSource(prop))
			{
				this.AddSourceInternal(prop);
			}
		}


		/// <summary>
		/// Removes one source. With requestConfirm, the user must confirm and a correlation on this
		/// source must be released first. Afterwards the constant name is freed, a neighbouring
		/// item is selected or the placeholder returns, and the transformation type is re-evaluated
		/// through OnSourcePropertyCountChanged.
		/// </summary>
		public void RemoveSource(SimpleMapControlItem item, bool requestConfirm)
		{
			if (item == null)
			{
				return;
			}

			if (requestConfirm)
			{
				if (MessageBox.Show(resources.GetString("Message_RemoveSourceElement"),
					resources.GetString("Message_RemoveSourceElement_Title"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
				{
					item.Select();
					return;
				}

				if (!this.CheckTransformationTypeValidity(item.Property))
				{
					return;
				}

			}

			if (item.Property.IsConstant)
			{
				this.UnbindConstant(item.Property.Name);
			}

			int index = sourcePanel.Controls.IndexOf(item);

			sourcePanel.Controls.RemoveAt(index);

			UpdateSourcePanelStyle();

			if (sourcePanel.Controls.Count > 0)
			{
				// Selects the child just below the removed index when one exists, otherwise child
				// 0. For example, removing index 2 of 3 leaves two children, so child 1 is
				// selected; removing index 0 selects the new child 0. Select() runs first so this
				// control becomes the diagram's selection.
				if (index > 0 && sourcePanel.Controls.Count >= index)
				{
					Select();
					sourcePanel.Controls[index - 1].Select();
				}
				else
				{
					Select();
					sourcePanel.Controls[0].Select();
				}
			}
			else
			{
				// When the last source is removed its ControlRemoved handler skips the resize,
				// because the panel is empty; adding the placeholder then triggers UpdateHeight.
				ShowBlankSourceItem();
				Select();
			}

			// update state of sources of parent node
			UpdateControlItems();

			if (!item.Property.IsConstant) // updates the tree
			{
				context.LeftTree.UpdatePropertyState(item.Property);
			}

			// Only interactive removals offer to reopen the code editor; removals from
			// RemoveSourcesWithParentProperty do not.
			if (requestConfirm)
			{
				OnSourceOfCodeblockChanged();
			}

			OnSourcePropertyCountChanged();
		}

		/// <summary>
		/// While the placeholder is showing there are no sources to compare against.
		/// </summary>
		public bool ContainsSource(TransformationProperty prop)
		{
			if (ShowBlank)
			{
				return false;
			}
			return ContainsSourceInternal(prop) != null;
		}

		/// <summary>
		/// Proposes a unique name, lets the user edit name and value in ConstantValueForm, and adds
		/// the constant only on OK. The form is disposed either way.
		/// </summary>
		public void AddConstant(AisValueType valueType)
		{
			string name = GetConstantName(valueType);

			ConstantValueForm form = new ConstantValueForm(ParentConstant.Type as AisDocumentType, valueType, name);
			if (form.ShowDialog() == DialogResult.OK)
			{
				AddConstant(form.ConstantName, valueType, form.Value);
			}

			form.Dispose();
		}

		/// <summary>
		/// A name that already exists is ignored silently. Otherwise the name is registered with
		/// its type and default value, wrapped as a constant child of ParentConstant, and added
		/// without ValidateForSource.
		/// </summary>
		public void AddConstant(string name, AisValueType type, object value)
		{
			AisDocumentType docType = ParentConstant.Type as AisDocumentType;
			if (HasConstant(name))
			{
				return;
			}
			docType.PropertyTypes.Add(name, type);
			docType[name].DefaultValue = value;

			TransformationProperty constant = new TransformationProperty(ParentConstant, docType[name]);
			constant.IsConstant = true;

			AddSourceInternal(constant);
		}

		/// <summary>
		/// Registers a constant like AddConstant but skips the HasConstant check and adds no item;
		/// the caller receives the property.
		/// </summary>
		public TransformationProperty CreateConstant(string name, AisValueType type, object value)
		{
			AisDocumentType docType = ParentConstant.Type as AisDocumentType;
			docType.PropertyTypes.Add(name, type);
			docType[name].DefaultValue = value;

			TransformationProperty constant = new TransformationProperty(ParentConstant, docType[name]);
			constant.IsConstant = true;

			return constant;
		}

		/// <summary>
		/// Infers the value type from the dropped object and uses an automatic name, so no dialog
		/// is shown.
		/// </summary>
		public void AddConstantValue(object constantValue)
		{
			AisValueType value = getAisValueType(constantValue);
			string name = GetConstantName(value);

			AddConstant(name, value, constantValue);
		}

		public bool HasConstant(string name)
		{
			AisDocumentType docType = ParentConstant.Type as AisDocumentType;
			return (docType[name] == null) ? false : true;
		}

		/// <summary>
		/// Returns sources in child-index order without the placeholder, and an empty array when
		/// there are none.
		/// </summary>
		public TransformationProperty[] GetSourceItems()
		{
			ArrayList resultList = new ArrayList();

			foreach (SimpleMapControlItem item in sourcePanel.Controls)
			{
				if (!(item is BlankSimpleMapControlItem))
				{
					resultList.Add(item.Property);
				}
			}

			return (TransformationProperty[])resultList.ToArray(typeof(TransformationProperty));
		}

		/// <summary>
		/// Keeps only sources whose Type is an AisPropertyType.
		/// </summary>
		public AisPropertyType[] GetSourceItemsAsPropertyTypeOld()
		{
			ArrayList resultList = new ArrayList();
			AisPropertyType aisPropertyType;

			foreach (SimpleMapControlItem item in sourcePanel.Controls)
			{
				if (!(item is BlankSimpleMapControlItem))
				{
					aisPropertyType = item.Property.Type as AisPropertyType;
					if (aisPropertyType != null) // to prevent enumeration of String types
					{
						resultList.Add(aisPropertyType);
					}
				}
			}

			return (AisPropertyType[])resultList.ToArray(typeof(AisPropertyType));
		}

		/// <summary>
		/// Returns the child index, so the placeholder would still occupy a position. Returns -1
		/// when no source has that path.
		/// </summary>
		public int IndexOfSource(TransformationProperty prop)
		{
			int index = 0;

			foreach (SimpleMapControlItem item in sourcePanel.Controls)
			{
				if (!(item is BlankSimpleMapControlItem))
				{
					if (item.Property.Path == prop.Path)
					{
						return index;
					}
				}

				index++;
			}

			return -1;
		}
		public int IndexOfSource(SimpleMapControlItem sItem)
		{
			int index = 0;

			foreach (SimpleMapControlItem item in sourcePanel.Controls)
			{
				if (!(item is BlankSimpleMapControlItem))
				{
					if (item == sItem)
					{
						return index;
					}
				}

				index++;
			}

			return -1;
		}

		/// <summary>
		/// Scans from the highest child index down, which is the topmost item in the panel. With
		/// includeConstants false, constants are skipped, and null means no qualifying source
		/// exists.
		/// </summary>
		public TransformationProperty GetFirstSourceProperty(bool includeConstants)
		{
			int i = sourcePanel.Controls.Count-1;
			SimpleMapControlItem item;
			for (; i >= 0; i--)
			{
				item = this.sourcePanel.Controls[i] as SimpleMapControlItem;
				if (!(item is BlankSimpleMapControlItem))
				{
					if (includeConstants)
					{
						return item.Property;
					}

					if (!item.Property.IsConstant)
					{
						return item.Property;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Requires a target item; TargetItem is dereferenced directly.
		/// </summary>
		public void ExtractProperties(out TransformationProperty target, out TransformationProperty[] sources)
		{
			sources = GetSourceItems();
			target = TargetItem.Property;
		}

		/// <summary>
		/// Constants are always accepted and non-simple types never are. Simple types are accepted
		/// outside a CollectionControl. Inside one, depth 0 is accepted, depth 1 only under the
		/// container's SourceCollection, and any deeper value is rejected; for example, depth 2
		/// gives false.
		/// </summary>
		public bool ValidateForSource(TransformationProperty source)
		{
			bool result = false;
			if (source.IsConstant)
			{
				result = true;
			}
			else if (source.IsSimpleType)
			{
				CollectionControl collectionControl = MappingSite as CollectionControl;

				if (collectionControl != null)
				{
					switch (source.CollectionDepth)
					{
						case 1:
							if (collectionControl.SourceCollection != null && 
								collectionControl.SourceCollection.IsParentOf(source))
							{
								result = true;
							}
							break;
						case 0:
							result = true;
							break;
					}
				}
				else
				{
					result = true;
				}
			}

			return result;
		}

		public void UpdateControlItems()
		{
			if (this.TargetItem != null)
			{
				this.TargetItem.UpdateItemState();
			}
			int i = 0;
			foreach (SimpleMapControlItem item in sourcePanel.Controls)
			{
				item.UpdateItemState();
				// Tab order follows child index, so index 0 comes first.
				item.TabIndex = i;
				i++;
			}
			UpdateArrowToolTip();
			UpdatePopupMenuItems();
			context.ForwardDiagram.RequestUpdate(this);
		}

		/// <summary>
		/// Matches are collected first and removed afterwards, so the child collection isn't
		/// changed while it is being enumerated. Removals are unconfirmed.
		/// </summary>
		public void RemoveSourcesWithParentProperty(TransformationProperty parent)
		{
			ArrayList toBeRemoved = new ArrayList();
			foreach (SimpleMapControlItem item in sourcePanel.Controls)
			{
				if (item is BlankSimpleMapControlItem)
				{
					continue;
				}
				if (parent.IsParentOf(item.Property))
				{
					toBeRemoved.Add(item);
				}
			}
			foreach (SimpleMapControlItem item in toBeRemoved)
			{
				RemoveSource(item, false);
			}
		}

		/// <summary>
		/// Requires a target item. Highlighting thickens the source border, or the placeholder's,
		/// to 2. Unhighlighting restores border 1 for two or more children and 0 otherwise, and
		/// sets the placeholder back to 1.
		/// </summary>
		public void Highlight(bool highlighted)
		{
			if (highlighted)
			{
				arrowControl.Highlight(true);
				TargetItem.Highlight(true);
				if (HasSources())
				{
					sourcePanel.LineThickness = 2;
				}
				else
				{
					if (SourceItemArea.Controls.Count > 0)
					{
						(SourceItemArea.Controls[0] as BlankSimpleMapControlItem).LineThickness = 2;
					}
				}
			}
			else
			{
				arrowControl.Highlight(false);
				TargetItem.Highlight(false);
				if (sourcePanel.Controls.Count > 1)
				{
					sourcePanel.LineThickness = 1;
				}
				else
				{
					sourcePanel.LineThickness = 0;
				}
				if (!HasSources())
				{
					if (SourceItemArea.Controls.Count > 0)
					{
						(SourceItemArea.Controls[0] as BlankSimpleMapControlItem).LineThickness = 1;
					}
				}
			}
		}

		/// <summary>
		/// Raises MappingComponentRemove and leaves the actual removal to its listeners. A
		/// cancelled confirmation only reselects this control.
		/// </summary>
		public void Remove(bool requestConfirm)
		{
			if (requestConfirm)
			{
				if (MessageBox.Show(resources.GetString("Message_RemoveLink"),
					resources.GetString("Message_RemoveLink_Title"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1) == DialogResult.OK)
				{
					if (this.MappingComponentRemove != null)
					{
						this.MappingComponentRemove(this, EventArgs.Empty);
					}
				}
				else
				{
					this.Select();
				}
			}
			else
			{
				if (MappingComponentRemove != null)
				{
					this.MappingComponentRemove(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Moves selection to the next higher child index; at the last child nothing happens.
		/// </summary>
		public void SelectNextSource(SimpleMapControlItem item)
		{
			int index = sourcePanel.Controls.GetChildIndex(item);
			if (index < sourcePanel.Controls.Count - 1)
			{
				index++;
				sourcePanel.Controls[index].Select();
			}
		}

		/// <summary>
		/// Needs exactly one child that is a non-constant source; the placeholder never counts as
		/// one.
		/// </summary>
		public bool CanBeCorrelated()
		{
			return this.GetFirstSourceProperty(false) != null && this.sourcePanel.Controls.Count == 1;
		}
		#endregion

        #region transformation types 

		/// <summary>
		/// Opens the expression editor, prefilled when an expression exists, and saves its result
		/// only on OK. Warnings apply when leaving Default or CustomCode. Leaving Correlation asks
		/// for confirmation only with warnings; without warnings it switches to Expression and
		/// drops the correlation directly.
		/// </summary>
		public void UseFunctoid(bool enableWarnings)
		{
            if (enableWarnings)
            {
                if (CurrentTransformationType == SimpleMapControlTransformationType.DefaultTransformation && MessageBox.Show(resources.GetString("Message_BeforeFunctoidAdd"),
                    resources.GetString("Message_BeforeFunctoidAdd_Title"),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
                {
                    return;
                }

                if (CurrentTransformationType == SimpleMapControlTransformationType.CustomCode
                    && MessageBox.Show(resources.GetString("Message_BeforeFunctoidReplaceCustomCode"),
                    resources.GetString("Message_BeforeFunctoidReplaceCustomCode_Title"),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return;
                }
            }

            if (TransformationType == LANSANIA.Transformation.Data.TransformationType.Correlation)
            {
                if (!enableWarnings || MessageBox.Show(resources.GetString("Message_BeforeFunctoidReplaceCorrelation"),
                    resources.GetString("Message_BeforeFunctoidReplaceCorrelation_Title"),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    TransformationType = LANSANIA.Transformation.Data.TransformationType.Expression;
                    context.CorrelationState.RemoveCorrelation(ComponentId);
                }
                else
                {
                    return;
                }

            }

            ExpressionEditorForm form;
            if (this.context.ExpressionState.HasExpression(ComponentId))
            {
                form = new ExpressionEditorForm(this, context, TargetItem.Property, GetSourceItems(), context.ExpressionState.GetExpression(ComponentId).ExpressionParameterInfo);
            }
            else
            {
                form = new ExpressionEditorForm(this, context, TargetItem.Property, GetSourceItems());
            }
            DialogResult dialogResult = form.ShowDialog();

            if (dialogResult != DialogResult.OK)
            {
                return;
            }
            this.SaveExpression(form.ExpressionParameterInfo);
        }

		/// <summary>
		/// Registers a user-written expression: IsDefaultExpression false, so later source changes
		/// don't regenerate it. It sets the type to Expression, which raises ComponentChanged, and
		/// removes any code block.
		/// </summary>
		public void SaveExpression(ExpressionParameterInfo expressionParameterInfo)
		{
			ExpressionInfo expressionInfo = new ExpressionInfo();
			expressionInfo.ExpressionType = ExpressionType.Csharp;
			expressionInfo.IsDefaultExpression = false;
			expressionInfo.ExpressionParameterInfo = expressionParameterInfo;
			context.ExpressionState.RegisterExpression(this.ComponentId, expressionInfo);
			TransformationType = LANSANIA.Transformation.Data.TransformationType.Expression;
			context.CodeBlockState.RemoveCodeBlock(ComponentId);
		}

		/// <summary>
		/// Opens the correlation form for the target and one source. An OK with no selection clears
		/// the correlation and returns to Default. An OK with a selection registers it and clears
		/// both code block and expression. The view is refreshed even after cancel.
		/// </summary>
		public void UseCorrelation(bool enableWarnings)
		{
            if (enableWarnings)
            {
                if (this.CurrentTransformationType == SimpleMapControlTransformationType.CustomCode
                    && MessageBox.Show(resources.GetString("Message_BeforeCorrelationReplaceCustomCode"),
                    resources.GetString("Message_BeforeCorrelationReplaceCustomCode_Title"),
                    MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return;
                }

                if (CurrentTransformationType == SimpleMapControlTransformationType.Functoid
                    && MessageBox.Show(resources.GetString("Message_BeforeCorrelationReplaceFunctoid"),
                    resources.GetString("Message_BeforeCorrelationReplaceFunctoid_Title"),
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    return;
                }
            }

			LANSANIA.Transformation.UI.Data.CorrelationInfo correlationInfo;

			TransformationProperty target = this.TargetItem.Property;
			TransformationProperty source;

			correlationInfo = context.CorrelationState[ComponentId];

			if (correlationInfo == null)
			{
				source = this.GetFirstSourceProperty(false);
			}
			else
			{
				// An existing correlation keeps its source: the stored path is resolved again
				// against the current items.
				source = this.GetSourceControlItem(correlationInfo.SourceProperty).Property;
			}

			CorrelationForm form = new CorrelationForm(this.context, source, target);

			if (correlationInfo != null)
			{
				form.SelectCorrelation(correlationInfo.Name, correlationInfo.Inverted);
			}

			if (form.ShowDialog() == DialogResult.OK)
			{
				if (form.SelectedCorrelation == null) // removes current correlation
				{
					context.CorrelationState.RemoveCorrelation(this.ComponentId);
					this.TransformationType = LANSANIA.Transformation.Data.TransformationType.Default;
				}
				else
				{
					// Enum.Parse converts the selection's type by name, so RelationType needs a
					// member with the same name.
					correlationInfo = new LANSANIA.Transformation.UI.Data.CorrelationInfo(form.SelectedCorrelation.Name,
						(LANSANIA.Transformation.Data.RelationType)Enum.Parse(typeof(LANSANIA.Transformation.Data.RelationType), form.SelectedCorrelation.Type.ToString()),
						form.SelectedCorrelation.Application, form.SelectedCorrelation.Entity, source.Path, target.Path, this.ComponentId, form.SelectedCorrelation.Inverted);
					context.CorrelationState.RegisterCorrelation(this.ComponentId, correlationInfo);
					this.TransformationType = LANSANIA.Transformation.Data.TransformationType.Correlation;
					context.CodeBlockState.RemoveCodeBlock(ComponentId);
					context.ExpressionState.RemoveExpression(ComponentId);
				}
			}
			form.Dispose();

			UpdateControlItems();
			Select();
			context.ForwardDiagram.RequestUpdate(this);
		}

		/// <summary>
		/// Warns only when leaving Default, then opens the code editor. Afterwards a Correlation
		/// mapping that now has a code block, or an Expression mapping that still has an
		/// expression, is moved to Default after confirmation, or at once without warnings, and its
		/// other entry is dropped.
		/// </summary>
		public void UseCustomCode(bool enableWarnings)
		{
			// allow to enable warnings
			if (enableWarnings && CurrentTransformationType == SimpleMapControlTransformationType.DefaultTransformation
				&& MessageBox.Show(resources.GetString("Message_BeforeCustomCodeAdd"),
				resources.GetString("Message_BeforeCustomCodeAdd_Title"),
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Asterisk,
				MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
			{
				return;
			}

			try
			{
				LANSANIA.Transformation.UI.CodeEditor.CodeEditor.OpenCodeEditor(ComponentId, context, this.TargetItem.Caption);
			}
			catch (Exception e)
			{
				// Rethrows as a plain Exception whose message is the original's full text, stack
				// trace included.
				throw new Exception(e.ToString());
			}

			if (TransformationType == LANSANIA.Transformation.Data.TransformationType.Correlation && HasCodeBlock)
			{
				if (!enableWarnings
					||
					MessageBox.Show(resources.GetString("Message_AfterCustomCodeReplaceCorrelation"),
					resources.GetString("Message_AfterCustomCodeReplaceCorrelation_Title"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.OK)
				{
					TransformationType = LANSANIA.Transformation.Data.TransformationType.Default;
					context.CorrelationState.RemoveCorrelation(ComponentId);
				}
			}

			if (TransformationType == LANSANIA.Transformation.Data.TransformationType.Expression && HasExpression)
			{
				if (!enableWarnings
					||
					MessageBox.Show(resources.GetString("Message_AfterCustomCodeReplaceFunctoid"),
					resources.GetString("Message_AfterCustomCodeReplaceFunctoid_Title"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.OK)
				{
					TransformationType = LANSANIA.Transformation.Data.TransformationType.Default;
					context.ExpressionState.RemoveExpression(ComponentId);
				}
			}

			UpdateControlItems();
			Select(); // activates source control
			context.ForwardDiagram.RequestUpdate(this);
		}

		/// <summary>
		/// Asks once per current kind when warnings are on, then clears all three context entries
		/// for this id. CheckTransformationTypeValidity calls it with warnings off.
		/// </summary>
		public void UseDefaultTransformation(bool enableWarnings)
		{
			// allow to enable warnings
			if (enableWarnings)
			{
				if (TransformationType == LANSANIA.Transformation.Data.TransformationType.Default && HasCodeBlock
					&& MessageBox.Show(resources.GetString("Message_BeforeDefaultReplaceCustomCode"),
					resources.GetString("Message_BeforeDefaultReplaceCustomCode_Title"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					return;
				}
				if (this.TransformationType == LANSANIA.Transformation.Data.TransformationType.Correlation
					&& MessageBox.Show(resources.GetString("Message_BeforeDefaultReplaceCorrelation"),
					resources.GetString("Message_BeforeDefaultReplaceCorrelation_Title"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					return;
				}
				if (this.TransformationType == LANSANIA.Transformation.Data.TransformationType.Expression
					&& MessageBox.Show(resources.GetString("Message_BeforeDefaultReplaceFunctoid"),
					resources.GetString("Message_BeforeDefaultReplaceFunctoid_Title"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					return;
				}
			}

			TransformationType = LANSANIA.Transformation.Data.TransformationType.Default;
			context.CodeBlockState.RemoveCodeBlock(this.ComponentId);
			context.CorrelationState.RemoveCorrelation(this.ComponentId);
			context.ExpressionState.RemoveExpression(this.ComponentId);

			// update window
			UpdateControlItems();
			Select();
			context.ForwardDiagram.RequestUpdate(this);
		}


		#endregion

		#region event handlers

		/// <summary>
		/// Keeps the highlight only if the diagram still has this control selected.
		/// </summary>
		private void OnTargetItemLostFocus(object sender, EventArgs e)
		{
			Highlight(context.ForwardDiagram.SelectedComponent == this);
		}

		private void OnTargetItemGotFocus(object sender, EventArgs e)
		{
			Highlight(true);
		}

		private void OnSimpleMapControlClick(object sender, EventArgs e)
		{
			Select();
		}

		private void OnSimpleMapControlMouseUp(object sender, MouseEventArgs e)
		{
			this.Select();

			if (e.Button == MouseButtons.Right)
			{
				// The menu opens at the mouse position, relative to the control that received the
				// event.
				popupMenu1.Show((Control)sender, new Point(e.X, e.Y));
			}

		}

		/// <summary>
		/// Moves the dragged item to the target's child index, and the others shift. For example,
		/// [A, B, C] with C moved to index 0 becomes [C, A, B]. A generated default expression is
		/// then rebuilt like in OnSourcePropertyCountChanged, but no Default-to-Expression switch
		/// happens here.
		/// </summary>
		private void OnControlItemReorder(object sender, LANSANIA.Transformation.UI.Controls.SimpleMapControlItem.SimpleMapControlItemEventArgs e)
		{
			SimpleMapControlItem sourceItem = e.SourceItem;
			SimpleMapControlItem targetItem = e.TargetItem; // item to be replaced

			int sourceIndex = sourcePanel.Controls.IndexOf(sourceItem);
			int targetIndex = sourcePanel.Controls.IndexOf(targetItem);

			sourcePanel.Controls.SetChildIndex(sourceItem, targetIndex);

			// update state of sources of parent node
			UpdateControlItems();

            if ((this.CurrentTransformationType == SimpleMapControlTransformationType.Functoid) && this.context.ExpressionState.HasExpression(this.ComponentId) && this.context.ExpressionState.GetExpression(this.ComponentId).IsDefaultExpression)
            {
                if (sourcePanel.Controls.Count == 1)
                {
                    transformationType = LANSANIA.Transformation.Data.TransformationType.Default;
                    context.ExpressionState.RemoveExpression(this.ComponentId);
                    UpdateControlItems();
                    return;
                }
                context.ExpressionState.RegisterExpression(this.ComponentId, GetDefaultExpression());
            }
		}

		private void OnForwardDiagramSelectedComponentChanged(object sender, EventArgs e)
		{
			Highlight(context.ForwardDiagram.SelectedComponent == this);
		}

		private void OnPopupMenuItemClicked(object sender, EventArgs e)
		{
			if (sender == biDefaultTransformation)
			{
				this.UseDefaultTransformation(true);
			}
			else if (sender == biCustomCode)
			{
				this.UseCustomCode(true);
			}
			else if (sender == biFunctoid)
			{
				this.UseFunctoid(true);
			}
			else if (sender == biCorrelation)
			{
				this.UseCorrelation(true);
			}
			else if (sender == biRemove)
			{
				this.Remove(true);
			}
		}

		/// <summary>
		/// The arrow button opens the editor for the current kind; Default and CustomCode both open
		/// the code editor.
		/// </summary>
		private void OnCustomizeButtonClicked(object sender, EventArgs e)
		{
			switch (this.CurrentTransformationType)
			{
				case SimpleMapControlTransformationType.DefaultTransformation:
				case SimpleMapControlTransformationType.CustomCode:
					this.UseCustomCode(true);
					break;
				case SimpleMapControlTransformationType.Correlation:
					this.UseCorrelation(true);
					break;
				case SimpleMapControlTransformationType.Functoid:
					this.UseFunctoid(true);
					break;

			}
		}

		/// <summary>
		/// Removal requested from an item's own UI is confirmed with the user.
		/// </summary>
		private void OnSourceItemRemove(object sender, EventArgs e)
		{
			SimpleMapControlItem item = (SimpleMapControlItem)sender;
			if (item != null)
			{
				this.RemoveSource(item, true);
			}
		}

		private void OnTargetItemRemove(object sender, EventArgs e)
		{
			this.Remove(true);
		}

		private void OnSourcePanelControlAdded(object sender, ControlEventArgs e)
		{
			UpdateHeight();
		}

		/// <summary>
		/// Ignores the placeholder's removal and removals that leave the panel empty. The height
		/// then waits for the next add, the placeholder or the first source, to recalculate it.
		/// </summary>
		private void OnSourcePanelControlRemoved(object sender, ControlEventArgs e)
		{
			// don't resize the height 
			if (!(e.Control is BlankSimpleMapControlItem) && sourcePanel.Controls.Count > 0)
			{
				UpdateHeight();
			}
		}

		/// <summary>
		/// Handles both DragEnter and DragOver for the panel and every source item. A correlated
		/// mapping that already has a field source returns without setting Effect. Fields are
		/// accepted only if ValidateForSource passes, while "Constant" and "ConstantValue" are
		/// always accepted.
		/// </summary>
		private void OnSourcePanelDragInto(object sender, DragEventArgs e)
		{
			this.environment["sourceLineThickness"] = this.GetSourcePanelLineThickness();
			if (CurrentTransformationType ==
				SimpleMapControlTransformationType.Correlation
				&& this.GetFirstSourceProperty(false) != null)
			{
				return;
			}

			if (e.Data.GetDataPresent("SourceField"))
			{
				TransformationProperty dragged = (TransformationProperty)e.Data.GetData("SourceField");
				if (this.ValidateForSource(dragged))
				{
					e.Effect = e.AllowedEffect;
					Highlight(true);
					return;
				}
			}

			if (e.Data.GetDataPresent("Constant"))
			{
				e.Effect = e.AllowedEffect;
				Highlight(true);
				return;
			}

			if (e.Data.GetDataPresent("ConstantValue"))
			{
				e.Effect = e.AllowedEffect;
				Highlight(true);
				return;
			}
		}

		/// <summary>
		/// Each data format is checked separately. A field goes through the validated AddSource and
		/// then both follow-ups. Constants skip OnSourcePropertyCountChanged, so adding a constant
		/// never switches the transformation kind. The highlight finally returns to the selection
		/// state.
		/// </summary>
		private void OnSourcePanelDragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("SourceField"))
			{
				this.Invalidate();
				TransformationProperty prop = (TransformationProperty)e.Data.GetData("SourceField");
				AddSource(prop);

				OnSourceOfCodeblockChanged();
                this.OnSourcePropertyCountChanged();
			}
			if (e.Data.GetDataPresent("Constant"))
			{
				AddConstant((AisValueType)e.Data.GetData("Constant"));

				OnSourceOfCodeblockChanged();
			}
			if (e.Data.GetDataPresent("ConstantValue"))
			{
				AddConstantValue(e.Data.GetData("ConstantValue"));

				OnSourceOfCodeblockChanged();
			}

			Highlight(context.ForwardDiagram.SelectedComponent == this);
		}

		private void OnSourcePanelDragLeave(object sender, EventArgs e)
		{
			Highlight(context.ForwardDiagram.SelectedComponent == this);
		}

		/// <summary>
		/// Same acceptance rules as the panel, without the correlation check; the placeholder only
		/// shows when there are no sources.
		/// </summary>
		private void OnBlankItemDragInto(object sender, DragEventArgs e)
		{
			BlankSimpleMapControlItem item = (BlankSimpleMapControlItem)sender;
			if (e.Data.GetDataPresent("SourceField"))
			{
				TransformationProperty dragged = (TransformationProperty)e.Data.GetData("SourceField");
				if (this.ValidateForSource(dragged))
				{
					e.Effect = e.AllowedEffect;
					this.Highlight(true);
					return;
				}
			}

			if (e.Data.GetDataPresent("Constant"))
			{
				e.Effect = e.AllowedEffect;
				Highlight(true);
				return;
			}

			if (e.Data.GetDataPresent("ConstantValue"))
			{
				e.Effect = e.AllowedEffect;
				Highlight(true);
				return;
			}
		}

		private void OnBlankItemDragLeave(object sender, EventArgs e)
		{
			Highlight(context.ForwardDiagram.SelectedComponent == this);
		}

		/// <summary>
		/// Handles the first drop onto an empty mapping. Unlike a panel drop, it neither offers the
		/// code editor nor re-evaluates the transformation type.
		/// </summary>
		private void OnBlankItemDragDrop(object sender, DragEventArgs e)
		{
			BlankSimpleMapControlItem item = (BlankSimpleMapControlItem)sender;

			if (e.Data.GetDataPresent("SourceField"))
			{
				// restore thickness of blank item of source container
				if (environment["blankItemThickness"] != null)
				{
					item.LineThickness = (int)environment["blankItemThickness"];
				}

				TransformationProperty dragged = (TransformationProperty)e.Data.GetData("SourceField");

				this.AddSource(dragged);
			}

			if (e.Data.GetDataPresent("Constant"))
			{
				AddConstant((AisValueType)e.Data.GetData("Constant"));
			}

			if (e.Data.GetDataPresent("ConstantValue"))
			{
				AddConstantValue(e.Data.GetData("ConstantValue"));
			}

			Highlight(context.ForwardDiagram.SelectedComponent == this);
		}

		#endregion

		#region focus

		/// <summary>
		/// Control.Select() routes here as well. It focuses the target, highlights, and makes this
		/// control the diagram's selected component, which raises the diagram's selection change;
		/// base.Select is not called.
		/// </summary>
		protected override void Select(bool directed, bool forward)
		{
			if (this.TargetItem != null)
			{
				this.TargetItem.Select();
			}
			this.Highlight(true);
			context.ForwardDiagram.SelectedComponent = this;
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			// Invalidates children too, so the whole mapping repaints at its new position.
			this.Invalidate(true);
		}
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
		}

		#endregion
	}
}
