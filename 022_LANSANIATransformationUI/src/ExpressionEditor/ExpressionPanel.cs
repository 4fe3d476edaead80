/*
 * Draws one cell of an expression diagram as a left arrow, a captioned box and a right arrow side
 * by side. Dragging one cell onto another moves or swaps their parameter data, and the diagram is
 * then told to redraw. Every panel listens to the diagram's SelectedPanelChanged event, and
 * clicking or selecting a panel makes it the diagram's selection, so all panels update their
 * highlight together. Code outside this class sets the column, row and parent panel. IsChildOf
 * walks the parent links to refuse drops onto a panel that hangs below the dragged one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI.Helper;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
	internal class ExpressionPanel : System.Windows.Forms.Panel
	{
		private ExpressionArrowPanel leftArrow = new ExpressionArrowPanel();
		private ExpressionControl expressionControl = new ExpressionControl();
		private ExpressionArrowPanel rightArrow = new ExpressionArrowPanel();

		/// <summary>
		/// Grid position and parent link, set through the public properties. IsChildOf compares
		/// ColumnIndex values and follows parentPanel.
		/// </summary>
		private int columnIndex;
		private int rowIndex;
		private ExpressionPanel parentPanel;

		/// <summary>
		/// Area of system drag size centred on the mouse-down point. It is empty after mouse up.
		/// </summary>
		private Rectangle dragBoxFromMouseDown;

		private ExpressionParameterInfo expressionParameterInfo;
		private ExpressionDiagram expressionDiagram;
		
		/// <summary>
		/// Shows only the left arrow, with its arrow not drawn. No parameter info or diagram is
		/// attached, so the click, selection and drag handlers are not wired.
		/// </summary>
		public ExpressionPanel()
		{
			InitializeComponent();

			leftArrow.Visible = true;
			leftArrow.DrawArrow = false;
			expressionControl.Visible = false;
			rightArrow.Visible = false;
		}

		public ExpressionPanel(ExpressionParameterInfo expressionParameterInfo, ExpressionDiagram expressionDiagram)
		{
			InitializeComponent();

			this.expressionParameterInfo = expressionParameterInfo;
			this.expressionControl.Caption = expressionParameterInfo.Caption;
			this.expressionDiagram = expressionDiagram;

			// A Width of 0 or 1 turns off the right arrow's drawing, while 2 or more keeps its
			// default.
			if (this.expressionParameterInfo.Width < 2)
			{
				rightArrow.DrawArrow = false;
			}

			leftArrow.DrawHead = false;

			// Chooses the tooltip from the transformation property first, then the function
			// description, then the plain caption.
			ToolTipFiller filler = new ToolTipFiller();
			if (this.expressionParameterInfo.TransformationProperty != null)
			{
				this.expressionControl.ToolTipText = filler.FillToolTip(this.expressionParameterInfo.TransformationProperty, String.Empty);
			}
			else if (this.expressionParameterInfo.ExpressionFunctiodInfo != null)
			{
				this.expressionControl.ToolTipText = this.expressionParameterInfo.ExpressionFunctiodInfo.Description;
			}
			else
			{
				this.expressionControl.ToolTipText = this.expressionParameterInfo.Caption;
			}
			
			// All three parts share one handler, so a click anywhere in the panel selects it.
			leftArrow.Click += new EventHandler(expressionPanel_Click);
			expressionControl.Click += new EventHandler(expressionPanel_Click);
			rightArrow.Click += new EventHandler(expressionPanel_Click);
			
			// The diagram's event now holds a reference to this panel for as long as the
			// subscription lasts.
			this.expressionDiagram.SelectedPanelChanged += new EventHandler(expressionDiagram_SelectedPanelChanged);

			expressionControl.AllowDrop = true;

			expressionControl.MouseDown += new MouseEventHandler(expressionControl_MouseDown);
			expressionControl.MouseUp += new MouseEventHandler(expressionControl_MouseUp);
			expressionControl.MouseMove += new MouseEventHandler(expressionControl_MouseMove);
			expressionControl.DragOver += new DragEventHandler(expressionControl_DragOver);
			expressionControl.DragDrop += new DragEventHandler(expressionControl_DragDrop);
		}


		#region Event Handlers

		private void expressionControl_MouseDown(object sender, MouseEventArgs e)
		{
			Size dragSize = SystemInformation.DragSize;
			// With a drag size of 4 by 4 and a press at (50,20), the box starts at (48,18) and is
			// 4 by 4.
			dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
		}

		private void expressionControl_MouseUp(object sender, MouseEventArgs e)
		{
			dragBoxFromMouseDown = Rectangle.Empty;
		}

		private void expressionControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Starts a drag when the box is empty or the pointer has left it. The panel itself
				// is the drag data, which DragOver and DragDrop read back by type.
				if (dragBoxFromMouseDown == Rectangle.Empty || !dragBoxFromMouseDown.Contains(e.X, e.Y))
				{
					// init dragdrop
					expressionControl.DoDragDrop(this, DragDropEffects.Move | DragDropEffects.Link);
				}
			}
		}

		
		/// <summary>
		/// handles the dragging of an object above this panel
		/// </summary>
		private void expressionControl_DragOver(object sender, DragEventArgs e)
		{
			// return if the drag object is no ExpressionPanel 
			if (!e.Data.GetDataPresent(typeof(ExpressionPanel)))
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			
			ExpressionPanel draggedPanel = e.Data.GetData(typeof(ExpressionPanel)) as ExpressionPanel;

			// return if dragged panel is 'this' or the draged panel is empty
			if (draggedPanel == this || draggedPanel.ExpressionParameterInfo.IsEmpty)
			{
				e.Effect = DragDropEffects.None;
			}
			else if (!expressionParameterInfo.CanAdd(draggedPanel.ExpressionParameterInfo) || this.IsChildOf(draggedPanel))	// return if the dragged node can't be added or this is a child (lower in the chain) of the other
			{
				e.Effect = DragDropEffects.None;
			}
			else	// set the effect depending on the edited node is empty or contains a node
			{
				// Gives Move onto an empty cell and Link onto a filled one. DragDrop uses this
				// effect to choose between moving and swapping.
				if (expressionParameterInfo.IsEmpty)
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.Link;
				}
			}
		}
		
		/// <summary>
		/// handle the drag drop event when a object is droped on a panel
		/// </summary>
		private void expressionControl_DragDrop(object sender, DragEventArgs e)
		{
			// return if the drag object is no ExpressionPanel
			if (!e.Data.GetDataPresent(typeof(ExpressionPanel)))
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// get the dragged panel
			ExpressionPanel draggedPanel = e.Data.GetData(typeof(ExpressionPanel)) as ExpressionPanel;

			// Stays null for a move. For a link it keeps a copy of this cell's old data so the two
			// cells can swap.
			ExpressionParameterInfo parameterInfo = null;
		
			if (e.Effect == DragDropEffects.Link)
			{
				// link expression cells
				parameterInfo = expressionParameterInfo.Clone();
			}

			// overtake from dragged panel
			expressionParameterInfo.Assign(draggedPanel.ExpressionParameterInfo);

			// Dropping A onto B with Link gives B the data of A and gives A the former data of B.
			// With Move, B gets the data of A and A is emptied.
			if (parameterInfo != null)
			{
				draggedPanel.ExpressionParameterInfo.Assign(parameterInfo);
			}
			else
			{
				draggedPanel.ExpressionParameterInfo.Empty();
			}
			
			expressionDiagram.RedrawDiagram();
		}

		private void expressionDiagram_SelectedPanelChanged(object sender, EventArgs e)
		{
			// Each panel compares itself with the new selection. The old one goes back to
			// thickness 1, and the new one gets thickness 2 and focus.
			Highlight(this.expressionDiagram.SelectedPanel == this);
		}

		private void expressionPanel_Click(object sender, EventArgs e)
		{
			expressionDiagram.SelectedPanel = this;
		}
		#endregion


		protected override void Select(bool directed, bool forward)
		{
			base.Select(directed, forward);

			// Selection by keyboard also becomes the diagram selection, in the same way as a
			// click.
			expressionDiagram.SelectedPanel = this;
		}

		public static int PanelWidth
		{
			get
			{
				// 30 * 2 + 160 = 220 pixels.
				return (ArrowLength * 2) + ControlLength;
			}
		}
		public static int PanelHeight
		{
			get
			{
				return 40;
			}
		}
		public ExpressionParameterInfo ExpressionParameterInfo
		{
			get
			{
				return expressionParameterInfo;
			}
		}
		public ExpressionControl ExpressionControl
		{
			get
			{
				return expressionControl;
			}
		}
		public int DrawConnectionLine
		{
			get
			{
				// Only the left arrow draws the connection line.
				return leftArrow.DrawConnectionLine;
			}
			set
			{
				leftArrow.DrawConnectionLine = value;
			}
		}
		public int ColumnIndex
		{
			get 
			{
				return columnIndex;
			}
			set 
			{
				columnIndex = value;
			}
		}
		public int RowIndex
		{
			get 
			{
				return rowIndex;
			}
			set 
			{
				rowIndex = value;
			}
		}
		public ExpressionPanel ParentPanel
		{
			get 
			{
				return parentPanel;
			}
			set 
			{
				parentPanel = value;
				
				// With a parent, the left arrow draws its line. Without one, nothing is drawn. The
				// head stays off in both cases.
				if (parentPanel != null)
				{
					leftArrow.DrawArrow = true;
					leftArrow.DrawHead = false;
				}
				else
				{
					leftArrow.DrawArrow = false;
					leftArrow.DrawHead = false;
				}
			}
		}
		private void Highlight(bool highlighted)
		{
			// highlight if selected
			if (highlighted)
			{
				expressionControl.LineThickness = 2;
				this.Focus();
				return;
			}
			
			expressionControl.LineThickness = 1;
		}

		/// <summary>
		/// Follows this panel's parent chain while the column index is not below the dragged
		/// panel's column, and returns true once the dragged panel is reached. Example: with a
		/// chain 3→2→1 and the dragged panel at column 1, the walk reaches it and returns true.
		/// With the dragged panel at column 4, the loop never runs and the result is false.
		/// </summary>
		private bool IsChildOf(ExpressionPanel panel)
		{
			if (panel == null)
			{
				return false;
			}

			ExpressionPanel child = this;
			while ((child != null) && (child.ColumnIndex >= panel.ColumnIndex))
			{
				if (child == panel)
				{
					return true;
				}

				child = child.parentPanel;
			}

			return false;
		}


        /// <summary>
        /// Creates new arrow and box controls and places them at x = 0, 30 and 190. Each is 40
        /// high, inside a panel 220 wide.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpressionPanel));
			this.leftArrow = new ExpressionArrowPanel();
			this.expressionControl = new ExpressionControl();
			this.rightArrow = new ExpressionArrowPanel();
			this.SuspendLayout();
            // 
            // leftArrow
            // 
			this.leftArrow.ArrowHeadHeight = 15;
			this.leftArrow.ArrowHeadWidth = 10;
			this.leftArrow.Color = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(111)), ((System.Byte)(181)));
			this.leftArrow.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.leftArrow.LineThickness = 1;
			this.leftArrow.Location = new System.Drawing.Point(0, 0);
			this.leftArrow.Name = "inputArrow";
            this.leftArrow.Size = new System.Drawing.Size(ArrowLength, PanelHeight);
			this.leftArrow.TabIndex = 0;
            // 
            // expressionControl
            // 
			this.expressionControl.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(148)), ((System.Byte)(207)));
			this.expressionControl.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.expressionControl.Caption = null;
			this.expressionControl.FillColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(237)), ((System.Byte)(244)));
			this.expressionControl.FillColor2 = System.Drawing.Color.FromArgb(((System.Byte)(218)), ((System.Byte)(218)), ((System.Byte)(230)));
			this.expressionControl.LineThickness = 1;
            this.expressionControl.Location = new System.Drawing.Point(ArrowLength, 0);
			this.expressionControl.Name = "expressionControl";
			this.expressionControl.SelectedBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(148)), ((System.Byte)(207)));
			this.expressionControl.SelectedFillColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(241)), ((System.Byte)(222)));
			this.expressionControl.SelectedFillColor2 = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(200)), ((System.Byte)(154)));
            this.expressionControl.Size = new System.Drawing.Size(ControlLength, PanelHeight);
			this.expressionControl.TabIndex = 1;
			this.expressionControl.ToolTipText = null;
            // 
            // rightArrow
            // 
			this.rightArrow.ArrowHeadHeight = 15;
			this.rightArrow.ArrowHeadWidth = 10;
			this.rightArrow.Color = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(111)), ((System.Byte)(181)));
			this.rightArrow.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.rightArrow.LineThickness = 1;
            this.rightArrow.Location = new System.Drawing.Point(
                ArrowLength + ControlLength, 0);
			this.rightArrow.Name = "outputArrow";
            this.rightArrow.Size = new System.Drawing.Size(ArrowLength, PanelHeight);
			this.rightArrow.TabIndex = 0;
            // 
            // ExpressionPanel
            // 
            this.Size = new System.Drawing.Size(PanelWidth, PanelHeight);
			this.Controls.Add(this.leftArrow);
			this.Controls.Add(this.expressionControl);
			this.Controls.Add(this.rightArrow);
            this.Anchor = (
                (AnchorStyles)(
                (AnchorStyles.Top | AnchorStyles.Left)));
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Width of the middle box. Together with ArrowLength it fixes PanelWidth and the positions
		/// of the child controls.
		/// </summary>
		private static int ControlLength
		{
			get
			{
				return 160;
			}
		}
		private static int ArrowLength
		{
			get
			{
				return 30;
			}
		}
	}
}
