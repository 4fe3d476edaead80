/*
 * Shows one collection mapping in the diagram: a source collection property (dropped on the left
 * title label) paired with a target collection property, plus the child mapping components for
 * target fields dropped on the drop area. Children sit as Top-docked controls in
 * childDiagramPanel, and that Controls collection is the only list that searching, sorting,
 * clearing and removal read. The control is both a container and a component, so it can be nested;
 * height changes pass upward through MappingSite. Removal goes through the MappingComponentRemove
 * event, which the parent container handles by calling RemoveComponent. Highlighting follows
 * context.ForwardDiagram.SelectedComponent, and children are re-sorted after each add, each
 * removal and each change of sort settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.CodeEditor;
using LANSANIA.Transformation.UI.Controls.Supporting.Diagram;
using LANSANIA.Transformation.UI.Data;
using LANSANIA.Transformation.UI.Helper;
using LANSANIA.Transformation.UI.Helper.Comparer;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace LANSANIA.Transformation.UI.Controls {
	/// <summary>
	/// The Collection Control component implements a source collection 
	/// that can contain target simple types, arrays and/or Controls.
	/// </summary>
	internal class CollectionControl : System.Windows.Forms.UserControl, IMappingContainer, IMappingComponent {
		/// <summary>
		/// Rounded dashed frame around the body; Highlight switches its border between thickness 1
		/// and 2.
		/// </summary>
		private LANSANIA.Transformation.UI.Controls.Supporting.Diagram.CurvedPanel panel2;
		private Label label1;
		/// <summary>
		/// Holds the child mapping components; its Controls collection is the single store behind
		/// MappingComponents, FindComponent, Sort and ClearComponents.
		/// </summary>
		private Panel childDiagramPanel;
		/// <summary>
		/// Set on every DragEnter of either drop target and read on DragLeave/DragDrop, so a colour
		/// is restored only when an accepted drag actually changed it.
		/// </summary>
		private bool dragAllowed = false;
		/// <summary>
		/// label1's fore colour saved at an accepted DragEnter and put back on leave or drop.
		/// </summary>
		private Color oldAreaColor;
		private Panel topLabel;
		private StraightLine higherLine;
		private Panel dropAreaPanel;
		private StraightLine lowerLine;
		private Panel filterPanel;
		/// <summary>
		/// Container this control is nested in; null when it has no parent container, which stops
		/// UpdateHeight from propagating further.
		/// </summary>
		private IMappingContainer mappingSite = null;

		public event EventHandler MappingComponentChanged;
		/// <summary>
		/// Raised with this control as sender and arguments carrying the added child and this
		/// container.
		/// </summary>
		public event MappingComponentEventHandler MappingComponentAdded;
		public event MappingComponentEventHandler MappingComponentRemoved;


		/// <summary>
		/// Receives keyboard focus when the control is selected, so its KeyUp (Delete) and
		/// LostFocus events drive removal and unhighlighting.
		/// </summary>
		private LANSANIA.Transformation.UI.Controls.Diagram.DummyControl dummyControl;
		private TransformationProperty sourceCollection;

		private TransformationProperty targetCollection;
		/// <summary>
		/// Identity string, a new GUID in "D" format per instance; ContainerId and ComponentId both
		/// read and write it.
		/// </summary>
		private string id;
        private System.Windows.Forms.LinkLabel customizeLabel;
		private Label targetCollectionNameLabel;
		private Label sourceCollectionNameLabel;
		private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager popupMenusManager1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popupMenu1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem removeSourceCollectionItem;
		private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem removeItem;
	    private System.ComponentModel.IContainer components;
		/// <summary>
		/// Guards Highlight against rebuilding fonts twice, and tells the source-label drag
		/// handlers that the bold font belongs to highlighting and must stay.
		/// </summary>
		private bool isHighlighted = false;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ImageList imageList1;
    private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem biCustomizeMatchCondition;
    private LANSANIA.Transformation.UI.Data.DesignerControlContext context;
    /// <summary>
    /// One-shot 20 ms timer; timer_Tick stops it after the first tick.
    /// </summary>
    private Timer timer;
		/// <summary>
		/// Supplies menu texts, message box texts, the drop prompt and tooltip, and the menu image
		/// stream for this control.
		/// </summary>
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CollectionControl));

		/// <summary>
		/// context must be non-null: it is dereferenced here for the forward diagram and the
		/// sort-settings subscription.
		/// </summary>
		public CollectionControl(LANSANIA.Transformation.UI.Data.DesignerControlContext context) {
            this.context = context;

            SetStyle(ControlStyles.Selectable, true);
			InitializeComponent();

			// Subscribed after InitializeComponent because dummyControl is created there.
			dummyControl.LostFocus += new EventHandler(dummyControl_LostFocus);

			id = Guid.NewGuid().ToString("D");

			timer = new Timer();
			timer.Tick += new EventHandler(timer_Tick);
			timer.Interval = 20;
			timer.Stop();

            // Each selection change in the forward diagram re-evaluates the highlight, and each
            // change of sort settings re-sorts the children.
            context.ForwardDiagram.SelectedComponentChanged += new EventHandler(ForwardDiagram_SelectedComponentChanged);
            context.SortSettingsChanged += new EventHandler(DesignerContext_SortSettingsChanged);
		}

		/// <summary>
		/// On a real change the setter refreshes the labels and asks the left tree to update the
		/// state of both the old and the new property. For example, switching from A to B updates A
		/// and then B, while assigning the current value updates neither.
		/// </summary>
		public TransformationProperty SourceCollection {
			get {
				return sourceCollection;
			}
			set {
				// Captured before assignment so the previous property can still be refreshed
				// afterwards.
				TransformationProperty oldValue = sourceCollection;
				if (value != sourceCollection) {    
					sourceCollection = value;
					UpdateCollectionLabel();
				}
				if (oldValue != sourceCollection) {
					if (oldValue != null) {						
						this.context.LeftTree.UpdatePropertyState(oldValue);
					}
					if (sourceCollection != null) {
						this.context.LeftTree.UpdatePropertyState(sourceCollection);
					}
				}

				// Runs even when the value is unchanged, so the menu item's enabled state always
				// matches whether a source is set.
				this.removeSourceCollectionItem.Enabled = value != null;

			}
		}

		/// <summary>
		/// Unlike SourceCollection, a change here only refreshes the labels; the left tree is not
		/// notified.
		/// </summary>
		public TransformationProperty TargetCollection {
			get {
				return targetCollection;
			}
			set {
				if (value != targetCollection) {					
					targetCollection = value;
					UpdateCollectionLabel();

				}
			}
		}

		public string ContainerId {
			get {
				return id;
			}
			set {
				id = value;
			}
		}

		/// <summary>
		/// Alias of ContainerId, so the control has one identity whether it is seen as a container
		/// or as a component.
		/// </summary>
		public string ComponentId {
			get {
				return ContainerId;
			}
			set {
				ContainerId = value;
			}
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
		private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.topLabel = new System.Windows.Forms.Panel();
      this.sourceCollectionNameLabel = new System.Windows.Forms.Label();
      this.dummyControl = new LANSANIA.Transformation.UI.Controls.Diagram.DummyControl();
      this.targetCollectionNameLabel = new System.Windows.Forms.Label();
      this.panel2 = new LANSANIA.Transformation.UI.Controls.Supporting.Diagram.CurvedPanel();
      this.childDiagramPanel = new System.Windows.Forms.Panel();
      this.lowerLine = new LANSANIA.Transformation.UI.Controls.Supporting.Diagram.StraightLine();
      this.filterPanel = new System.Windows.Forms.Panel();
      this.customizeLabel = new System.Windows.Forms.LinkLabel();
      this.higherLine = new LANSANIA.Transformation.UI.Controls.Supporting.Diagram.StraightLine();
      this.dropAreaPanel = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.popupMenusManager1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager(this.components);
      this.popupMenu1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
      this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
      this.removeItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.biCustomizeMatchCondition = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
      this.removeSourceCollectionItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.topLabel.SuspendLayout();
      this.panel2.SuspendLayout();
      this.filterPanel.SuspendLayout();
      this.dropAreaPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // topLabel
      // 
      this.topLabel.Controls.Add(this.sourceCollectionNameLabel);
      this.topLabel.Controls.Add(this.dummyControl);
      this.topLabel.Controls.Add(this.targetCollectionNameLabel);
      this.topLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.topLabel.DockPadding.Left = 20;
      this.topLabel.DockPadding.Right = 20;
      this.topLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.topLabel.Location = new System.Drawing.Point(0, 0);
      this.topLabel.Name = "topLabel";
      this.topLabel.Size = new System.Drawing.Size(544, 24);
      this.topLabel.TabIndex = 0;
      this.topLabel.Click += new System.EventHandler(this.label2_Click);
      this.topLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // sourceCollectionNameLabel
      // 
      this.sourceCollectionNameLabel.AllowDrop = true;
      this.sourceCollectionNameLabel.Dock = System.Windows.Forms.DockStyle.Left;
      this.sourceCollectionNameLabel.ForeColor = System.Drawing.Color.Gray;
      this.sourceCollectionNameLabel.Location = new System.Drawing.Point(20, 0);
      this.sourceCollectionNameLabel.Name = "sourceCollectionNameLabel";
      this.sourceCollectionNameLabel.Size = new System.Drawing.Size(176, 24);
      this.sourceCollectionNameLabel.TabIndex = 1;
      this.sourceCollectionNameLabel.Text = "Collection X";
      this.sourceCollectionNameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.toolTip1.SetToolTip(this.sourceCollectionNameLabel, "Drag and Drop a Source Collection Field here.");
      this.sourceCollectionNameLabel.Click += new System.EventHandler(this.label2_Click);
      this.sourceCollectionNameLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.sourceCollectionNameLabel_DragEnter);
      this.sourceCollectionNameLabel.DragLeave += new System.EventHandler(this.sourceCollectionNameLabel_DragLeave);
      this.sourceCollectionNameLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.sourceCollectionNameLabel_DragDrop);
      this.sourceCollectionNameLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // dummyControl
      // 
      this.dummyControl.Dock = System.Windows.Forms.DockStyle.Right;
      this.dummyControl.Location = new System.Drawing.Point(340, 0);
      this.dummyControl.Name = "dummyControl";
      this.dummyControl.Size = new System.Drawing.Size(8, 24);
      this.dummyControl.TabIndex = 0;
      this.dummyControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      this.dummyControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dummyControl_KeyUp);
      // 
      // targetCollectionNameLabel
      // 
      this.targetCollectionNameLabel.Dock = System.Windows.Forms.DockStyle.Right;
      this.targetCollectionNameLabel.ForeColor = System.Drawing.Color.Gray;
      this.targetCollectionNameLabel.Location = new System.Drawing.Point(348, 0);
      this.targetCollectionNameLabel.Name = "targetCollectionNameLabel";
      this.targetCollectionNameLabel.Size = new System.Drawing.Size(176, 24);
      this.targetCollectionNameLabel.TabIndex = 0;
      this.targetCollectionNameLabel.Text = "Collection Y";
      this.targetCollectionNameLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
      this.targetCollectionNameLabel.Click += new System.EventHandler(this.label2_Click);
      this.targetCollectionNameLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // panel2
      // 
      this.panel2.BorderStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      this.panel2.Controls.Add(this.childDiagramPanel);
      this.panel2.Controls.Add(this.lowerLine);
      this.panel2.Controls.Add(this.filterPanel);
      this.panel2.Controls.Add(this.higherLine);
      this.panel2.Controls.Add(this.dropAreaPanel);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.DockPadding.Left = 5;
      this.panel2.DockPadding.Right = 5;
      this.panel2.FillColor = System.Drawing.SystemColors.Control;
      this.panel2.FillColor2 = System.Drawing.SystemColors.Control;
      this.panel2.FillTransparency = 0;
      this.panel2.ForeColor = System.Drawing.Color.Gray;
      this.panel2.Location = new System.Drawing.Point(0, 24);
      this.panel2.LowerLeftCornerRadius = 15;
      this.panel2.LowerRightCornerRadius = 15;
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(544, 112);
      this.panel2.TabIndex = 1;
      this.panel2.UpperLeftCornerRadius = 15;
      this.panel2.UpperRightCornerRadius = 15;
      // 
      // childDiagramPanel
      // 
      this.childDiagramPanel.BackColor = System.Drawing.Color.Transparent;
      this.childDiagramPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.childDiagramPanel.DockPadding.All = 10;
      this.childDiagramPanel.Location = new System.Drawing.Point(5, 72);
      this.childDiagramPanel.Name = "childDiagramPanel";
      this.childDiagramPanel.Size = new System.Drawing.Size(534, 40);
      this.childDiagramPanel.TabIndex = 1;
      this.childDiagramPanel.Click += new System.EventHandler(this.label2_Click);
      this.childDiagramPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // lowerLine
      // 
      this.lowerLine.BackColor = System.Drawing.Color.Transparent;
      this.lowerLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      this.lowerLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.lowerLine.LineType = LANSANIA.Transformation.UI.Controls.Supporting.Diagram.StraightLineTypes.Horizontal;
      this.lowerLine.Location = new System.Drawing.Point(5, 64);
      this.lowerLine.Name = "lowerLine";
      this.lowerLine.Size = new System.Drawing.Size(534, 8);
      this.lowerLine.TabIndex = 2;
      this.lowerLine.Click += new System.EventHandler(this.label2_Click);
      this.lowerLine.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // filterPanel
      // 
      this.filterPanel.BackColor = System.Drawing.Color.Transparent;
      this.filterPanel.Controls.Add(this.customizeLabel);
      this.filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.filterPanel.DockPadding.Left = 10;
      this.filterPanel.DockPadding.Right = 10;
      this.filterPanel.Location = new System.Drawing.Point(5, 48);
      this.filterPanel.Name = "filterPanel";
      this.filterPanel.Size = new System.Drawing.Size(534, 16);
      this.filterPanel.TabIndex = 3;
      // 
      // customizeLabel
      // 
      this.customizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.customizeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.customizeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.customizeLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
      this.customizeLabel.Location = new System.Drawing.Point(10, 0);
      this.customizeLabel.Name = "customizeLabel";
      this.customizeLabel.Size = new System.Drawing.Size(514, 16);
      this.customizeLabel.TabIndex = 0;
      this.customizeLabel.TabStop = true;
      this.customizeLabel.Text = resources.GetString("biCustomizeMatchCondition.Text");
      this.customizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.customizeLabel.Click += new System.EventHandler(this.label2_Click);
      this.customizeLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.customizeLabel_LinkClicked);
      this.customizeLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // higherLine
      // 
      this.higherLine.BackColor = System.Drawing.Color.Transparent;
      this.higherLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      this.higherLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.higherLine.LineType = LANSANIA.Transformation.UI.Controls.Supporting.Diagram.StraightLineTypes.Horizontal;
      this.higherLine.Location = new System.Drawing.Point(5, 40);
      this.higherLine.Name = "higherLine";
      this.higherLine.Size = new System.Drawing.Size(534, 8);
      this.higherLine.TabIndex = 0;
      this.higherLine.Click += new System.EventHandler(this.label2_Click);
      this.higherLine.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // dropAreaPanel
      // 
      this.dropAreaPanel.BackColor = System.Drawing.Color.Transparent;
      this.dropAreaPanel.Controls.Add(this.label1);
      this.dropAreaPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.dropAreaPanel.DockPadding.Top = 10;
      this.dropAreaPanel.Location = new System.Drawing.Point(5, 0);
      this.dropAreaPanel.Name = "dropAreaPanel";
      this.dropAreaPanel.Size = new System.Drawing.Size(534, 40);
      this.dropAreaPanel.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.AllowDrop = true;
      this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label1.ForeColor = System.Drawing.Color.DarkGray;
      this.label1.Location = new System.Drawing.Point(0, 10);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(534, 30);
      this.label1.TabIndex = 0;
      this.label1.Text = "Drag and Drop Target Collection Fields here.";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.toolTip1.SetToolTip(this.label1, "Drag and Drop Target Collection Fields here.");
      this.label1.Click += new System.EventHandler(this.label2_Click);
      this.label1.DragEnter += new System.Windows.Forms.DragEventHandler(this.label1_DragEnter);
      this.label1.DragLeave += new System.EventHandler(this.label1_DragLeave);
      this.label1.DragDrop += new System.Windows.Forms.DragEventHandler(this.label1_DragDrop);
      this.label1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseUp);
      // 
      // popupMenu1
      // 
      this.popupMenu1.ParentBarItem = this.parentBarItem1;
      this.parentBarItem1.CategoryIndex = -1;
      this.parentBarItem1.ID = "";
      this.parentBarItem1.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
																								this.removeItem,
																								this.biCustomizeMatchCondition,
																								this.removeSourceCollectionItem});
      this.parentBarItem1.SeparatorIndices.AddRange(new int[] {
																	2,
																	1});
      // 
      // removeItem
      // 
      this.removeItem.CategoryIndex = -1;
      this.removeItem.ID = "biRemove";
      this.removeItem.ImageIndex = 0;
      this.removeItem.ImageList = this.imageList1;
      this.removeItem.Shortcut = System.Windows.Forms.Shortcut.Del;
      this.removeItem.Text = resources.GetString("biRemove.Text");
      this.removeItem.Click += new System.EventHandler(this.PopupMenuItem_Clicked);
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
      this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // biCustomizeMatchCondition
      // 
      this.biCustomizeMatchCondition.CategoryIndex = -1;
      this.biCustomizeMatchCondition.ID = "Customize Match Condition";
      this.biCustomizeMatchCondition.Text = resources.GetString("biCustomizeMatchCondition.Text");
      this.biCustomizeMatchCondition.Click += new System.EventHandler(this.PopupMenuItem_Clicked);
      // 
      // removeSourceCollectionItem
      // 
      this.removeSourceCollectionItem.CategoryIndex = -1;
      this.removeSourceCollectionItem.Enabled = false;
      this.removeSourceCollectionItem.ID = "biRemoveSourceCollection";
      this.removeSourceCollectionItem.Text = resources.GetString("biRemoveSourceCollection.Text");
      this.removeSourceCollectionItem.Click += new System.EventHandler(this.PopupMenuItem_Clicked);
      // 
      // CollectionControl
      // 
      this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(250)), ((System.Byte)(235)));
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.topLabel);
      this.Name = "CollectionControl";
      this.Size = new System.Drawing.Size(544, 136);
      this.LocationChanged += new System.EventHandler(this.CollectionControl_LocationChanged);
      this.topLabel.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.filterPanel.ResumeLayout(false);
      this.dropAreaPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion		

		#region Highlighting

		/// <summary>
		/// Each call that changes the state toggles between thickness 1 and 2 on the frame and both
		/// dashed lines, and between bold and regular on both name labels. The isHighlighted guard
		/// makes a repeated call with the same value do nothing, so fonts are not recreated
		/// needlessly.
		/// </summary>
		public void Highlight(bool highlighted) {
			if ( highlighted ) {

				if ( ! this.isHighlighted ) {
					this.panel2.LineThickness = 2;
					this.sourceCollectionNameLabel.Font = new Font(this.sourceCollectionNameLabel.Font.FontFamily, this.sourceCollectionNameLabel.Font.Size, FontStyle.Bold); 
					this.targetCollectionNameLabel.Font = new Font(this.targetCollectionNameLabel.Font.FontFamily, this.targetCollectionNameLabel.Font.Size, FontStyle.Bold); 

					this.lowerLine.Thickness = 2;
					this.higherLine.Thickness = 2;

					this.isHighlighted = true;
				}
			} else {
				if ( this.isHighlighted ) {

					this.panel2.LineThickness = 1;
					this.sourceCollectionNameLabel.Font = new Font(this.sourceCollectionNameLabel.Font.FontFamily, this.sourceCollectionNameLabel.Font.Size, FontStyle.Regular); 
					this.targetCollectionNameLabel.Font = new Font(this.targetCollectionNameLabel.Font.FontFamily, this.targetCollectionNameLabel.Font.Size, FontStyle.Regular); 

					this.lowerLine.Thickness = 1;
					this.higherLine.Thickness = 1;

					this.isHighlighted = false;
				}
			}
		}

		#endregion

		#region Find, Search Components

		/// <summary>
		/// Looks only at direct children, not into nested containers, and returns the first one
		/// whose ComponentId matches, or null if none does.
		/// </summary>
		public IMappingComponent FindComponent(string componentId) {
			foreach(Control control in childDiagramPanel.Controls) {
				IMappingComponent component = control as IMappingComponent;
				if ( component != null ) {
					if ( component.ComponentId == componentId ) {
						return component;
					}
				}
			}
			return null;
		}

		#endregion

		#region Flush Select

		/// <summary>
		/// Turns off the selected display of each child's target item.
		/// </summary>
		public void FlushSelect() {
			foreach(Control control in childDiagramPanel.Controls) {
				((SimpleMapControl) control).TargetItem.ShowSelected( false );
			}
		}
        #endregion

        #region Menu actions

        /// <summary>
        /// Opens the code editor keyed by this control's ComponentId; TargetCollection must be set,
        /// since its Caption is read.
        /// </summary>
        public void CustomizeMatchCondition() {
            LANSANIA.Transformation.UI.CodeEditor.CodeEditor.OpenCodeEditor(ComponentId, context, TargetCollection.Caption);
        }

        /// <summary>
        /// With requestConfirm true, the confirmation dialog path is used. With false, every child
        /// is removed silently and MappingComponentRemove is raised so the parent container drops
        /// this control.
        /// </summary>
        public void Remove(bool requestConfirm) { 
			if ( requestConfirm ) {
				// remove link with confirmation
				RemoveCollectionControl();
			} else {
				// remove link without confirmation, but with removal of mappings from the backing store
				ClearComponents();
				// The parent container's handler reacts to this event by calling RemoveComponent
				// for this control.
				if (this.MappingComponentRemove != null) {
					this.MappingComponentRemove(this, EventArgs.Empty);
				}
			}
			
		}

		/// <summary>
		/// After OK, each child first loses the sources whose parent is the current source
		/// collection. This must happen before SourceCollection is cleared, because afterwards that
		/// property is null. The control then selects itself and asks the forward diagram to
		/// update.
		/// </summary>
		public void RemoveSourceCollection() {
			if (MessageBox.Show(this.resources.GetString("Message_RemoveSourceCollection"), this.resources.GetString("Message_RemoveSourceCollection_Title"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK) {
				// clear child slave relations with (sources referring to parent)
				foreach(SimpleMapControl control in childDiagramPanel.Controls) {
					control.RemoveSourcesWithParentProperty(this.SourceCollection);
				}
				
				// clear source collection
				this.SourceCollection = null;

				// raise events, synchronize with backing store
				this.Select();
				this.context.ForwardDiagram.RequestUpdate(this);
			}

		}

		/// <summary>
		/// Reads the current direction and sort type from the context and reorders
		/// childDiagramPanel through Sorter; a sort type not listed in the switch leaves the order
		/// unchanged.
		/// </summary>
		public void Sort() {
			bool ascending = context.SortAscending;
			ComponentSortType componentSortType = context.ComponentSortType;

			MappingComponentComparer comparer;

			switch(componentSortType) {
				case ComponentSortType.ByFirstSourceCaption :
					// With CompareSourceItems on, NameComparer orders the children by their first
					// source caption rather than their target caption.
					comparer = new NameComparer(this.childDiagramPanel);
					((NameComparer) comparer).CompareSourceItems = true;
					comparer.Ascending = ascending;
					Sorter.Sort(this.childDiagramPanel, comparer);
					break;
				case ComponentSortType.ByTargetCaption :
					comparer = new NameComparer(this.childDiagramPanel);
					comparer.Ascending = ascending;
					Sorter.Sort(this.childDiagramPanel, comparer);

					break;

				case ComponentSortType.ByTreeStructure :
					// IndexComparer is used for the tree-structure ordering.
					comparer = new IndexComparer(this.childDiagramPanel);
					comparer.Ascending = ascending;
					Sorter.Sort(this.childDiagramPanel, comparer);

					break;

			}
		}

		/// <summary>
		/// Matches targets by reference. Each matching component is added before the results found
		/// inside it, and recursion into nested containers happens only when recursive is true.
		/// </summary>
		public IMappingComponent[] SearchByTarget(TransformationProperty target, bool recursive) {
			TransformationProperty currentTarget;
			TransformationProperty[] currentSources;

			ArrayList result = new ArrayList();

			foreach(IMappingComponent component in this.MappingComponents) {
				component.ExtractProperties( out currentTarget, out currentSources);
				if ( currentTarget == target ) {
					result.Add(component);
				}
				if ( component is IMappingContainer ) {
					if ( recursive ) {
						result.AddRange(((IMappingContainer) component).SearchByTarget(target, true));
					}
				}

			}

			return (IMappingComponent[]) result.ToArray(typeof(IMappingComponent));
		}
		/// <summary>
		/// Matches when any of a component's sources is the given property, by reference. The break
		/// adds a component only once even if that source appears twice.
		/// </summary>
		public IMappingComponent[] SearchBySource(TransformationProperty source, bool recursive) {
			TransformationProperty currentTarget;
			TransformationProperty[] currentSources;

			ArrayList result = new ArrayList();

			foreach(IMappingComponent component in this.MappingComponents) {
				component.ExtractProperties( out currentTarget, out currentSources);
				foreach(TransformationProperty currentSource in currentSources) {
					if ( currentSource == source ) {
						result.Add(component);
						break;
					}
				}
				if ( component is IMappingContainer ) {
					if ( recursive ) {
						result.AddRange(((IMappingContainer) component).SearchBySource(source, true));
					}
				}
			}

			return (IMappingComponent[]) result.ToArray(typeof(IMappingComponent));
		}
		#endregion

		/// <summary>
		/// Makes this the forward diagram's selected component, highlights it, moves focus to
		/// dummyControl so Delete keys reach dummyControl_KeyUp, and records the selection in the
		/// context.
		/// </summary>
		protected override void Select(bool directed, bool forward) {
            
			this.context.ForwardDiagram.SelectedComponent = this;
			this.Highlight(true);

			this.dummyControl.Select();


			this.context.SelectedItem = this;
		}



		#region Collection helpers

		private void PerformMappingComponentChanged() {
			if (this.MappingComponentChanged != null) {
				this.MappingComponentChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// With no source set, the left label shows the drop prompt and drop tooltip from
		/// resources. With no target set, the right label is empty and keeps its previous tooltip.
		/// </summary>
		private void UpdateCollectionLabel() {
			ToolTipFiller toolTipFiller = new ToolTipFiller();
			string sourceCollectionName = resources.GetString("sourceCollectionDropText");
			string targetCollectionName = string.Empty;

			if (sourceCollection != null) {
				sourceCollectionName = sourceCollection.Name;
				toolTip1.SetToolTip(sourceCollectionNameLabel, toolTipFiller.FillToolTip(sourceCollection, string.Empty));
			} else {
				toolTip1.SetToolTip(sourceCollectionNameLabel, resources.GetString("sourceCollectionDropText_Tooltip"));
			}
			if (targetCollection != null) {
				targetCollectionName = targetCollection.Name;
				toolTip1.SetToolTip(targetCollectionNameLabel, toolTipFiller.FillToolTip(targetCollection, string.Empty));
			}

			sourceCollectionNameLabel.Text = sourceCollectionName;
			targetCollectionNameLabel.Text = targetCollectionName;
		}

		#endregion		

		#region Drag'n'Drop handling

		/// <summary>
		/// Accepts only a "TargetField" payload that is a simple type under targetCollection, has
		/// CollectionDepth 1, and is not already mapped here by path. Dropping the same field a
		/// second time is therefore refused.
		/// </summary>
		private void label1_DragEnter(object sender, DragEventArgs e) {
			this.dragAllowed = false;

			if (e.Data.GetDataPresent("TargetField")) {
				this.dragAllowed = true;
				TransformationProperty property = (TransformationProperty)e.Data.GetData("TargetField");

				// The && chain short-circuits, so the null check on targetCollection runs before
				// IsParentOf is called.
				this.dragAllowed = property.IsSimpleType && this.targetCollection != null &&
					this.targetCollection.IsParentOf(property) && property.CollectionDepth == 1;

				if (this.dragAllowed) {
					this.dragAllowed = !ContainsTargetProperty(property);
				}
			}

			if (this.dragAllowed) {
				e.Effect = e.AllowedEffect;
				// The colour is saved only on acceptance, which is why leave and drop restore it
				// only when dragAllowed is set.
				this.oldAreaColor = this.label1.ForeColor;
				this.label1.ForeColor = Color.DimGray;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void label1_DragLeave(object sender, System.EventArgs e) {
			if (this.dragAllowed) {
				this.label1.ForeColor = this.oldAreaColor;
			}
		}

		/// <summary>
		/// Relies on DragEnter having set the effect to None for refused data; the drop itself only
		/// checks that the format is present.
		/// </summary>
		private void label1_DragDrop(object sender, DragEventArgs e) {
			if (this.dragAllowed) {
				this.label1.ForeColor = this.oldAreaColor;
			}

			if (e.Data.GetDataPresent("TargetField")) {
				TransformationProperty property = (TransformationProperty)e.Data.GetData("TargetField");
				// A non-complex field becomes a SimpleMapControl whose target item is the dropped
				// property. A complex one becomes a nested CollectionControl sharing this context,
				// with no source or target assigned here.
				if (!property.IsOfType(LANSANIA.Adapter.Data.Definition.AisType.Complex)) {
					SimpleMapControl simpleMapControl = new SimpleMapControl(this.context);
					simpleMapControl.ParentCollectionControl = this;
					SimpleMapControlItem item = new SimpleMapControlItem(simpleMapControl, false);
					item.Property = property;
					simpleMapControl.TargetItem = item;

					//Add to collection/map control.
					AddComponent(simpleMapControl);

					//Set the focus to the item just added
					simpleMapControl.Focus();
				} else {
					CollectionControl collectionControl = new CollectionControl(this.context);
					//Add to collection/map control.
					AddComponent(collectionControl);

					//Set the focus to the item just added
					collectionControl.Focus();
				}
			}

		}

		#endregion

		/// <summary>
		/// Invalidates the children too, so the dashed frame and lines repaint at the new position.
		/// </summary>
		private void CollectionControl_LocationChanged(object sender, System.EventArgs e) {
			this.Invalidate(true);
		}

		/// <summary>
		/// Delete on the focused dummyControl goes through the confirmation dialog before removal.
		/// </summary>
		private void dummyControl_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Delete) {
				RemoveCollectionControl();
			}
		}

		/// <summary>
		/// Keeps the highlight only if the diagram still has this control selected, and clears the
		/// context's selected item.
		/// </summary>
		private void dummyControl_LostFocus(object sender, System.EventArgs e) {
			Highlight(IsSelectedComponent());
			context.SelectedItem = null;
		}

    /// <summary>
    /// Sorting runs whether or not anyone listens, so the new child is moved to its sorted place.
    /// </summary>
    private void PerformMappingComponentAdded(IMappingContainer container, IMappingComponent component) {
      if (MappingComponentAdded != null) {
        MappingComponentAdded(this, new MappingComponentEventArgs(component, container));
      }

      // do a sort to insert the item at the correct spot
      Sort();
    }
		
    private void PerformMappingComponentRemoved(IMappingContainer container, IMappingComponent component) {
      if (MappingComponentRemoved != null) {
        MappingComponentRemoved(this, new MappingComponentEventArgs(component, container));
      }

      Sort();
		}
    /// <summary>
    /// Compares by Path string, so two distinct property objects with the same path count as
    /// duplicates.
    /// </summary>
    private bool ContainsTargetProperty(TransformationProperty property) {
      foreach(SimpleMapControl control in this.childDiagramPanel.Controls) {
        if (control.TargetItem.Property.Path == property.Path) {
          return true;
        }
      }
      return false;
    }

		private void customizeLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
		  this.CustomizeMatchCondition();
		}

		/// <summary>
		/// Shared by the title parts and body parts: a right click selects this control, then opens
		/// the popup at the click point relative to the clicked control.
		/// </summary>
		private void TitleBar_MouseUp(object sender, MouseEventArgs e) {
			if  ( e.Button == MouseButtons.Right ) {
				this.Select();
				this.popupMenu1.Show((Control) sender, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Dispatches by sender reference; the customize item does the same as
		/// CustomizeMatchCondition.
		/// </summary>
		private void PopupMenuItem_Clicked(object sender, EventArgs e) {
			if (sender == this.removeItem) {
				RemoveCollectionControl();
			}
			if (sender == this.removeSourceCollectionItem) {
				RemoveSourceCollection();
			}
			if (sender == this.biCustomizeMatchCondition) {
				LANSANIA.Transformation.UI.CodeEditor.CodeEditor.OpenCodeEditor(ComponentId, context, TargetCollection.Caption);
			}
		}

		/// <summary>
		/// On Cancel nothing changes. On OK the children are cleared, then MappingComponentRemove
		/// is raised for this control.
		/// </summary>
		private void RemoveCollectionControl() {
			if (MessageBox.Show(this.resources.GetString("Message_RemoveCollectionLink"), this.resources.GetString("Message_RemoveCollectionLink_Title"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK) {
				ClearComponents();
				if (this.MappingComponentRemove != null) {
					this.MappingComponentRemove(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The children are copied into an array first. If a child's removal raises
		/// MappingComponentRemove, OnMappingComponentRemove takes it out of
		/// childDiagramPanel.Controls, and the copy keeps the loop unaffected by that.
		/// </summary>
		private void ClearComponents() {
			SimpleMapControl[] controls = new SimpleMapControl[childDiagramPanel.Controls.Count];
			childDiagramPanel.Controls.CopyTo(controls, 0);
			foreach(SimpleMapControl control in controls) {
				control.Remove(false); 
			}
		}

		/// <summary>
		/// Stops the timer after one check and drops the highlight unless dummyControl has focus or
		/// the diagram still selects this control.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e) {
			if (!(this.dummyControl.Focused || IsSelectedComponent())) {
				this.Highlight(false);
			}
			timer.Stop();
		}

		/// <summary>
		/// Accepts a non-null "SourceField" that is a collection with CollectionDepth 0, and shows
		/// it by bolding the label unless highlighting already made it bold.
		/// </summary>
		private void sourceCollectionNameLabel_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			
			this.dragAllowed = false;

			if (e.Data.GetDataPresent("SourceField")) {
				TransformationProperty p = (TransformationProperty) e.Data.GetData("SourceField");
				this.dragAllowed = (p != null && p.IsCollection && p.CollectionDepth == 0);
			} 
			if (this.dragAllowed) {
				e.Effect = e.AllowedEffect;
				if (! this.isHighlighted) {
					this.sourceCollectionNameLabel.Font = new Font(this.sourceCollectionNameLabel.Font.FontFamily, this.sourceCollectionNameLabel.Font.Size, FontStyle.Bold); 
				}
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// When an existing, different source is replaced, children lose the sources tied to the
		/// old one before the new one is assigned. Dropping the current source again skips that
		/// step but still selects the control and requests a diagram update.
		/// </summary>
		private void sourceCollectionNameLabel_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			if (e.Data.GetDataPresent("SourceField")) {
				TransformationProperty p = (TransformationProperty) e.Data.GetData("SourceField");
				if (p != this.SourceCollection && this.SourceCollection != null) {
					foreach(SimpleMapControl control in this.childDiagramPanel.Controls) {
						// remove only those sources, that refer to the old parent property
						control.RemoveSourcesWithParentProperty(this.SourceCollection);
					}
				}
				this.SourceCollection = p;
				if (! this.isHighlighted) {
					this.sourceCollectionNameLabel.Font = new Font(this.sourceCollectionNameLabel.Font.FontFamily, this.sourceCollectionNameLabel.Font.Size, FontStyle.Regular); 
				}
				this.Select();
				this.context.ForwardDiagram.RequestUpdate(this);
			}
		}

		/// <summary>
		/// Leaves the bold font in place while highlighted, since highlighting owns it then.
		/// </summary>
		private void sourceCollectionNameLabel_DragLeave(object sender, System.EventArgs e) {
			if (! this.isHighlighted) {
				this.sourceCollectionNameLabel.Font = new Font(this.sourceCollectionNameLabel.Font.FontFamily, this.sourceCollectionNameLabel.Font.Size, FontStyle.Regular); 
			}
		}

		
		/// <summary>
		/// Reference comparison against the forward diagram's current selection.
		/// </summary>
		private bool IsSelectedComponent() {
			return this.context.ForwardDiagram.SelectedComponent == this;
		}
		private void ForwardDiagram_SelectedComponentChanged(object sender, System.EventArgs e) {
			this.Highlight(IsSelectedComponent());
		}

		private void DesignerContext_SortSettingsChanged(object sender, System.EventArgs e) {
			Sort();
		}

		/// <summary>
		/// Shared click handler for the labels, lines and child panel: clicking any of them selects
		/// this control.
		/// </summary>
		private void label2_Click(object sender, System.EventArgs e) {
			this.Select();
		}




		#region IMappingContainer implementation
		/// <summary>
		/// Adds the same difference to this control, its child panel and every ancestor through
		/// MappingSite. For example, a child growing by 30 px raises each enclosing control by 30
		/// px; negative values shrink them.
		/// </summary>
		public void UpdateHeight(int heightDiff) {
			// update the height of this and all containing mapping components
			this.Height += heightDiff;
			this.childDiagramPanel.Height += heightDiff;

			if (this.MappingSite != null) {
				this.MappingSite.UpdateHeight(heightDiff);
			}
		}
		/// <summary>
		/// component must be a Control. It is docked Top, given this as its site, and hooked to
		/// OnMappingComponentRemove. The added event and sort run before it is selected.
		/// </summary>
		public void AddComponent(IMappingComponent component) {

			Control componentControl = component as Control;
			componentControl.Dock = DockStyle.Top;

			this.childDiagramPanel.Controls.Add(componentControl);
			component.MappingSite = this;
			component.MappingComponentRemove += new EventHandler(OnMappingComponentRemove);

			PerformMappingComponentAdded(this, component);

			componentControl.Select();
		}
		/// <summary>
		/// Selects the control just before the removed one. For example, removing index 2 selects
		/// index 1, while removing index 0 selects nothing then. Afterwards the height shrinks by
		/// the removed control's height, children are re-sorted, and if none remain this control is
		/// selected.
		/// </summary>
		public void RemoveComponent(IMappingComponent component) {
			component.MappingSite = null;

			Control componentControl = component as Control;

			int indexControlOfComponentToRemove = this.childDiagramPanel.Controls.IndexOf(componentControl);
			// select the next component above
			int selectIndex = indexControlOfComponentToRemove - 1;
			if (selectIndex >= 0 && this.childDiagramPanel.Controls.Count > selectIndex) {
				this.childDiagramPanel.Controls[selectIndex].Select();
			}

			this.childDiagramPanel.Controls.Remove(componentControl);

			UpdateHeight(-1 * componentControl.Height);

			PerformMappingComponentRemoved(this, component);
            
			if (childDiagramPanel.Controls.Count == 0) {
              this.Select();
			}
		}
		/// <summary>
		/// Checks direct children only; component must be a Control for the cast.
		/// </summary>
		public bool ContainsComponent(IMappingComponent component) {
			return this.childDiagramPanel.Controls.Contains((Control) component);
		}

		/// <summary>
		/// Wired in AddComponent, so a child raising MappingComponentRemove is taken out through
		/// RemoveComponent.
		/// </summary>
		private void OnMappingComponentRemove(object sender, EventArgs e) {
			RemoveComponent((IMappingComponent) sender);
		}

		/// <summary>
		/// Returns a fresh array of the direct children in Controls order; every child must
		/// implement IMappingComponent for the foreach cast.
		/// </summary>
		public IMappingComponent[] MappingComponents {
			get {
				ArrayList list = new ArrayList();
				foreach (IMappingComponent component in this.childDiagramPanel.Controls) {
					list.Add(component);
				}
				return (IMappingComponent[]) list.ToArray(typeof(IMappingComponent));
			}
		}

		/// <summary>
		/// Raised by Remove(false) and RemoveCollectionControl; the parent container listens for it
		/// to remove this control.
		/// </summary>
		public event EventHandler MappingComponentRemove;

		public IMappingContainer MappingSite {
			get {
				return this.mappingSite;
			}
			set {
				this.mappingSite = value;
			}
		}

		#endregion

		#region IMappingComponent implementation
		/// <summary>
		/// target may be null. sources is never null: it holds exactly the source collection, or is
		/// empty when none is set, so callers can loop over it directly.
		/// </summary>
		public void ExtractProperties(out TransformationProperty target, out TransformationProperty[] sources) {
			target = TargetCollection;
			if (this.SourceCollection != null) {
				sources = new TransformationProperty[] { SourceCollection };
			} else {
				sources = new TransformationProperty[] { };
			}
		}
		#endregion
	}
}
