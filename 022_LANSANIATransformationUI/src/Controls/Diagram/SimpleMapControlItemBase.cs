/*
 * Makes a user control act as one item on a diagram by wrapping a single rounded panel docked to
 * fill it and forwarding the panel's mouse, click, drag and paint events as the control's own. Two
 * visual states are kept: highlighted (mouse over) thickens the border, and selected swaps in the
 * selected fill and border colours and also thickens it. Both states go through shared thickness
 * rules, so leaving one state does not thin the border while the other still holds. Colour
 * properties are stored in fields and pushed onto the panel by SelectInternal, and drawing done
 * after the panel paints is exposed through the CustomPaint event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANSANIA.Transformation.UI.Controls.Supporting.Diagram;
using System.Drawing.Drawing2D;

namespace LANSANIA.Transformation.UI.Controls.Diagram
{
    public class SimpleMapControlItemBase : UserControl
    {
        /// <summary>
        /// Docked to fill the control at (0,0), so it covers the whole client area, takes the mouse
        /// input and does the drawing; the control's look is set only by pushing colours and
        /// thickness onto it.
        /// </summary>
        private CurvedPanel curvedPanel;
        /// <summary>
        /// These fields hold the requested colours; the panel holds whichever set is currently
        /// shown.
        /// </summary>
        private Color fillColor;
        private Color selectedFillColor;
        private Color fillColor2;
        private Color selectedFillColor2;
        private Color selectedBorderColor;
        private Color borderColor;
        private bool selectable;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Last state applied, read by ShowHighlighted and SelectInternal so each keeps the thicker
        /// border while the other state is still on.
        /// </summary>
        private bool drawnHighlighted;
        private bool drawnSelected;
        private string tooltipText;


        public SimpleMapControlItemBase()
        {
            InitializeComponent();

            // Turns on the Selectable style so that Select() in ChildMouseDown can give this
            // control focus.
            this.Selectable = true;

            // Assigned to the fields, not the properties, so SelectInternal runs once below
            // instead of once per colour; the panel otherwise keeps the SystemColors.Control fill
            // set in InitializeComponent.
            fillColor = Color.FromArgb(237, 237, 244);
            selectedFillColor = Color.FromArgb(255, 241, 222);
            fillColor2 = Color.FromArgb(218, 218, 230);
            selectedFillColor2 = Color.FromArgb(234, 200, 154);
            borderColor = Color.FromArgb(139, 148, 207);
            // By default the selected border colour equals the normal one, so selection shows only
            // through fill colours and line thickness.
            selectedBorderColor = Color.FromArgb(139, 148, 207);

            this.SelectInternal(false);
            this.ResizeRedraw = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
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
            this.curvedPanel = new CurvedPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // curvedPanel
            // 
            this.curvedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.curvedPanel.DockPadding.Bottom = 8;
            this.curvedPanel.DockPadding.Left = 10;
            this.curvedPanel.DockPadding.Right = 10;
            this.curvedPanel.DockPadding.Top = 8;
            this.curvedPanel.FillColor = System.Drawing.SystemColors.Control;
            this.curvedPanel.FillColor2 = System.Drawing.Color.Empty;
            this.curvedPanel.FillTransparency = 1;
            this.curvedPanel.ForeColor = System.Drawing.SystemColors.InfoText;
            this.curvedPanel.Location = new System.Drawing.Point(0, 0);
            this.curvedPanel.LowerLeftCornerRadius = 15;
            this.curvedPanel.LowerRightCornerRadius = 15;
            this.curvedPanel.Name = "curvedPanel";
            this.curvedPanel.Size = new System.Drawing.Size(150, 43);
            this.curvedPanel.TabIndex = 0;
            this.curvedPanel.UpperLeftCornerRadius = 15;
            this.curvedPanel.UpperRightCornerRadius = 15;
            this.curvedPanel.Click += new System.EventHandler(this.ChildClick);
            this.curvedPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.ChildDragEnter);
            this.curvedPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChildMouseUp);
            this.curvedPanel.MouseEnter += new System.EventHandler(this.ChildMouseEnter);
            this.curvedPanel.MouseHover += new System.EventHandler(this.ChildMouseHover);
            this.curvedPanel.DragLeave += new System.EventHandler(this.ChildDragLeave);
            this.curvedPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.ChildDragDrop);
            this.curvedPanel.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.ChildQueryContinueDrag);
            this.curvedPanel.AfterPanelPaint += new System.Windows.Forms.PaintEventHandler(this.curvedPanel_AfterPanelPaint);
            this.curvedPanel.DoubleClick += new System.EventHandler(this.ChildDoubleClick);
            this.curvedPanel.DragOver += new System.Windows.Forms.DragEventHandler(this.ChildDragOver);
            this.curvedPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChildMouseMove);
            this.curvedPanel.MouseLeave += new System.EventHandler(this.ChildMouseLeave);
            this.curvedPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildMouseDown);
            // 
            // SimpleMapControlItem
            // 
            this.Controls.Add(this.curvedPanel);
            this.Name = "SimpleMapControlItemBase";
            this.Size = new System.Drawing.Size(150, 43);
            this.ResumeLayout(false);
        }
        #endregion

        // highlighted just means mouse over
        public void ShowHighlighted(bool highlighted)
        {
            // Highlight forces thickness 2, and un-highlighting returns to 1 only when not
            // selected; for example, a selected item (2) that is hovered and left stays at 2.
            if (highlighted == true)
            {
                this.LineThickness = 2;
            }
            else
            {
                if (this.DrawnSelected == false)
                {
                    this.LineThickness = 1;
                }
            }

            // Recorded so a later SelectInternal(false) knows whether to keep thickness 2.
            this.drawnHighlighted = highlighted;

            this.Invalidate();
        }

        // selected means active shape
        public void ShowSelected(bool selected)
        {
            // Only changes the appearance; unlike a mouse down on the panel, it does not move
            // focus to this control.
            this.SelectInternal(selected);
        }

        private void ChildMouseDown(object sender, MouseEventArgs e)
        {
            // Focus is taken before MouseDown is raised, so handlers see this control already
            // focused; the event args come from the panel, and its coordinates match the control's
            // because the panel fills it from (0,0).
            this.Select();
            this.OnMouseDown(e);
        }

        private void ChildMouseEnter(object sender, EventArgs e)
        {
            // The tooltip is registered on the panel only while inactive, so repeated enter and
            // hover events do not register it again; hover runs the same setup, so whichever of
            // the two arrives first attaches it.
            if (toolTip1.Active == false)
            {
                toolTip1.SetToolTip(curvedPanel, this.tooltipText);
                toolTip1.Site = curvedPanel.Site;
                toolTip1.Active = true;
            }

            this.OnMouseEnter(e);
        }

        private void ChildMouseHover(object sender, EventArgs e)
        {
            if (toolTip1.Active == false)
            {
                toolTip1.SetToolTip(curvedPanel, this.tooltipText);
                toolTip1.Site = curvedPanel.Site;
                toolTip1.Active = true;
            }

            this.OnMouseHover(e);
        }

        private void ChildMouseLeave(object sender, EventArgs e)
        {
            // Removing all registrations means the next entry reads tooltipText again, so a new
            // ToolTipText value shows from the next mouse entry on.
            if (toolTip1.Active == true)
            {
                this.toolTip1.RemoveAll();
                this.toolTip1.Active = false;
            }

            this.OnMouseLeave(e);
        }

        private void ChildMouseMove(object sender, MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        private void ChildMouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void ChildClick(object sender, EventArgs e)
        {
            this.OnClick(e);
        }

        private void ChildDoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        /// <summary>
        /// The same DragEventArgs object is passed on, so an Effect set by a handler on this
        /// control is what the panel's drag operation sees.
        /// </summary>
        private void ChildDragEnter(object sender, DragEventArgs e)
        {
            this.OnDragEnter(e);
        }

        private void ChildDragDrop(object sender, DragEventArgs e)
        {
            this.OnDragDrop(e);
        }

        private void ChildDragLeave(object sender, EventArgs e)
        {
            this.OnDragLeave(e);
        }

        private void ChildDragOver(object sender, DragEventArgs e)
        {
            this.OnDragOver(e);
        }

        private void ChildQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            this.OnQueryContinueDrag(e);
        }

        /// <summary>
        /// Stored only on the panel; ShowHighlighted and SelectInternal overwrite it, so a value
        /// set here lasts until the next state change.
        /// </summary>
        [Category("Appearance")]
        public int LineThickness
        {
            get
            {
                return this.curvedPanel.LineThickness;
            }
            set
            {
                this.curvedPanel.LineThickness = value;
            }
        }

        [Category("Appearance")]
        public System.Drawing.Drawing2D.DashStyle BorderStyle
        {
            get
            {
                return this.curvedPanel.BorderStyle;
            }
            set
            {
                this.curvedPanel.BorderStyle = value;
            }
        }

        [Category("Appearance")]
        public Color FillColor
        {
            get
            {
                return fillColor;
            }
            set
            {
                fillColor = value;

                // Reapplies colours using focus, not DrawnSelected, so an item shown selected by
                // ShowSelected(true) without focus reverts to its normal colours when any colour
                // property is set.
                this.SelectInternal(this.Focused);
            }
        }

        [Category("Appearance")]
        public Color FillColor2
        {
            get
            {
                return fillColor2;
            }
            set
            {
                fillColor2 = value;

                this.SelectInternal(this.Focused);
            }
        }

        [Category("Appearance")]
        public Color SelectedFillColor
        {
            get
            {
                return selectedFillColor;
            }
            set
            {
                selectedFillColor = value;

                this.SelectInternal(this.Focused);
            }
        }

        [Category("Appearance")]
        public Color SelectedFillColor2
        {
            get
            {
                return selectedFillColor2;
            }
            set
            {
                selectedFillColor2 = value;

                this.SelectInternal(this.Focused);
            }
        }

        [Category("Appearance")]
        public Color SelectedBorderColor
        {
            get
            {
                return selectedBorderColor;
            }
            set
            {
                selectedBorderColor = value;

                this.SelectInternal(this.Focused);
            }
        }

        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;

                this.SelectInternal(this.Focused);
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // SelectInternal then sets the panel's ForeColor from the border colours, so this
                // value is kept on the control but not passed to the panel.
                base.ForeColor = value;

                this.SelectInternal(this.Focused);
            }
        }

        public bool DrawnHighlighted
        {
            get
            {
                return this.drawnHighlighted;
            }
        }

        public bool DrawnSelected
        {
            get
            {
                return this.drawnSelected;
            }
        }

        public string ToolTipText
        {
            get
            {
                return this.tooltipText;
            }
            set
            {
                this.tooltipText = value;
            }
        }
        /// <summary>
        /// Chooses the selected or normal colour set and applies it to the panel; selected forces
        /// thickness 2, while unselected drops to 1 only if not highlighted, so a hovered item
        /// being deselected keeps 2 until the mouse leaves.
        /// </summary>
        private void SelectInternal(bool selected)
        {
            Color newFillColor;
            Color newFillColor2;
            Color newForeColor;

            if (selected == true)
            {
                // selected - active
                newFillColor = this.SelectedFillColor;
                newFillColor2 = this.SelectedFillColor2;
                newForeColor = this.SelectedBorderColor;
                this.LineThickness = 2;
            }
            else
            {
                // not selected
                newFillColor = this.FillColor;
                newFillColor2 = this.FillColor2;
                newForeColor = this.BorderColor;

                if (this.DrawnHighlighted == false)
                {
                    this.LineThickness = 1;
                }
            }

            this.curvedPanel.FillColor = newFillColor;
            this.curvedPanel.FillColor2 = newFillColor2;
            this.curvedPanel.ForeColor = newForeColor;

            this.drawnSelected = selected;

            // Passing true also invalidates child controls, so the panel repaints with its new
            // colours.
            Invalidate(true);
        }

        private void curvedPanel_AfterPanelPaint(object sender, PaintEventArgs e)
        {
            // Drawing done by CustomPaint handlers or an override of OnCustomPaint happens after
            // the panel has painted, using the panel's PaintEventArgs, so it appears on top in
            // panel coordinates.
            this.OnCustomPaint(e);
        }

        protected bool Selectable
        {
            get
            {
                return this.selectable;
            }
            set
            {
                this.selectable = value;
                
                // UpdateStyles is needed for the changed style to take effect on a control whose
                // handle already exists.
                base.SetStyle(ControlStyles.Selectable, value);
                base.UpdateStyles();
            }
        }

        protected virtual void OnCustomPaint(PaintEventArgs e)
        {
            // The event is null when nothing has subscribed, so it is raised only if there are
            // handlers.
            if (this.CustomPaint != null)
            {
                this.CustomPaint(this, e);
            }
        }

        public event PaintEventHandler CustomPaint;
    }
}
