/*
 * Provides a modal editor in which a single mapping expression is built as a tree of panels, each
 * filled with a functoid, a source property, a target-property attribute or a constant. A
 * constructor records the caller (a SimpleMapControl or SimpleMapControlItem) and a starting
 * ExpressionParameterInfo, then InitForm clones it, hands the clone to the ExpressionArea diagram,
 * loads the shared functoid list and wires every menu event. Menu handlers act on the diagram's
 * SelectedPanel, change its ExpressionParameterInfo in place and call RedrawDiagram. The Edit menu
 * popup sets item enablement from what the selected panel holds, and the context menu reuses that
 * same Edit item list. Save pushes the edited expression back to the caller, and closing with
 * unsaved changes asks the user first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.UI.Data;
using LANSANIA.Transformation.UI.Resources;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
    /// <summary>
    /// Form hosting the expression diagram plus its main menu, toolbar and right-click menu; all
    /// edit state lives in the diagram, and this class only translates menu actions into changes on
    /// the selected panel.
    /// </summary>
    internal class ExpressionEditorForm : Form
    {
        /// <summary>
        /// The expression being edited; after InitForm this is a clone that is also the diagram's
        /// root, so Save passes on exactly what the diagram edited.
        /// </summary>
        private ExpressionParameterInfo expressionParameterInfo;
        private DesignerControlContext designerContext;
        private TransformationProperty targetProperty;
        private TransformationProperty[] sourceProperties;
        /// <summary>
        /// Copy made by Cut or Copy; Paste assigns a fresh clone of it each time, so it can be
        /// pasted any number of times without panels sharing one object.
        /// </summary>
        private ExpressionParameterInfo expressionParameterClipboard;
        /// <summary>
        /// Caption for the diagram's target label; set only by the SimpleMapControl constructors,
        /// so it stays null for the SimpleMapControlItem ones.
        /// </summary>
        private string targetCaption;
        /// <summary>
        /// Either a SimpleMapControl or a SimpleMapControlItem; Save checks the runtime type to
        /// pick which SaveExpression to call.
        /// </summary>
        private object parentControl;

        public ExpressionEditorForm()
        {
            // Builds the designer controls before any constructor body runs, so every overload can
            // rely on the menu items existing.
            InitializeComponent();

            // Remove the tooltips, since these clutter the User Interface
            parentBarItemFile.Tooltip = null;
            parentBarItemEdit.Tooltip = null;
        }

        /// <summary>
        /// Edits a new expression for a target property: the root is created empty from the
        /// property's value type, and the property's caption becomes the diagram's target label.
        /// </summary>
        public ExpressionEditorForm(SimpleMapControl simpleMapControl, DesignerControlContext designerContext, TransformationProperty targetProperty, TransformationProperty[] sourceProperties)
            : this()
        {
            // Without a designer context nothing is wired up: InitForm is skipped, so no
            // expression is set, no handlers are attached and the functoid list is not loaded.
            if (designerContext == null)
                return;

            this.parentControl = simpleMapControl;

            expressionParameterInfo = new ExpressionParameterInfo(targetProperty.Type.ValueType, "Start here");

            // The temporary parameter info is built only to read back its Caption for
            // targetCaption.
            ExpressionParameterInfo target = new ExpressionParameterInfo(targetProperty.Type.ValueType, targetProperty.Caption);
            this.targetCaption = target.Caption;

            InitForm(designerContext, targetProperty, sourceProperties);
        }

        /// <summary>
        /// Edits a new expression for a map item identified by a bare type and name; targetProperty
        /// is passed to InitForm as null, so the "Target Attributes" submenu never appears for this
        /// form.
        /// </summary>
        public ExpressionEditorForm(SimpleMapControlItem simpleMapControlItem, DesignerControlContext designerContext, Type targetType, string targetName, TransformationProperty[] sourceProperties)
            : this()
        {
            if (designerContext == null)
                return;

            this.parentControl = simpleMapControlItem;

            expressionParameterInfo = new ExpressionParameterInfo(targetType, targetName);

            InitForm(designerContext, null, sourceProperties);
        }

        /// <summary>
        /// Same as the previous overload, but reopens an existing expression when one is given and
        /// falls back to a new empty root when it is null.
        /// </summary>
        public ExpressionEditorForm(SimpleMapControlItem simpleMapControlItem, DesignerControlContext designerContext, Type targetType, string targetName, TransformationProperty[] sourceProperties, ExpressionParameterInfo expressionParameterInfo)
            : this()
        {
            if (designerContext == null)
                return;

            this.parentControl = simpleMapControlItem;

            // The passed expression is not cloned here; InitForm clones it, so the caller's object
            // is left untouched until Save.
            if (expressionParameterInfo == null)
                this.expressionParameterInfo = new ExpressionParameterInfo(targetType, targetName);
            else
                this.expressionParameterInfo = expressionParameterInfo;

            InitForm(designerContext, null, sourceProperties);
        }

        /// <summary>
        /// Reopens an existing expression for a target property, or starts a new "Start here" root
        /// when none is given, and keeps the property so target attributes can be offered.
        /// </summary>
        public ExpressionEditorForm(SimpleMapControl simpleMapControl, DesignerControlContext designerContext, TransformationProperty targetProperty, TransformationProperty[] sourceProperties, ExpressionParameterInfo expressionParameterInfo)
            : this()
        {
            if (designerContext == null)
                return;

            this.parentControl = simpleMapControl;

            if (expressionParameterInfo == null)
                this.expressionParameterInfo = new ExpressionParameterInfo(targetProperty.Type.ValueType, "Start here");
            else
                this.expressionParameterInfo = expressionParameterInfo;

            ExpressionParameterInfo target = new ExpressionParameterInfo(targetProperty.Type.ValueType, targetProperty.Caption);
            this.targetCaption = target.Caption;

            InitForm(designerContext, targetProperty, sourceProperties);
        }

        /// <summary>
        /// Reads from the diagram rather than the field, so a caller inspecting this after the
        /// dialog closes sees the diagram's current root.
        /// </summary>
        public ExpressionParameterInfo ExpressionParameterInfo
        {
            get
            {
                return expressionArea.Diagram.ExpressionParameterInfo;
            }
        }


        /// <summary>
        /// Exit returns true when the user chose to stay, which cancels the close; it also sets
        /// DialogResult for the caller.
        /// </summary>
        private void ExpressionEditorForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = Exit();
        }

        private void barItemSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void barItemClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the right-click menu only when the click lands on a panel, and selects that panel
        /// first so the Edit popup then works on it.
        /// </summary>
        private void contextMenu_BeforePopup(object sender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
        {
            // Cancelled by default; only a hit on a child control below re-enables the menu.
            e.Cancel = true;
            // The mouse location is mapped into the panels area's client coordinates so it can be
            // compared with each child's Left/Right/Top/Bottom.
            Point diagramPoint = expressionArea.Diagram.ExpressionPanelsArea.PointToClient(e.MouseEventArgs.Location);

            foreach (Control control in expressionArea.Diagram.ExpressionPanelsArea.Controls)
            {
                // Bounds are inclusive: a panel with Left 10 and Right 60 is hit by a click at X
                // 60 as well as X 10.
                if ((control.Left <= diagramPoint.X) && (control.Right >= diagramPoint.X) && (control.Top <= diagramPoint.Y) && (control.Bottom >= diagramPoint.Y))
                {
                    e.Cancel = false;
                    // The first matching control wins; a control that is not an ExpressionPanel
                    // yields a null selection through the as cast.
                    expressionArea.Diagram.SelectedPanel = control as ExpressionPanel;
                    break;
                }
            }
        }

        /// <summary>
        /// Cut and Clear share one routine; only Cut keeps a copy on the clipboard.
        /// </summary>
        private void barItemCut_Click(object sender, EventArgs e)
        {
            CutSelectedFunctoid(true);
        }

        private void barItemClear_Click(object sender, EventArgs e)
        {
            CutSelectedFunctoid(false);
        }

        private void barItemPaste_Click(object sender, EventArgs e)
        {
            // Paste needs a selected panel with parameter info and a non-empty clipboard;
            // otherwise it does nothing.
            if ((expressionArea.Diagram.SelectedPanel == null) || (expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo == null))
                return;
            if (expressionParameterClipboard == null)
                return;

            // Assigning a clone keeps the clipboard independent from the pasted panel, so later
            // edits to the panel do not alter the clipboard.
            expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo.Assign(expressionParameterClipboard.Clone());
            expressionArea.Diagram.RedrawDiagram();
        }

        private void barItemCopy_Click(object sender, EventArgs e)
        {
            if ((expressionArea.Diagram.SelectedPanel == null) || (expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo == null))
                return;
            if (expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo == null)
                return;

            // Copies a clone, so editing the panel afterwards does not change what will be pasted.
            expressionParameterClipboard = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo.Clone();
        }

        private void barItemRedo_Click(object sender, EventArgs e)
        {
            expressionArea.Diagram.Redo();
        }

        private void barItemUndo_Click(object sender, EventArgs e)
        {
            expressionArea.Diagram.Undo();
        }

        /// <summary>
        /// Prompts for a constant of the selected slot's base type and stores it through
        /// AddConstant when the user confirms.
        /// </summary>
        private void barItemConstant_Click(object sender, EventArgs e)
        {
            ExpressionPanel panel = expressionArea.Diagram.SelectedPanel;
            if (panel == null || panel.ExpressionParameterInfo == null)
            {
                return;
            }
            
            //Get constant type
            string baseTypeName = panel.ExpressionParameterInfo.BaseTypeFullName;
            // Shortens framework type names for the prompt, e.g. "System.Int32" becomes "Int32",
            // which then appears as "(Int32)".
            if (baseTypeName.StartsWith("System."))
            {
                baseTypeName = baseTypeName.Substring(7);
            }
            baseTypeName = "(" + baseTypeName + ")";

            InputBox inputBox = new InputBox("Enter the constant value " + baseTypeName + ":", expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo.BaseTypeFullName);
            // The box is prefilled with the slot's current constant, so reopening it edits the
            // value rather than starting blank.
            inputBox.Value = panel.ExpressionParameterInfo.ConstantValue;
            inputBox.StartPosition = FormStartPosition.CenterParent;
            inputBox.ShowDialog();

            // Only OK stores the value; cancelling leaves the slot unchanged.
            if (inputBox.DialogResult == DialogResult.OK)
            {
                AddConstant(inputBox.Value);
            }
        }

        /// <summary>
        /// The functoid submenu is rebuilt every time it opens, so it always reflects what the
        /// currently selected slot can accept.
        /// </summary>
        private void parentBarItemFunctoid_Popup(object sender, EventArgs e)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo != null)
                FunctoidContextMenu(expressionParameterInfo);
        }

        /// <summary>
        /// Like the functoid popup, this rebuilds the wrap submenu from the current selection each
        /// time it opens.
        /// </summary>
        private void parentBarItemWrapWithFunctoid_Popup(object sender, EventArgs e)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo != null)
                WrapWithFunctoidContextMenu(expressionParameterInfo);
        }

        private void contextMenuFunctoidItem_Click(object sender, EventArgs e)
        {
            // Menu items carry the functoid template in Tag, and that template sits in the list
            // shared through the designer context.
            ExpressionFunctiodInfo expressionFunctiodInfo = (sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem).Tag as ExpressionFunctiodInfo;
            // The template is cloned so each inserted functoid has its own parameters and filling
            // it never changes the shared list entry.
            expressionFunctiodInfo = (ExpressionFunctiodInfo)expressionFunctiodInfo.Clone();
            AddFunctoid(expressionFunctiodInfo);
        }

        private void contextMenuWrapWithFunctoidItem_Click(object sender, EventArgs e)
        {
            ExpressionFunctiodInfo expressionFunctiodInfo = (sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem).Tag as ExpressionFunctiodInfo;
            expressionFunctiodInfo = (ExpressionFunctiodInfo)expressionFunctiodInfo.Clone();
            WrapWithFunctoid(expressionFunctiodInfo);
        }

        private void contextMenuElementItem_Click(object sender, EventArgs e)
        {
            // The Tag holds the source property chosen when ElementContextMenu built the item.
            TransformationProperty property = (sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem).Tag as TransformationProperty;
            AddElement(property);
        }

        private void contextMenuElementAttributeItem_Click(object sender, EventArgs e)
        {
            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item = sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;
            if (item == null)
            {
                return;
            }
            // The Tag is a prepared parameter info from GetTargetMemberBarItem describing one
            // member of the target property.
            ExpressionParameterInfo attribute = item.Tag as ExpressionParameterInfo;
            AddElementAttribute(attribute);
        }

        /// <summary>
        /// A selection change reruns the Edit popup logic so toolbar buttons, which share these
        /// items, stay in step with the selected panel.
        /// </summary>
        private void Diagram_SelectedPanelChanged(object sender, EventArgs e)
        {
            parentBarItemEdit_Popup(sender, e);
        }

        /// <summary>
        /// Sets enablement of every edit item from the selected panel's content; it runs both when
        /// the Edit menu opens and on each selection change.
        /// </summary>
        private void parentBarItemEdit_Popup(object sender, EventArgs e)
        {
            // Save is enabled only while the diagram reports unsaved changes; Save turns it off
            // again.
            barItemSave.Enabled = expressionArea.Diagram.HasChanged;

            // The context menu uses this same Edit item list (see contextMenu.ParentBarItem), so
            // Undo and Redo are taken out while it is showing and put back for the main menu.
            if (contextMenu.IsShowing())
            {
                parentBarItemEdit.Items.Remove(barItemUndo);
                parentBarItemEdit.Items.Remove(barItemRedo);
            }
            else
            {
                //Couldn't find a better way only to add when not already added.
                //Unfortunately popup is not guaranteed to be called for each showing/hiding.
                if (parentBarItemEdit.Items.FindItem(barItemUndo.ID, true) == null)
                {
                    // Reinserted at positions 0 and 1 so they come back at the top, in their
                    // original order, above Cut.
                    parentBarItemEdit.Items.Insert(0, barItemUndo);
                    parentBarItemEdit.Items.Insert(1, barItemRedo);
                }
            }

            barItemRedo.Enabled = expressionArea.Diagram.CanRedo;
            barItemUndo.Enabled = expressionArea.Diagram.CanUndo;

            // With no selection every panel-specific action is disabled; Save, Undo and Redo keep
            // the states set above.
            if (expressionArea.Diagram.SelectedPanel == null)
            {
                barItemCut.Enabled = false;
                barItemCopy.Enabled = false;
                barItemPaste.Enabled = false;
                parentBarItemFunctoid.Enabled = false;
                parentBarItemElement.Enabled = false;
                barItemConstant.Enabled = false;
                parentBarItemWrapWithFunctoid.Enabled = false;
                barItemClear.Enabled = false;
                return;
            }

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            // A selected panel without parameter info leaves the item states from the previous
            // call as they were.
            if (expressionParameterInfo == null)
                return;

            // A filled slot (functoid, property or constant) can be cut, copied, cleared or
            // wrapped, but nothing new can be assigned into it; the branches are checked in the
            // order functoid, property, constant.
            if (expressionParameterInfo.ExpressionFunctiodInfo != null)
            {
                barItemCut.Enabled = true;
                barItemCopy.Enabled = true;
                barItemPaste.Enabled = false;
                parentBarItemFunctoid.Enabled = false;
                parentBarItemElement.Enabled = false;
                barItemConstant.Enabled = false;
                parentBarItemWrapWithFunctoid.Enabled = true;
                barItemClear.Enabled = true;
            }
            else
                if (expressionParameterInfo.TransformationProperty != null)
                {
                    barItemCut.Enabled = true;
                    barItemCopy.Enabled = true;
                    barItemPaste.Enabled = false;
                    parentBarItemFunctoid.Enabled = false;
                    parentBarItemElement.Enabled = false;
                    barItemConstant.Enabled = false;
                    parentBarItemWrapWithFunctoid.Enabled = true;
                    barItemClear.Enabled = true;
                }
                else
                    if (expressionParameterInfo.ConstantValue != null)
                    {
                        barItemCut.Enabled = true;
                        barItemCopy.Enabled = true;
                        barItemPaste.Enabled = false;
                        parentBarItemFunctoid.Enabled = false;
                        parentBarItemElement.Enabled = false;
                        // Unlike the other filled cases, Constant stays enabled so an existing
                        // value can be edited.
                        barItemConstant.Enabled = true;
                        parentBarItemWrapWithFunctoid.Enabled = true;
                        barItemClear.Enabled = true;
                    }
                    else
                    {
                        // An empty slot accepts new content; Paste is offered only if the
                        // clipboard's content fits this slot according to CanAdd.
                        barItemCut.Enabled = false;
                        barItemCopy.Enabled = false;
                        barItemPaste.Enabled = expressionParameterInfo.CanAdd(expressionParameterClipboard);
                        parentBarItemFunctoid.Enabled = true;
                        parentBarItemElement.Enabled = true;
                        barItemConstant.Enabled = true;
                        parentBarItemWrapWithFunctoid.Enabled = false;
                        barItemClear.Enabled = false;
                    }
            // The element submenu is only rebuilt for the right-click menu; it may also disable
            // parentBarItemElement when nothing fits.
            if (contextMenu.IsShowing())
            {
                ElementContextMenu(expressionParameterInfo);
            }
        }

        /// <summary>
        /// Hovering a functoid item does not show its description at once: the text is parked in
        /// the timer's Tag and shown after the timer's 750 ms interval.
        /// </summary>
        private void contextMenuFunctoidItem_Selected(object sender, EventArgs e)
        {
            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item = sender as Syncfusion.Windows.Forms.Tools.XPMenus.BarItem;

            toolTipTimer.Tag = item.Tooltip;
            toolTipTimer.Start();
        }

        private void toolTipTimer_Tick(object sender, EventArgs e)
        {
            // With no text the handler returns without stopping the timer, so it keeps ticking
            // until an item is unselected.
            if (toolTipTimer.Tag == null || toolTipTimer.Tag.ToString() == string.Empty)
            {
                return;
            }

            // Stopped before showing so the tooltip appears once per hover.
            toolTipTimer.Stop();

            Point mousePoint = this.PointToClient(Control.MousePosition);
            // Shown below and right of the pointer (5 px across, 60 px down) for 7000 ms.
            contextMenuToolTip.Show(toolTipTimer.Tag.ToString(), this, mousePoint.X + 5, mousePoint.Y + 60, 7000);
        }

        /// <summary>
        /// Leaving an item hides any tooltip, stops the pending timer and clears the text so a late
        /// tick shows nothing.
        /// </summary>
        private void contextMenuFunctoidItem_Unselected(object sender, EventArgs e)
        {
            contextMenuToolTip.Hide(this);
            toolTipTimer.Stop();
            toolTipTimer.Tag = string.Empty;
        }

        // Load available functiods to ExpressionFunctiodInfos
        private void InitFunctoidArray()
        {
            // The list lives on the designer context and so is shared by every editor opened with
            // it; loading is skipped only when it already holds two or more entries.
            if (designerContext.ExpressionFunctiodInfos.Count > 1)//Allready inited.
                return;

            //Get the interal functoids
            ExpressionFunctiodInfos.AddRange(ExpressionInternalFunctoid.GetInteralFunctoids());

            //Get the external functoid definitions from the transformation
            bool hasAisArguments;
            ExpressionFunctiodInfo expressionFunctiodInfo;

            // Every method of every functoid context is a candidate; methods are dropped if any
            // parameter is typed object, object[], AisDocument or AisDocumentCollection.
            foreach (IFunctoidContext functoidContext in designerContext.Collaboration.Context.FunctoidContexts)
            {
                foreach (IIntegrationMethodContext methodContext in functoidContext.IntegrationMethodContexts)
                {
                    hasAisArguments = false;
                    foreach (IIntegrationParameterContext parameterContext in methodContext.IntegrationParameterContexts)
                    {
                        if (
                            parameterContext.Type.Equals(typeof(object)) ||
                            parameterContext.Type.Equals(typeof(object[])) ||
                            parameterContext.Type.Equals(typeof(AisDocument)) ||
                            parameterContext.Type.Equals(typeof(AisDocumentCollection))
                            )
                        {
                            hasAisArguments = true;
                            break;
                        }
                    }

                    // Only methods whose parameters all passed the check above become menu
                    // entries.
                    if (!hasAisArguments)
                    {
                        expressionFunctiodInfo = new ExpressionFunctiodInfo(methodContext);
                        ExpressionFunctiodInfos.Add(expressionFunctiodInfo);
                    }
                }
            }
            // Sorted once after loading, so every menu built from this list lists functoids in the
            // comparer's order.
            IComparer myComparer = new FunctiodCompare();
            ExpressionFunctiodInfos.Sort(myComparer);
        }

        /// <summary>
        /// Must run after the constructor has set expressionParameterInfo, since it clones it;
        /// designerContext is stored before InitFunctoidArray, which reads it.
        /// </summary>
        private void InitForm(DesignerControlContext designerContext, TransformationProperty targetProperty, TransformationProperty[] sourceProperties)
        {
            this.designerContext = designerContext;
            this.targetProperty = targetProperty;
            this.sourceProperties = sourceProperties;

            // From here on the form edits the clone, and the caller's original is replaced only
            // through Save.
            expressionParameterInfo = expressionParameterInfo.Clone(); //start with a clone
            expressionArea.TargetCaption = targetCaption;
            expressionArea.Diagram.ExpressionParameterInfo = expressionParameterInfo;

            // Handlers are attached here rather than in the designer code, so a form built without
            // a designer context gets no menu behaviour.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(ExpressionEditorForm_FormClosing);
            expressionArea.Diagram.SelectedPanelChanged += new EventHandler(Diagram_SelectedPanelChanged);

            InitFunctoidArray();

            //Initialize events
            contextMenuManager.SetXPContextMenu(expressionArea, contextMenu);
            contextMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(contextMenu_BeforePopup);
            parentBarItemFunctoid.Popup += new EventHandler(parentBarItemFunctoid_Popup);
            parentBarItemWrapWithFunctoid.Popup += new EventHandler(parentBarItemWrapWithFunctoid_Popup);
            parentBarItemEdit.Popup += new EventHandler(parentBarItemEdit_Popup);
            barItemSave.Click += new EventHandler(barItemSave_Click);
            barItemClose.Click += new EventHandler(barItemClose_Click);
            barItemConstant.Click += new EventHandler(barItemConstant_Click);
            barItemCut.Click += new EventHandler(barItemCut_Click);
            barItemCopy.Click += new EventHandler(barItemCopy_Click);
            barItemPaste.Click += new EventHandler(barItemPaste_Click);
            barItemClear.Click += new EventHandler(barItemClear_Click);
            barItemUndo.Click += new EventHandler(barItemUndo_Click);
            barItemRedo.Click += new EventHandler(barItemRedo_Click);
            
            //Create ToolTip
            contextMenuToolTip = new ToolTip();
            contextMenuToolTip.SetToolTip(this, "TheCaption");
            toolTipTimer = new Timer();
            toolTipTimer.Interval = 750;
            toolTipTimer.Tick += new EventHandler(toolTipTimer_Tick);

            // The icon is read from an embedded resource of this assembly by its manifest name.
            this.Icon = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("LANSANIA.Transformation.UI.Resources.Icons.Transformation.ico"));
            // Called once by hand so menu and toolbar items start with the right enabled state
            // before any selection happens.
            Diagram_SelectedPanelChanged(null, EventArgs.Empty);
        }
        
        /// <summary>
        /// Display all functoids in context menu and allow user to select.
        /// </summary>
        private void FunctoidContextMenu(ExpressionParameterInfo expressionParameterInfo)
        {
            // Lists only functoids the selected slot accepts according to CanAdd, after clearing
            // what the last opening added.
            if (expressionParameterInfo == null)
                return;

            parentBarItemFunctoid.Items.Clear();

            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item;

            // Each item keeps the shared template in Tag; the click handler clones it before use.
            foreach (ExpressionFunctiodInfo expressionFunctiodInfo in ExpressionFunctiodInfos)
            {
                if (expressionParameterInfo.CanAdd(expressionFunctiodInfo))
                {
                    item = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
                    item.Tag = expressionFunctiodInfo;
                    item.ID = expressionFunctiodInfo.Name;
                    item.Text = expressionFunctiodInfo.DisplayName;
                    item.Tooltip = expressionFunctiodInfo.Description;
                    // Selected and Unselected drive the delayed description tooltip.
                    item.Selected+=new EventHandler(contextMenuFunctoidItem_Selected);
                    item.Unselected+=new EventHandler(contextMenuFunctoidItem_Unselected);
                    item.Click += new EventHandler(contextMenuFunctoidItem_Click);
                    parentBarItemFunctoid.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Display all elements/attributes in context menu and allow user to select.
        /// </summary>
        private void ElementContextMenu(ExpressionParameterInfo expressionParameterInfo)
        {
            // Counts every item added, source properties and target attributes together, so the
            // submenu can be disabled when the count is zero.
            int count = 0;

            if (expressionParameterInfo == null)
                return;

            parentBarItemElement.Items.Clear();

            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item;

            // Source properties are filtered by CanAdd, so only those whose type fits the selected
            // slot are listed.
            foreach (TransformationProperty property in sourceProperties)
            {
                if (expressionParameterInfo.CanAdd(property))
                {
                    item = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
                    item.Tag = property;
                    item.ID = property.Name;
                    item.Text = property.Caption;
                    item.Click += new EventHandler(contextMenuElementItem_Click);
                    parentBarItemElement.Items.Add(item);
                    count++;
                }
            }

            // Target attributes come after the source properties, inside their own nested submenu.
            count += ElementAttributeContextMenu();

            if (count == 0)
                parentBarItemElement.Enabled = false;
        }

        /// <summary>
        /// Builds a nested "Target Attributes" submenu of the target property's own members that
        /// the selected slot accepts, and returns how many were added.
        /// </summary>
        private int ElementAttributeContextMenu()
        {
            int count = 0;
            if (this.parentBarItemElement == null)
            {
                return count;
            }

            // Forms opened for a map item have no target property, so this returns 0 and no
            // submenu is added.
            if (targetProperty == null)
                return count;

            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item;
            Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            
            // Each member is offered with a fixed value type (AisString, int or bool), and
            // GetTargetMemberBarItem returns null when the slot cannot take that type.
            item = GetTargetMemberBarItem(targetProperty, PropertyMember.IdentityProviderName.ToString(), "Identity Provider Name", typeof(AisString));
            if (item != null)
            {
                parentItem.Items.Add(item);
                count++;
            }
            item = GetTargetMemberBarItem(targetProperty, PropertyMember.MaxLength.ToString(), "Max Length", typeof(int));
            if (item != null)
            {
                parentItem.Items.Add(item);
                count++;
            }
            item = GetTargetMemberBarItem(targetProperty, PropertyMember.Name.ToString(), "Name", typeof(AisString));
            if (item != null)
            {
                parentItem.Items.Add(item);
                count++;
            }
            item = GetTargetMemberBarItem(targetProperty, PropertyMember.ReadOnly.ToString(), "Read Only", typeof(bool));
            if (item != null)
            {
                parentItem.Items.Add(item);
                count++;
            }
            item = GetTargetMemberBarItem(targetProperty, PropertyMember.Required.ToString(), "Required", typeof(bool));
            if (item != null)
            {
                parentItem.Items.Add(item);
                count++;
            }
            item = GetTargetMemberBarItem(targetProperty, PropertyMember.Updated.ToString(), "Updated", typeof(bool));
            if (item != null)
            {
                parentItem.Items.Add(item);
                count++;
            }
            item = GetTargetMemberBarItem(targetProperty, PropertyMember.ValueType.ToString(), "Value Type", typeof(AisString));
            if (item != null)
            {
                parentItem.Items.Add(item);
                count++;
            }

            // The nested submenu is attached only if at least one member fits.
            if (count > 0)
            {
                parentItem.Tag = targetProperty;
                parentItem.ID = targetProperty.Name;
                parentItem.Text = "Target Attributes: ";
                this.parentBarItemElement.Items.Add(parentItem);
                // Separators go at index 0 and at the last item; with two source items plus this
                // submenu Count is 3, giving separators at 0 and 2.
                if (this.parentBarItemElement.Items.Count > 1)
                {
                    this.parentBarItemElement.SeparatorIndices.AddRange(new int[] { 0, this.parentBarItemElement.Items.Count - 1 });
                }
            }
            return count;
        }

        /// <summary>
        /// Offers functoids that can both replace the selected slot and take its current content as
        /// one of their parameters.
        /// </summary>
        private void WrapWithFunctoidContextMenu(ExpressionParameterInfo expressionParameterInfo)
        {
            if (expressionParameterInfo == null)
                return;

            parentBarItemWrapWithFunctoid.Items.Clear();

            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item;

            foreach (ExpressionFunctiodInfo expressionFunctiodInfo in ExpressionFunctiodInfos)
            {
                if (expressionParameterInfo.CanAdd(expressionFunctiodInfo))
                {
                    // A parameter with an empty TypeFullName counts as accepting anything; the
                    // break adds each functoid at most once even if several parameters match.
                    foreach (ExpressionParameterInfo parameterInfo in expressionFunctiodInfo.ExpressionParameterInfos)
                        if ((parameterInfo.TypeFullName == string.Empty) || (parameterInfo.CanAdd(expressionParameterInfo)))
                        {
                            item = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
                            item.Tag = expressionFunctiodInfo;
                            item.ID = expressionFunctiodInfo.Name;
                            item.Text = expressionFunctiodInfo.DisplayName;
                            item.Tooltip = expressionFunctiodInfo.Description;
                            item.Selected += new EventHandler(contextMenuFunctoidItem_Selected);
                            item.Unselected += new EventHandler(contextMenuFunctoidItem_Unselected);
                            // Clicking wraps rather than replaces: WrapWithFunctoid puts the old
                            // content into one of the new functoid's parameters.
                            item.Click += new EventHandler(contextMenuWrapWithFunctoidItem_Click);
                            parentBarItemWrapWithFunctoid.Items.Add(item);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Describes one member of the target property as a slot value marked as not coming from
        /// the source document, and offers it only if the selected slot accepts it.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem GetTargetMemberBarItem(TransformationProperty prop, string name, string Caption, Type type)
        {
            ExpressionParameterInfo newexpressionParameterInfo = new ExpressionParameterInfo(type, name);
            newexpressionParameterInfo.TransformationProperty = prop;
            newexpressionParameterInfo.TransformationPropertyMember = name;
            newexpressionParameterInfo.FromSourceDocument = false;

            // The info is built first but discarded when there is no selection or the slot rejects
            // it; null tells the caller to skip this member.
            if (expressionArea.Diagram.SelectedPanel == null || expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo == null)
            {
                return null;
            }
            if (!expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo.CanAdd(newexpressionParameterInfo))
            {
                return null;
            }

            Syncfusion.Windows.Forms.Tools.XPMenus.BarItem item = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            item.Tag = newexpressionParameterInfo;
            item.ID = name;
            item.Text = Caption;
            item.Click += new EventHandler(contextMenuElementAttributeItem_Click);
            
            return item;
        }

        /// <summary>
        /// Replaces whatever the selected slot held with the given functoid, which is already a
        /// private clone from the click handler.
        /// </summary>
        private void AddFunctoid(ExpressionFunctiodInfo expressionFunctiodInfo)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo == null)
                return;

            expressionParameterInfo.ExpressionFunctiodInfo = expressionFunctiodInfo;
            expressionArea.Diagram.RedrawDiagram();
        }

        /// <summary>
        /// Puts the new functoid in place of the selected slot and moves the slot's previous
        /// content into its first parameter that accepts it.
        /// </summary>
        private void WrapWithFunctoid(ExpressionFunctiodInfo expressionFunctiodInfo)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo == null)
                return;

            // The copy must be taken before the functoid is set, because that assignment replaces
            // the slot's content.
            ExpressionParameterInfo expressionParameterInfoCopy = expressionParameterInfo.Clone();
            expressionParameterInfo.ExpressionFunctiodInfo = expressionFunctiodInfo;
            // Parameters are tried in order and only the first one that accepts the copy receives
            // it; if none does, the previous content is not kept.
            foreach (ExpressionParameterInfo newExpressionParameterInfo in expressionParameterInfo.ExpressionFunctiodInfo.ExpressionParameterInfos)
                if (newExpressionParameterInfo.CanAdd(expressionParameterInfoCopy))
                {
                    newExpressionParameterInfo.Assign(expressionParameterInfoCopy);
                    break;
                }
            expressionArea.Diagram.RedrawDiagram();
        }

        /// <summary>
        /// Stores the constant as the slot's ConstantValue and redraws; Cut, Copy and Clear then
        /// apply to the slot, and Constant stays available for editing.
        /// </summary>
        private void AddConstant(object constantValue)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo == null)
                return;

            expressionParameterInfo.ConstantValue = constantValue;
            expressionArea.Diagram.RedrawDiagram();
        }

        /// <summary>
        /// Points the selected slot at a source property; the Edit popup then treats the slot as
        /// filled.
        /// </summary>
        private void AddElement(TransformationProperty property)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo == null)
                return;

            expressionParameterInfo.TransformationProperty = property;
            expressionArea.Diagram.RedrawDiagram();
        }

        /// <summary>
        /// Copies the three member fields onto the existing slot instead of replacing the object,
        /// so the slot's own type and position in the tree stay as they were.
        /// </summary>
        private void AddElementAttribute(ExpressionParameterInfo attribute)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo == null)
                return;

            expressionParameterInfo.TransformationProperty = attribute.TransformationProperty;
            expressionParameterInfo.TransformationPropertyMember = attribute.TransformationPropertyMember;
            expressionParameterInfo.FromSourceDocument = attribute.FromSourceDocument;
            expressionArea.Diagram.RedrawDiagram();
        }

        /// <summary>
        /// Empties the selected slot in place after an optional clipboard copy; empty or missing
        /// slots are ignored so Cut never overwrites the clipboard with nothing.
        /// </summary>
        private void CutSelectedFunctoid(bool copyToClipboard)
        {
            if (expressionArea.Diagram.SelectedPanel == null)
                return;

            ExpressionParameterInfo expressionParameterInfo = expressionArea.Diagram.SelectedPanel.ExpressionParameterInfo;
            if (expressionParameterInfo == null || expressionParameterInfo.IsEmpty)
                return;

            if (copyToClipboard)
                expressionParameterClipboard = expressionParameterInfo.Clone();

            expressionParameterInfo.Empty();
            expressionArea.Diagram.RedrawDiagram();
        }

        /// <summary>
        /// Passes the edited expression to the caller that opened the form, then marks the diagram
        /// unchanged and disables Save.
        /// </summary>
        private void Save()
        {
            if (parentControl == null)
                return;

            // An unknown parent type returns early, leaving HasChanged and the Save button as they
            // were.
            if (parentControl is SimpleMapControl)
            {
                SimpleMapControl simpleMapControl = parentControl as SimpleMapControl;
                simpleMapControl.SaveExpression(expressionParameterInfo);
            }
            else if (parentControl is SimpleMapControlItem)
            {
                SimpleMapControlItem simpleMapControlItem = parentControl as SimpleMapControlItem;
                simpleMapControlItem.SaveExpression(expressionParameterInfo);
            }
            else
            {
                return;
            }


            //Save was succesful, we set HasChanged to false
            if (expressionArea.Diagram != null)
            {
                expressionArea.Diagram.HasChanged = false;
            }
            barItemSave.Enabled = false;
        }
        /// <summary>
        /// Returns true to keep the form open; when nothing has changed it returns false and
        /// DialogResult is left as is.
        /// </summary>
        private bool Exit()
        {
            if (expressionArea.Diagram.HasChanged)
            {
                // Yes/No/Cancel, defaulting to Yes: Yes closes with DialogResult.OK, No closes
                // with DialogResult.Cancel, and Cancel keeps the form open.
                DialogResult result = System.Windows.Forms.MessageBox.Show(ErrorMessages.GetMessage("Message_SaveExpressionBeforeExit"), ErrorMessages.GetMessage("Message_SaveExpressionBeforeExit_Title"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    // Empty panels mean an incomplete expression, so a second prompt, defaulting
                    // to No, asks whether to accept it anyway.
                    if (expressionArea.Diagram.HasEmptyPanels)
                    {
                        DialogResult result2 = System.Windows.Forms.MessageBox.Show(ErrorMessages.GetMessage("Message_SaveInvalidExpression"), ErrorMessages.GetMessage("Message_SaveInvalidExpression_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                        if (result2 == DialogResult.Yes)
                        {
                            this.DialogResult = DialogResult.OK;
                            return false; //Close form
                        }
                        else
                        {
                            return true; //Do not close form
                        }
                    }
                    else
                    {
                        this.DialogResult = DialogResult.OK;
                        return false; //Close form
                    }
                }
                else if (result == DialogResult.No)
                {
                    this.DialogResult = DialogResult.Cancel;
                    return false; //Close form
                }
                else if (result == DialogResult.Cancel)
                {
                    return true; //Do not close form
                }
            }
            return false;
        }
        /// <summary>
        /// All functoid menus read the list through the designer context, so they show whatever
        /// InitFunctoidArray loaded there.
        /// </summary>
        private ArrayList ExpressionFunctiodInfos { get { return designerContext.ExpressionFunctiodInfos; } }

        private ResourceManager resources = new ResourceManager(typeof(ExpressionEditorForm));
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu contextMenu;
        private Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager menuManager;
        private ExpressionArea expressionArea;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemSave;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemClose;
        private Syncfusion.Windows.Forms.Tools.XPMenus.Bar mainMenu;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemCut;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemFile;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemEdit;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemCopy;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemPaste;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemFunctoid;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemElement;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemConstant;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemClear;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItemWrapWithFunctoid;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemUndo;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barItemRedo;
        private Syncfusion.Windows.Forms.Tools.XPMenus.Bar toolBar;
        private ImageList imageList;
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager contextMenuManager;
        /// <summary>
        /// Created in InitForm, not in the designer code, and used only for the delayed functoid
        /// descriptions.
        /// </summary>
        private ToolTip contextMenuToolTip;
        /// <summary>
        /// Created in InitForm with a 750 ms interval; its Tag carries the text waiting to be
        /// shown.
        /// </summary>
        private Timer toolTipTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the designer-created components; the tooltip and timer made in InitForm are not
        /// added to that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpressionEditorForm));
            this.menuManager = new Syncfusion.Windows.Forms.Tools.XPMenus.MainFrameBarManager(this);
            this.mainMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.menuManager, "MainMenu");
            this.parentBarItemFile = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.barItemSave = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItemClose = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.parentBarItemEdit = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.barItemUndo = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItemRedo = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItemCut = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItemCopy = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItemPaste = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barItemClear = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.parentBarItemFunctoid = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.parentBarItemElement = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.barItemConstant = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.parentBarItemWrapWithFunctoid = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.toolBar = new Syncfusion.Windows.Forms.Tools.XPMenus.Bar(this.menuManager, "Toolbar");
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuManager = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager(this.components);
            this.contextMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
            this.expressionArea = new LANSANIA.Transformation.UI.ExpressionEditor.ExpressionArea();
            ((System.ComponentModel.ISupportInitialize)(this.menuManager)).BeginInit();
            this.SuspendLayout();
            // 
            // menuManager
            // 
            this.menuManager.BarPositionInfo = ((System.IO.MemoryStream)(resources.GetObject("menuManager.BarPositionInfo")));
            this.menuManager.Bars.Add(this.mainMenu);
            this.menuManager.Bars.Add(this.toolBar);
            this.menuManager.Categories.Add(resources.GetString("menuManager.Categories"));
            this.menuManager.Categories.Add(resources.GetString("menuManager.Categories1"));
            this.menuManager.Categories.Add(resources.GetString("menuManager.Categories2"));
            this.menuManager.CurrentBaseFormType = "";
            this.menuManager.Form = this;
            this.menuManager.ImageList = this.imageList;
            this.menuManager.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.barItemUndo,
            this.barItemRedo,
            this.barItemCut,
            this.barItemCopy,
            this.barItemPaste,
            this.barItemClear,
            this.parentBarItemFunctoid,
            this.parentBarItemElement,
            this.barItemConstant,
            this.parentBarItemWrapWithFunctoid,
            this.parentBarItemFile,
            this.barItemSave,
            this.barItemClose,
            this.parentBarItemEdit});
            this.menuManager.LargeImageList = null;
            this.menuManager.ResetCustomization = false;
            // 
            // mainMenu
            // 
            resources.ApplyResources(this.mainMenu, "mainMenu");
            this.mainMenu.BarStyle = Syncfusion.Windows.Forms.Tools.XPMenus.BarStyle.MenuBar;
            this.mainMenu.Caption = "MainMenu";
            this.mainMenu.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.parentBarItemFile,
            this.parentBarItemEdit});
            this.mainMenu.Manager = this.menuManager;
            // 
            // parentBarItemFile
            // 
            this.parentBarItemFile.CategoryIndex = 2;
            this.parentBarItemFile.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.parentBarItemFile.ID = "File";
            this.parentBarItemFile.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.barItemSave,
            this.barItemClose});
            this.parentBarItemFile.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("parentBarItemFile.SeparatorIndices")))});
            resources.ApplyResources(this.parentBarItemFile, "parentBarItemFile");
            // 
            // barItemSave
            // 
            this.barItemSave.CategoryIndex = 0;
            this.barItemSave.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemSave.ID = "Export";
            resources.ApplyResources(this.barItemSave, "barItemSave");
            // 
            // barItemClose
            // 
            this.barItemClose.CategoryIndex = 0;
            this.barItemClose.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemClose.ID = "Exit";
            resources.ApplyResources(this.barItemClose, "barItemClose");
            // 
            // parentBarItemEdit
            // 
            this.parentBarItemEdit.CategoryIndex = 2;
            this.parentBarItemEdit.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.parentBarItemEdit.ID = "Edit";
            this.parentBarItemEdit.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.barItemUndo,
            this.barItemRedo,
            this.barItemCut,
            this.barItemCopy,
            this.barItemPaste,
            this.barItemClear,
            this.parentBarItemFunctoid,
            this.parentBarItemElement,
            this.barItemConstant,
            this.parentBarItemWrapWithFunctoid});
            this.parentBarItemEdit.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("parentBarItemEdit.SeparatorIndices"))),
            ((int)(resources.GetObject("parentBarItemEdit.SeparatorIndices1"))),
            ((int)(resources.GetObject("parentBarItemEdit.SeparatorIndices2")))});
            resources.ApplyResources(this.parentBarItemEdit, "parentBarItemEdit");
            // 
            // barItemUndo
            // 
            this.barItemUndo.CategoryIndex = 1;
            this.barItemUndo.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemUndo.ID = "Undo";
            resources.ApplyResources(this.barItemUndo, "barItemUndo");
            // 
            // barItemRedo
            // 
            this.barItemRedo.CategoryIndex = 1;
            this.barItemRedo.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemRedo.ID = "Redo";
            resources.ApplyResources(this.barItemRedo, "barItemRedo");
            // 
            // barItemCut
            // 
            this.barItemCut.CategoryIndex = 1;
            this.barItemCut.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemCut.ID = "Cut";
            resources.ApplyResources(this.barItemCut, "barItemCut");
            // 
            // barItemCopy
            // 
            this.barItemCopy.CategoryIndex = 1;
            this.barItemCopy.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemCopy.ID = "Copy";
            resources.ApplyResources(this.barItemCopy, "barItemCopy");
            // 
            // barItemPaste
            // 
            this.barItemPaste.CategoryIndex = 1;
            this.barItemPaste.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemPaste.ID = "Paste";
            resources.ApplyResources(this.barItemPaste, "barItemPaste");
            // 
            // barItemClear
            // 
            this.barItemClear.CategoryIndex = 1;
            this.barItemClear.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemClear.ID = "Clear";
            resources.ApplyResources(this.barItemClear, "barItemClear");
            // 
            // parentBarItemFunctoid
            // 
            this.parentBarItemFunctoid.CategoryIndex = 1;
            this.parentBarItemFunctoid.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.parentBarItemFunctoid.ID = "Assign Functoid";
            this.parentBarItemFunctoid.Style = Syncfusion.Windows.Forms.VisualStyle.NotSet;
            resources.ApplyResources(this.parentBarItemFunctoid, "parentBarItemFunctoid");
            // 
            // parentBarItemElement
            // 
            this.parentBarItemElement.CategoryIndex = 1;
            this.parentBarItemElement.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.parentBarItemElement.ID = "Assign Element";
            this.parentBarItemElement.Style = Syncfusion.Windows.Forms.VisualStyle.NotSet;
            resources.ApplyResources(this.parentBarItemElement, "parentBarItemElement");
            // 
            // barItemConstant
            // 
            this.barItemConstant.CategoryIndex = 1;
            this.barItemConstant.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barItemConstant.ID = "AssignConstant";
            resources.ApplyResources(this.barItemConstant, "barItemConstant");
            // 
            // parentBarItemWrapWithFunctoid
            // 
            this.parentBarItemWrapWithFunctoid.CategoryIndex = 1;
            this.parentBarItemWrapWithFunctoid.CustomTextFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.parentBarItemWrapWithFunctoid.ID = "Wrap with functoid";
            this.parentBarItemWrapWithFunctoid.Style = Syncfusion.Windows.Forms.VisualStyle.NotSet;
            resources.ApplyResources(this.parentBarItemWrapWithFunctoid, "parentBarItemWrapWithFunctoid");
            // 
            // toolBar
            // 
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.Caption = "Toolbar";
            this.toolBar.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.barItemSave,
            this.barItemCut,
            this.barItemCopy,
            this.barItemPaste,
            this.barItemClear,
            this.barItemUndo,
            this.barItemRedo});
            this.toolBar.Manager = this.menuManager;
            this.toolBar.SeparatorIndices.AddRange(new int[] {
            ((int)(resources.GetObject("toolBar.SeparatorIndices"))),
            ((int)(resources.GetObject("toolBar.SeparatorIndices1")))});
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Save.ico");
            this.imageList.Images.SetKeyName(1, "Delete.ico");
            this.imageList.Images.SetKeyName(2, "Cut.ico");
            this.imageList.Images.SetKeyName(3, "Copy.ico");
            this.imageList.Images.SetKeyName(4, "Paste.ico");
            this.imageList.Images.SetKeyName(5, "Undo.ico");
            this.imageList.Images.SetKeyName(6, "Redo.ico");
            // 
            // contextMenu
            // 
            this.contextMenu.ParentBarItem = this.parentBarItemEdit;
            // 
            // expressionArea
            // 
            resources.ApplyResources(this.expressionArea, "expressionArea");
            this.expressionArea.Name = "expressionArea";
            // 
            // ExpressionEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expressionArea);
            this.IsMdiContainer = true;
            this.Name = "ExpressionEditorForm";

            ((System.ComponentModel.ISupportInitialize)(this.menuManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
