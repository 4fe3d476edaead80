/*
 * Displays one TransformationProperty as a row inside a SimpleMapControl, either on the source
 * side or on the target side, and lets the user act on that property. Setting Property recomputes
 * the caption, warning, filter flags, tooltip and context-menu visibility from the parent
 * control's shared Context. Left-dragging a source row starts a drag whose data format includes
 * the parent's ComponentId, so only rows of the same parent accept it; a drop raises
 * ControlItemReorder. The context menu and the Delete key lead to removal, the filter expression
 * editor, the code editor, constant editing or removing the parent link. Selection is written into
 * the Context's SelectedItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Transformation.UI.CodeEditor;
using LANSANIA.Transformation.UI.Data;
using LANSANIA.Transformation.UI.ExpressionEditor;
using LANSANIA.Transformation.Data;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Tools;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Transformation.UI.Helper;
using LANSANIA.Transformation.UI.Controls.Diagram;

namespace LANSANIA.Transformation.UI.Controls {
	#region SimpleMapControlItem
	/// <summary>
	/// This class implements an user control for displaying a simple map
	/// </summary>
	internal class SimpleMapControlItem : SimpleMapControlItemBase {

	  /// <summary>
	  /// Delegate for the SimpleMapControlItem Class' Reorder event
	  /// </summary>
	  internal delegate void SimpleMapControlItemEventHandler(object sender, SimpleMapControlItemEventArgs e);

		/// <summary>
		/// The event that will fire whenever this control item's index has been changed.
		/// </summary>
		public event SimpleMapControlItemEventHandler ControlItemReorder;

		/// <summary>
		/// This class implements event arguments for ControlItem Reordering
		/// </summary>
		internal class SimpleMapControlItemEventArgs : EventArgs{
			/// <summary>
			/// SourceItem is the row being dragged; TargetItem is the row it was dropped on, which
			/// also raises the event.
			/// </summary>
			public SimpleMapControlItem SourceItem;
			public SimpleMapControlItem TargetItem;

			public SimpleMapControlItemEventArgs(SimpleMapControlItem sourceItem, SimpleMapControlItem targetItem){
				SourceItem = sourceItem;
				TargetItem = targetItem;
			}
		}


		/// <summary>
		/// Delegate for SimpleMapControlItem Class' Remove event
		/// </summary>
		public event System.EventHandler ControlItemRemove;

		/// <summary>
		/// Read by Highlight so that a selected row stays highlighted; the setter does not repaint.
		/// </summary>
		private bool selected;

		private string name;
		private TransformationProperty property;
		private bool selectOnClick = true;
		/// <summary>
		/// Inverse backing field of ContextMenuDisabled, which OnMouseUp checks before showing the
		/// menu.
		/// </summary>
		private bool popupMenuEnabled = true;
		private bool allowReorder = true;
		/// <summary>
		/// Decides whether the row can start drags, shows warnings, offers the filter items, and
		/// what is stored as the Context's SelectedItem.
		/// </summary>
		private bool isSource = true;
		//drawing attributes
		private Font textFont;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer repainterTimer;
		/// <summary>
		/// Must be both a SimpleMapControl (cast by ParentControl) and a Control (cast in Select).
		/// </summary>
		private	IMappingComponent parentComponent = null;

		/// <summary>
		/// Set by UpdateWarning; drawn as an icon in OnCustomPaint and appended to the tooltip.
		/// </summary>
		private bool hasWarning = false;
		private string warningText = string.Empty;
		/// <summary>
		/// True when the Context has a code block for the parent collection's path;
		/// filteredWithExpression is true when a filter expression is registered for the parent
		/// component. Each one draws a cross icon.
		/// </summary>
		private bool filtered = false;
		private bool filteredWithExpression = false;
		private PopupMenu popupMenu;
		private ParentBarItem parentBarItem;
		private BarItem removePopUpBarItem;
		private BarItem filterPopupBarItem;
		private System.Windows.Forms.ImageList imageList;
		private BarItem functoidPopupBarItem;
		private BarItem changeConstantsValueItem;
		private System.Windows.Forms.ImageList imageList1;
		private BarItem biRemoveLink;
		/// <summary>
		/// A drag-size rectangle centred on the last mouse-down point; Rectangle.Empty after a
		/// mouse-up.
		/// </summary>
		private Rectangle dragBoxFromMouseDown;
		private System.Resources.ResourceManager resources;

		/// <summary>
		/// Constructor
		/// </summary>
		public SimpleMapControlItem(IMappingComponent parentComponent, bool isSource) {
			// Selectable lets the row take focus, so KeyUp can handle Delete.
			this.SetStyle(ControlStyles.Selectable, true);
			this.parentComponent = parentComponent;
			this.isSource = isSource;
			
			InitializeComponent();
			// Gives the row its default 256x40 size and enables it as a drop target.
			Initialize();

			this.ForeColor = Color.Black;
			// On focus loss the handler clears the Context's SelectedItem, and the OnLostFocus
			// override clears the selected look.
			this.LostFocus += new EventHandler(SimpleMapControlItem_LostFocus);
		}

		private void Initialize() {

			// set the location and size
			this.Location = new Point(0,0);
			this.Size = new Size(256, 40);

			//initialize page properties
			this.TabIndex = 0;

			this.AllowDrop = true;
		}

		private void InitializeContextMenu() {
			// initialize menu items and event handlers
			this.parentBarItem.Click += new EventHandler(ContextMenuItem_Selected);
		}

		#region windows designer code
		/// <summary>
		/// Menu order is Remove, Remove Link, Edit Value, Define Functoid, Filter; Edit Value and
		/// Filter start hidden and are switched by UpdatePropertyState. imageList1 holds the menu
		/// icons, while imageList holds the 13x13 paint icons (index 0 cross, index 1 warning).
		/// </summary>
		private void InitializeComponent()
      {
        this.resources = new System.Resources.ResourceManager(typeof(SimpleMapControlItem));
        this.components = new System.ComponentModel.Container();
        this.parentBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
        this.removePopUpBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.biRemoveLink = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
        this.changeConstantsValueItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
        this.functoidPopupBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
        this.filterPopupBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
        this.imageList= new System.Windows.Forms.ImageList(this.components);
        this.popupMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
        this.repainterTimer= new System.Windows.Forms.Timer(this.components);
        ((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)(this.parentBarItem)).CategoryIndex = -1;
        ((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)(this.parentBarItem)).Customizable = false;
        ((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)(this.parentBarItem)).ID = "";
        this.parentBarItem.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.removePopUpBarItem,
            this.biRemoveLink,
            this.changeConstantsValueItem,
            this.functoidPopupBarItem,
            this.filterPopupBarItem});
        this.parentBarItem.SeparatorIndices.AddRange(new int[] {
            3,
            2});
        this.parentBarItem.Style = Syncfusion.Windows.Forms.VisualStyle.OfficeXP;
        ((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)(this.parentBarItem)).UpdateUIOnAppIdle = true;
        // 
        // removePopUpBarItem
        // 
        this.removePopUpBarItem.CategoryIndex = -1;
        this.removePopUpBarItem.ID = "Remove";
        this.removePopUpBarItem.ImageIndex = 0;
        this.removePopUpBarItem.ImageList = this.imageList1;
        this.removePopUpBarItem.Shortcut = System.Windows.Forms.Shortcut.Del;
        this.removePopUpBarItem.Text = resources.GetString("biRemove.Text");
        this.removePopUpBarItem.Click += new System.EventHandler(this.ContextMenuItem_Selected);
        // 
        // imageList1
        // 
        this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
        this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // biRemoveLink
        // 
        this.biRemoveLink.CategoryIndex = -1;
        this.biRemoveLink.ID = "Remove Link";
        this.biRemoveLink.Text = resources.GetString("biRemoveLink.Text");
        this.biRemoveLink.Click += new System.EventHandler(this.ContextMenuItem_Selected);
        // 
        // changeConstantsValueItem
        // 
        this.changeConstantsValueItem.CategoryIndex = -1;
        this.changeConstantsValueItem.ID = "Edit Value";
        this.changeConstantsValueItem.ImageIndex = 2;
        this.changeConstantsValueItem.ImageList = this.imageList1;
        this.changeConstantsValueItem.Text = resources.GetString("biEditConstant.Text");
        this.changeConstantsValueItem.Visible = false;
        this.changeConstantsValueItem.Click += new System.EventHandler(this.ContextMenuItem_Selected);
        // 
        // functoidPopupBarItem
        // 
        this.functoidPopupBarItem.CategoryIndex = -1;
        this.functoidPopupBarItem.ID = "Define Functoid";
        this.functoidPopupBarItem.ImageIndex = 1;
        this.functoidPopupBarItem.ImageList = this.imageList1;
        this.functoidPopupBarItem.Text = resources.GetString("biSelectFunctoid.Text");
        this.functoidPopupBarItem.Click += new System.EventHandler(this.ContextMenuItem_Selected);
        // 
        // filterPopupBarItem
        // 
        this.filterPopupBarItem.CategoryIndex = -1;
        this.filterPopupBarItem.ID = "Filter";
        this.filterPopupBarItem.ImageIndex = 3;
        this.filterPopupBarItem.ImageList = this.imageList1;
        this.filterPopupBarItem.Text = resources.GetString("biCustomizeCollectionFilter.Text");
        this.filterPopupBarItem.Visible = false;
        this.filterPopupBarItem.Click += new System.EventHandler(this.ContextMenuItem_Selected);
        // 
        // imageList
        // 
        this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
        this.imageList.ImageSize = new System.Drawing.Size(13, 13);
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // PopupMenu
        // 
        this.popupMenu.ParentBarItem = this.parentBarItem;
        this.popupMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(this.popupMenu_BeforePopup);
        // 
        // repainterTimer
        // 
        this.repainterTimer.Tick += new System.EventHandler(this.repainterTimer_Tick);
        // 
        // SimpleMapControlItem
        // 
        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.Name = "SimpleMapControlItem";
        this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SimpleMapControlItem_KeyPress);
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SimpleMapControlItem_KeyUp);
      }

		#endregion

		/// <summary>
		/// Properties
		/// </summary>
		public TransformationProperty Property 
        {
			get 
            {
				return  this.property;
			}

			set 
            {
				this.property = value;
				// The field is assigned first because UpdatePropertyState reads this.Property, not
				// only its argument.
				UpdatePropertyState(value);
				this.Invalidate();
			}
		}
		public Font TextFont {
			get { return textFont; }
			set { textFont = value; }
		}
		public virtual bool SelectOnClick {
			get { return selectOnClick; }
			set { selectOnClick = value; }
		}
		public bool Selected {
			get { return selected; }
			set { selected = value; }
		}
		public string Caption {
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// Routes Text to Caption, so the painted caption and Text always match.
		/// </summary>
		public override string Text {
			get { return Caption; }
			set { Caption = value; }
		}
		protected virtual bool WarningsEnabled {
			get { return true; }
		}
		public bool ContextMenuDisabled {
			get { return !popupMenuEnabled; }
			set { popupMenuEnabled = !value; }
		}
		public virtual bool AllowReorder {
			get { return allowReorder; }
			set { allowReorder = value; }
		}
		public virtual bool ShowToolTip {
			get { return true; }
		}

		/// <summary>
		/// Throws InvalidCastException if the parent component is not a SimpleMapControl.
		/// </summary>
		private SimpleMapControl ParentControl {
			get { return (SimpleMapControl) parentComponent; }
		}

		#region overrides

		/// <summary>
		/// Highlighting on always applies, but highlighting off is ignored while the row is
		/// selected.
		/// </summary>
		public void Highlight(bool highlighted) {
			if (CanSelect) {
				if (highlighted)
					ShowHighlighted(true);
				else if (!Selected)
					ShowHighlighted(false);
			}
			Invalidate();
		}

		/// <summary>
		/// setzt die aktuellen Property werte
		/// </summary>
		/// <param name="newValue"></param>
		private void UpdatePropertyState(TransformationProperty newValue) {

			// Rebuilds all derived display state from the property, in an order that matters: the
			// warning first, then the filter flags, the menu visibility and finally the tooltip.
			ToolTipFiller tts = new ToolTipFiller();

			// Neuer zugewiesener Wert ist null
			if (newValue == null) {
				// For a null property only the caption and the menu change; the flags and tooltip
				// keep their previous values.
				this.Caption = string.Empty;
				DisableContextMenu();
			}
			else {
				DisableContextMenu(!popupMenuEnabled);
				this.Caption = newValue.Caption;
				// Must run before the tooltip is built, because the tooltip includes warningText.
				this.UpdateWarning();

                // Without a parent collection the filter flags keep their earlier values.
                if (this.Property.ParentCollection != null)
                {
                    this.filtered = this.ParentControl.Context.CodeBlockState.HasCodeBlock(this.ParentControl.ComponentId, this.Property.ParentCollection.Path);
                    this.filteredWithExpression = this.ParentControl.Context.FilterExpressionState.HasExpression(this.ParentControl.ComponentId);
                }
                // Filter and functoid are offered only for source properties inside a collection
                // when the host site is not a CollectionControl; for example, a source at depth 1
                // shows both, and a target never does.
                this.filterPopupBarItem.Visible = newValue.CollectionDepth > 0 && this.isSource && !(this.parentComponent.MappingSite is CollectionControl);
                this.functoidPopupBarItem.Visible = this.filterPopupBarItem.Visible;

                if (!newValue.IsConstant)
                {
                    if (this.WarningsEnabled && this.hasWarning)
                    {
                        this.ToolTipText = tts.FillToolTip(newValue, this.warningText);
                    }
                    else
                    {
                        this.ToolTipText = tts.FillToolTip(newValue, string.Empty);
                    }
                    this.changeConstantsValueItem.Visible = false;
                }
                else
                {
                    if (this.WarningsEnabled && this.hasWarning)
                    {
                        this.ToolTipText = tts.FillConstantToolTip(newValue, this.warningText);
                    }
                    else
                    {
                        this.ToolTipText = tts.FillConstantToolTip(newValue, string.Empty);
                    }

                    // Constants get their own fill gradient and the Edit Value item, and never the
                    // functoid item, even when the collection test enabled it.
                    FillColor = Color.FromArgb(250,249,244);
                    FillColor2 = Color.FromArgb(244,244,238);
                    this.changeConstantsValueItem.Visible = true;
                    this.functoidPopupBarItem.Visible = false;
                }
			}
			this.Refresh();
		}

		/// <summary>
		/// Expects "functoidKey;methodKey": for "A;B" it looks up FunctoidContexts["A"], then its
		/// IntegrationMethodContexts["B"], and returns that display name, or null when either
		/// lookup or the input is empty.
		/// </summary>
		private string GetFunctoidDisplayname(string functoidString) {

			if (functoidString == null || functoidString.Trim() == string.Empty)
				return null;

			string[] functoidParts = functoidString.Split(new char[]{';'});
			IFunctoidContext functoidContext = this.ParentControl.Context.Collaboration.Context.FunctoidContexts[functoidParts[0]];
			if (functoidContext == null)
				return null;

			IIntegrationMethodContext integrationMethodContext = functoidContext.IntegrationMethodContexts[functoidParts[1]];
			if (integrationMethodContext == null)
				return null;

			return integrationMethodContext.DisplayName;
		}

		/// <summary>
		/// Updates the warning attributes for the context menu, when 
		/// this component has been updated, selected or removed.
		/// </summary>
		private void UpdateWarning() {

			// Target rows never carry a warning, and no warning appears outside a transformation
			// mode.
			if (!isSource) {
				hasWarning = false;
				warningText = string.Empty;
				return;
			}
		
			if (ParentControl.CurrentTransformationType == SimpleMapControlTransformationType.None) {
				hasWarning = false;
				warningText = string.Empty;
				return;
			}

			// Warns in Correlation mode when the parent has a target item and this property is not
			// a correlated source; the text depends on whether the property is a constant.
			if (ParentControl.TargetItem != null && 
				ParentControl.CurrentTransformationType == SimpleMapControlTransformationType.Correlation && 
				!ParentControl.Context.CorrelationState.IsCorrelatedSource(ParentControl.ComponentId, Property)) {
				hasWarning = true;

				if (Property.IsConstant)
					warningText = resources.GetString("Warning_ConstantsInCorrelations");
				else 
					warningText = resources.GetString("Warning_MultipleElementsInCorrelations");

			} else {
				hasWarning = false;
				warningText = string.Empty;
			}
		}

		/// <summary>
		/// Handles key presses.
		/// </summary>
		private void SimpleMapControlItem_KeyPress(object sender, KeyPressEventArgs e) { 
		}

		/// <summary>
		/// Assigns control to ParentControl's ActiveControl
		/// </summary>
		protected override void Select(bool directed, bool forward) {
			// For a source row the parent control is selected first so it becomes active, and then
			// this row is selected. Blank rows never become selected, and a target row stores the
			// parent control, not itself, as SelectedItem.
			if (isSource && parentComponent != null)
				((Control) parentComponent).Select();
			if (CanSelect && !(this is BlankSimpleMapControlItem)) {
				base.Select (directed, forward);
				ShowSelected(true);

				if (isSource)
					ParentControl.Context.SelectedItem = this;
				else 
					ParentControl.Context.SelectedItem = ParentControl;
			}
		}




		protected override void OnClick(EventArgs e) {
			base.OnClick (e);
			Select(true, false);

		}

		/// <summary>
		/// Icons are placed right to left from a 20 px right margin; each cross moves the margin by
		/// 16 px (13 + 3). Each icon also cuts maxLength by 3; for example, a filtered row with a
		/// warning allows 16 characters, so a 20-character caption becomes its first 13 characters
		/// plus "...".
		/// </summary>
		protected override void OnCustomPaint(PaintEventArgs e) {
			base.OnCustomPaint (e);
			Image cross = imageList.Images[0];
			Image warningImage = imageList.Images[1];
			int rightMargin = 20;
			Graphics g = e.Graphics;
			string text = Caption;
			SizeF textSizeLeft, textSizeRight;
			Font fontBold = new Font("Arial", Font.Size + 2, FontStyle.Bold);
			// Only Width and Height are used, so the row's position in the parent does not matter.
			Rectangle clientRectangle = this.Bounds;

			textSizeLeft = g.MeasureString(text, Font);
			textSizeRight = g.MeasureString("+", fontBold);
			
			// The caption starts after a 20 px indent plus the width of "+" in bold Arial.
			int textStartLeft = 20 + (int)textSizeRight.Width; 
			int maxLength = 22;

			if (filtered)  {
				g.DrawImageUnscaled(cross, clientRectangle.Width - rightMargin - cross.Width, (int)((float)clientRectangle.Height/2) - (cross.Width / 2), 13, 13);
				rightMargin += cross.Width + 3;
				maxLength -= 3;
			}

			if (filteredWithExpression) {
				g.DrawImageUnscaled(cross, clientRectangle.Width - rightMargin - cross.Width, (int)((float)clientRectangle.Height/2) - (cross.Width / 2), 13, 13);
				rightMargin += cross.Width + 3;
				maxLength -= 3;
			}

			if (hasWarning && WarningsEnabled) {
				g.DrawImageUnscaled(warningImage, clientRectangle.Width - rightMargin - warningImage.Width, (int)((float)clientRectangle.Height/2) - (warningImage.Width / 2), 13, 13);
				maxLength -= 3;
			}

	
			if (text.Length > maxLength)
				text = text.Substring(0, maxLength - 3) + "...";

			// The text is centred vertically using its measured height.
			g.DrawString(text, Font, new SolidBrush(this.ForeColor), textStartLeft, (float)clientRectangle.Height/2 - textSizeLeft.Height/2);
		}


		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove (e);

			this.Cursor = System.Windows.Forms.Cursors.Default;

			// A drag starts once the left button moves outside the drag box; the format string
			// ties the drag to this parent's ComponentId.
			if (isSource && e.Button == MouseButtons.Left) {
				if (this.dragBoxFromMouseDown != Rectangle.Empty && this.dragBoxFromMouseDown.Contains(e.X, e.Y))
					return;
				this.DoDragDrop(new DataObject("SimpleMapControlItem" + parentComponent.ComponentId, this), DragDropEffects.Move);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			Size dragSize = SystemInformation.DragSize;
			// Uses the system drag size so that small jitters after a click do not start a drag.
			dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width/2), e.Y - (dragSize.Height/2)), dragSize);
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp (e);
			this.dragBoxFromMouseDown = Rectangle.Empty;
			// The menu opens on right-button release unless ContextMenuDisabled is set.
			if (e.Button == MouseButtons.Right && !ContextMenuDisabled)
				popupMenu.Show(this, new Point(e.X, e.Y));
		}

		protected override void OnLostFocus(EventArgs e) {
			base.OnLostFocus (e);
			ShowSelected(false);
		}

		#endregion overrides

		#region event handlers

		#region Windows Event handlers
		private void SimpleMapControlItem_KeyUp(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Delete:
					// Delete raises ControlItemRemove; the owner decides what to remove.
					PerformControlItemRemove();
					break;
				default:
					break;
			}
		}
		#endregion Windows Event handlers

		#region Context Menu event handlers
		private void popupMenu_BeforePopup(object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e) {
			// The timer keeps ticking until the menu has closed, then repaints the row once and
			// stops itself.
			repainterTimer.Enabled = true;
			// Visibility is recomputed because the property or host may have changed since the
			// last update.
			this.filterPopupBarItem.Visible = this.Property.CollectionDepth > 0 && this.isSource && !(this.parentComponent.MappingSite is CollectionControl);
			this.functoidPopupBarItem.Visible = this.filterPopupBarItem.Visible;
		}

		private void repainterTimer_Tick(object sender, EventArgs e) {
			if (!popupMenu.IsShowing()) {
				this.Invalidate(true);
				repainterTimer.Enabled = false;
			}
		}

		private void ContextMenuItem_Selected(object sender, System.EventArgs e) {
			if (sender == removePopUpBarItem) {
				PerformControlItemRemove();
			}
			else if (sender == functoidPopupBarItem) {
				this.UseFunctoid();
			}
			else if (sender == filterPopupBarItem) {
				PerformDefineFilter();
			}
			else if (sender == changeConstantsValueItem) {
				CustomizeConstantsValue();
			}
			else if (sender == this.biRemoveLink) {
				// Removes the whole parent control, not just this row.
				this.ParentControl.Remove(true);
			}
		}

		#endregion Context Menu event handlers

		/// <summary>
		/// Opens the expression editor for a boolean "FilterCriteria" expression over the parent's
		/// source items, prefilled with the existing expression if one exists. Nothing is saved
		/// unless the dialog returns OK.
		/// </summary>
		public void UseFunctoid() {

			DesignerControlContext context = this.ParentControl.Context;
			string parentComponentID = this.parentComponent.ComponentId;
			ExpressionEditorForm form;

			if (!context.FilterExpressionState.HasExpression(parentComponentID))
				form = new ExpressionEditorForm(this, context, typeof(bool), "FilterCriteria", ParentControl.GetSourceItems());
			else 
				form = new ExpressionEditorForm(this, context, typeof(bool), "FilterCriteria", ParentControl.GetSourceItems(), context.FilterExpressionState.GetExpression(parentComponentID).ExpressionParameterInfo);

			DialogResult result = form.ShowDialog();

			if (result != DialogResult.OK)
				return;

			this.SaveExpression(form.ExpressionParameterInfo);
		}

		/// <summary>
		/// Registers a non-default Normal expression under the parent component id, replacing
		/// whatever registration the state holds for it; the next UpdatePropertyState reads this as
		/// filteredWithExpression.
		/// </summary>
		public void SaveExpression(ExpressionParameterInfo expressionParameterInfo) {
		
			ExpressionInfo expressionInfo;
			expressionInfo = new ExpressionInfo();
			expressionInfo.ExpressionType = ExpressionType.Normal;
			expressionInfo.IsDefaultExpression = false;
			expressionInfo.ExpressionParameterInfo = expressionParameterInfo;

			DesignerControlContext dcc = ParentControl.Context;
			dcc.FilterExpressionState.RegisterExpression(this.parentComponent.ComponentId, expressionInfo);
		}

		/// <summary>
		/// Needs Property.ParentCollection; the Filter item is shown only for properties with
		/// CollectionDepth &gt; 0. UpdateControlItems then lets the rows refresh their cross icons.
		/// </summary>
		public void PerformDefineFilter() {
			string parentComponentID = this.parentComponent.ComponentId;
			string collectionPath = this.Property.ParentCollection.Path;
	
			CodeEditor.CodeEditor.OpenCodeEditor(parentComponentID, collectionPath, ParentControl.Context, this.Property.ParentCollection.Caption);
			ParentControl.UpdateControlItems();
		}

		/// <summary>
		/// Writes the new value into the AisPropertyType's DefaultValue, then reruns
		/// UpdatePropertyState to rebuild the tooltip; the form is disposed on every path and the
		/// row is reselected.
		/// </summary>
		public void CustomizeConstantsValue() {
			if (Property.IsConstant) {
				AisPropertyType type = (AisPropertyType) Property.Type;
				ConstantValueForm constValueForm = new ConstantValueForm(ParentControl.ParentConstant.Type, type.ValueType, Property.Name);

				constValueForm.NewConstant = false;
				constValueForm.Value = Property.PropertyInformation.DefaultValue;
				if (constValueForm.ShowDialog() == DialogResult.OK) {
					((AisPropertyType) Property.Type).DefaultValue = constValueForm.Value;
					UpdatePropertyState(Property);
				}

				constValueForm.Dispose();

				Select();
			}
		}

		public void DisableContextMenu() {
			DisableContextMenu(true);
		}

        public void UpdateItemState()
        {
			// Blank rows have no property state to refresh.
			if(!(this is BlankSimpleMapControlItem))
				UpdatePropertyState(Property);
        }

		private void PerformControlItemRemove() {
			if (ControlItemRemove != null)
				ControlItemRemove(this, System.EventArgs.Empty);
		}

		protected void DisableContextMenu(bool disable) {
			ContextMenuDisabled = disable;
		}


		private void SimpleMapControlItem_LostFocus(object sender, System.EventArgs e) {
			ParentControl.Context.SelectedItem = null;
			ShowSelected(false);
		}

		#region dragging control items

		protected override void OnDragEnter(DragEventArgs drgevent) {

			base.OnDragEnter (drgevent);

			// Accepts only Move drags carrying this parent's format, and only when reordering is
			// allowed; otherwise Effect keeps its default.
			if (AllowReorder && drgevent.AllowedEffect == DragDropEffects.Move &&
				drgevent.Data.GetDataPresent("SimpleMapControlItem" + parentComponent.ComponentId)) {

				Highlight(true);
				drgevent.Effect = DragDropEffects.Move;
			}
		}

		protected override void OnDragOver(DragEventArgs drgevent) {
			// Base is not called; a drop onto the dragged row itself or onto a target row is
			// refused by setting Effect to None.
			SimpleMapControlItem sourceItem = (SimpleMapControlItem) drgevent.Data.GetData("SimpleMapControlItem" + parentComponent.ComponentId);

			if (sourceItem == this || isSource == false) {
				drgevent.Effect = DragDropEffects.None;
			}
		}

		protected override void OnDragDrop(DragEventArgs drgevent) {

			base.OnDragDrop (drgevent);

			// On drop, raises the reorder event, removes the highlight and refreshes state, since
			// the owner may have reassigned properties.
			if (AllowReorder && drgevent.Data.GetDataPresent("SimpleMapControlItem" + parentComponent.ComponentId)) {

				SimpleMapControlItem sourceItem = (SimpleMapControlItem) drgevent.Data.GetData("SimpleMapControlItem" + parentComponent.ComponentId);
				this.OnControlItemReorder(sourceItem);
			
				Highlight(false);

				UpdatePropertyState(Property);
			}
		}

		protected override void OnDragLeave(EventArgs e) {

			base.OnDragLeave (e);

			// Checks DrawnHighlighted to avoid repainting a row that was never highlighted.
			if (DrawnHighlighted)
				Highlight(false);
		}

		protected void OnControlItemReorder(SimpleMapControlItem sourceItem) {

			// Both the sender and TargetItem are this row.
			if (ControlItemReorder != null)
				ControlItemReorder(this, new SimpleMapControlItemEventArgs(sourceItem, this));
			
		}

		#endregion

		#endregion event handlers
	}

	#endregion soure control class
}
