using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using LANSANIA.Transformation.Data;
using System.ComponentModel;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
	/// <summary>
	/// Represents custom diagram control.
	/// </summary>
	internal class ExpressionDiagram : UserControl
	{
		#region Events

		/// <summary>
		/// Occurs whenever selected panel changed.
		/// </summary>
		public event EventHandler SelectedPanelChanged;

		/// <summary>
		/// Occurs whenever diagram redrawed.
		/// </summary>
		public event EventHandler DiagramRedrawn;

		#endregion

		#region Constructors

		/// <summary>
		/// Initialize a new instance of <see cref="ExpressionDiagram"/>.
		/// </summary>
		public ExpressionDiagram()
		{
			InitializeComponent();

			// Columns are laid out from this offset. Column 0 starts 30 pixels left of the control
			// edge, and column n starts at n * PanelWidth - 30.
			DrawingOffset = -30;

			drawingHeight = 0;

			hasChanged = false;
			// The first redraw only loads the expression. Every later redraw marks the diagram as
			// changed.
			afterFirstRedraw = false;

			// The buffer keeps at most five snapshots. Index -1 means nothing has been pushed yet,
			// and the first redraw fills slot 0.
			maxUndo = 5;
			expressionUndoBuffer = new ExpressionParameterInfo[maxUndo];
			expressionUndoIndex = -1;
		}

		#endregion

		#region Private/Protected Members

		private List<List<ExpressionPanel>> columns = new List<List<ExpressionPanel>>();
		private ExpressionParameterInfo expressionParameterInfo;
		private ExpressionPanel selectedPanel;
		private int drawingOffset;
		private int drawingHeight;
		private bool hasChanged;
		private bool afterFirstRedraw;
		private ExpressionParameterInfo[] expressionUndoBuffer;
		private int expressionUndoIndex;
		private int maxUndo;

		/// <summary>
		/// Gets or sets the selected panel.
		/// </summary>
		public ExpressionPanel SelectedPanel
		{
			get { return selectedPanel; }
			set
			{
				ExpressionPanel old = selectedPanel;

				selectedPanel = value;

				// The event fires only when a different panel is assigned. Reassigning the current
				// panel is silent.
				if (old != value)
					FireSelectedPanelChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gets or sets the drawing offset.
		/// </summary>
		public int DrawingOffset
		{
			get { return drawingOffset; }
			set { drawingOffset = value; }
		}

		/// <summary>
		/// Gets the drawing height.
		/// </summary>
		public int DrawingHeight
		{
			get { return drawingHeight; }
		}

		/// <summary>
		/// Gets or sets the diagram expression parameter info.
		/// </summary>
		public ExpressionParameterInfo ExpressionParameterInfo
		{
			get { return expressionParameterInfo; }
			set
			{
				// Every assignment redraws and pushes a new undo snapshot, after which redo is no
				// longer possible.
				expressionParameterInfo = value;
				RedrawDiagram();
			}
		}

		public Control ExpressionPanelsArea
		{
			get { return this; }
		}

		/// <summary>
		/// Gets or sets whether diagram has changed.
		/// </summary>
		public bool HasChanged
		{
			get { return hasChanged; }
			set { hasChanged = value; }
		}

		/// <summary>
		/// Gets whether diagram has any empty panel.
		/// </summary>
		public bool HasEmptyPanels
		{
			get
			{
				foreach (List<ExpressionPanel> column in columns)
					foreach (ExpressionPanel ctrl in column)
						if (ctrl.ExpressionControl.Visible && ctrl.ExpressionParameterInfo != null && ctrl.ExpressionParameterInfo.IsEmpty)
							return true;

				return false;
			}
		}

		/// <summary>
		/// Gets whether can undo.
		/// </summary>
		public bool CanUndo
		{
			get
			{
				// Undo stops at slot 0, so the oldest kept snapshot cannot itself be undone.
				if (expressionUndoIndex > 0)
				{
					if (expressionUndoBuffer[expressionUndoIndex - 1] == null)
						return false;

					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets whether can redo.
		/// </summary>
		public bool CanRedo
		{
			get
			{
				if (expressionUndoIndex < maxUndo - 1)
				{
					// A null slot ends the redo chain. PushUndoBuffer writes one after each new
					// snapshot unless the buffer is full.
					if (expressionUndoBuffer[expressionUndoIndex + 1] == null)
						return false;

					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Redraws the diagram.
		/// </summary>
		public void RedrawDiagram()
		{
			RedrawDiagram(true);
		}

		/// <summary>
		/// Clears the diagram.
		/// </summary>
		public void ClearDiagram()
		{
			foreach (List<ExpressionPanel> column in columns)
				foreach (ExpressionPanel panel in column)
					panel.Dispose();

			columns.Clear();
			ExpressionPanelsArea.Controls.Clear();
		}

		/// <summary>
		/// Do undo last action.
		/// </summary>
		public void Undo()
		{
			if (!this.CanUndo)
				return;

			WalkUndoBuffer(false);
		}

		/// <summary>
		/// Do redo last action.
		/// </summary>
		public void Redo()
		{
			if (!this.CanRedo)
				return;

			WalkUndoBuffer(true);
		}

		/// <summary>
		/// Redraws diagram.
		/// </summary>
		/// <param name="pushUndoBuffer"><b>True</b> for pushing new undo; otherwise, <b>false</b>.</param>
		private void RedrawDiagram(bool pushUndoBuffer)
		{
			// The panels must exist before the connection lines and selection are set. The
			// snapshot and the event come only after the diagram is complete.
			ClearDiagram();

			if (expressionParameterInfo != null)
				AddPanel(expressionParameterInfo, 0, 0, null);

			if (afterFirstRedraw)
				hasChanged = true;
			else
				afterFirstRedraw = true;

			ConnectionLines();

			// Undo and redo pass false so that walking the buffer does not record a new snapshot
			// and cut off the redo chain.
			if (pushUndoBuffer)
				PushUndoBuffer();

			FireDiagramRedrawn(EventArgs.Empty);
		}

		/// <summary>
		/// Pushes new undo to undo buffer.
		/// </summary>
		private void PushUndoBuffer()
		{
			if (expressionUndoIndex < maxUndo - 1)
			{
				expressionUndoBuffer[++expressionUndoIndex] = expressionParameterInfo == null ? null : expressionParameterInfo.Clone();

				// Nulling the next slot keeps redo from reaching snapshots left over from a branch
				// that was undone.
				if (expressionUndoIndex < maxUndo - 1)
					expressionUndoBuffer[expressionUndoIndex + 1] = null;
			}
			else
			{
				// When the buffer is full, the oldest snapshot is dropped by shifting left.
				// Example: after five pushes the index is 4, and a sixth push discards slot 0
				// while the index stays at 4.
				for (int i = 0; i < maxUndo - 1; i++)
					expressionUndoBuffer[i] = expressionUndoBuffer[i + 1];

				expressionUndoBuffer[maxUndo - 1] = expressionParameterInfo == null ? null : expressionParameterInfo.Clone();
				expressionUndoIndex = maxUndo - 1;
			}
		}

		/// <summary>
		/// Walks in buffer.
		/// </summary>
		/// <param name="future"><b>True</b> for future; otherwise <b>false</b>.</param>
		private void WalkUndoBuffer(bool future)
		{
			if (future)
			{
				if (expressionUndoIndex < maxUndo - 1)
				{
					if (expressionUndoBuffer[expressionUndoIndex + 1] == null)
						return;

					// The buffer slot itself is never handed out. The live expression gets a Clone
					// of it.
					expressionParameterInfo = expressionUndoBuffer[++expressionUndoIndex].Clone();
				}
			}
			else
			{
				if (expressionUndoIndex > 0)
				{
					if (expressionUndoBuffer[expressionUndoIndex - 1] == null)
						return;

					expressionParameterInfo = expressionUndoBuffer[--expressionUndoIndex].Clone();
				}
			}

			RedrawDiagram(false);
		}

		/// <summary>
		/// Initializes component.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ExpressionDiagram
			// 
			this.SuspendLayout();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = false;
			this.Name = "ExpressionDiagram";
			this.Size = new System.Drawing.Size(0, 0);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Fires the <see cref="SelectedPanelChanged"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void FireSelectedPanelChanged(EventArgs e)
		{
			if (SelectedPanelChanged != null)
				SelectedPanelChanged(this, e);
		}

		/// <summary>
		/// Fires the <see cref="DiagramRedrawn"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void FireDiagramRedrawn(EventArgs e)
		{
			if (DiagramRedrawn != null)
				DiagramRedrawn(this, e);
		}

		/// <summary>
		/// Adds new panel by expression parameter info.
		/// </summary>
		/// <param name="expressionParameterInfo">Describes the underlying object of panel.</param>
		/// <param name="columnIndex">Column number.</param>
		/// <param name="rowIndex">Row number.</param>
		/// <param name="parentPanel">The panel's parent <see cref="ExpressionPanel"/>.</param>
		private void AddPanel(ExpressionParameterInfo expressionParameterInfo, int columnIndex, int rowIndex, ExpressionPanel parentPanel)
		{
			if (expressionParameterInfo == null) return;

			// Fills the column with placeholder panels up to rowIndex, so rows beside a taller
			// sibling still have a panel. The placeholder at rowIndex is then replaced below.
			ResizeArray(columnIndex, rowIndex);

			ExpressionPanel expressionPanel = new ExpressionPanel(expressionParameterInfo, this);
			expressionPanel.ParentPanel = parentPanel;

			List<ExpressionPanel> column = columns[columnIndex];

			expressionPanel.Top = rowIndex * ExpressionPanel.PanelHeight;
			expressionPanel.RowIndex = rowIndex;
			expressionPanel.Left = columnIndex * ExpressionPanel.PanelWidth + drawingOffset;
			expressionPanel.ColumnIndex = columnIndex;

			// Function panels and constant panels get their own colours. A slot with neither a
			// property nor a constant is drawn dashed and grey, and property panels keep the
			// default look.
			if (expressionParameterInfo.ExpressionFunctiodInfo != null)
			{
				expressionPanel.ExpressionControl.BorderColor = Color.FromArgb(139, 148, 207);
				expressionPanel.ExpressionControl.FillColor = Color.FromArgb(255, 241, 222);
				expressionPanel.ExpressionControl.FillColor2 = Color.FromArgb(234, 200, 154);
			}
			else if (expressionParameterInfo.TransformationProperty == null)
			{
				if (expressionParameterInfo.ConstantValue != null)
				{
					expressionPanel.ExpressionControl.BorderColor = Color.FromArgb(139, 148, 207);
					expressionPanel.ExpressionControl.FillColor = Color.FromArgb(255, 242, 237);
					expressionPanel.ExpressionControl.FillColor2 = Color.FromArgb(252, 219, 210);
				}
				else
				{
					expressionPanel.ExpressionControl.BorderStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					expressionPanel.ExpressionControl.FillColor = Color.Transparent;
					expressionPanel.ExpressionControl.FillColor2 = Color.Transparent;
					expressionPanel.ExpressionControl.BorderColor = Color.Gray;
					expressionPanel.ExpressionControl.ForeColor = Color.Gray;
				}
			}

			ExpressionPanelsArea.Controls.Remove(column[rowIndex]);
			column[rowIndex].Dispose();
			column[rowIndex] = expressionPanel;

			ExpressionPanelsArea.Controls.Add(expressionPanel);

			// Set from the panel added last, not kept as a running maximum.
			drawingHeight = ExpressionPanel.PanelHeight * (rowIndex + 1);

			if (expressionParameterInfo.ExpressionFunctiodInfo != null)
			{
				int _rowIndex = 0;

				foreach (ExpressionParameterInfo info in expressionParameterInfo.ExpressionFunctiodInfo.ExpressionParameterInfos)
				{
					AddPanel(info, columnIndex + 1, rowIndex + _rowIndex, expressionPanel);

					// A child's Height sets where the next sibling starts. Example: children of
					// heights 2 and 1 under a panel at row 0 go to rows 0 and 2, and row 1 of that
					// column stays a placeholder.
					_rowIndex += info.Height;
				}
			}
		}

		/// <summary>
		/// Resizes columns array.
		/// </summary>
		private void ResizeArray(int columnIndex, int rowIndex)
		{
			while (columns.Count <= columnIndex) columns.Add(new List<ExpressionPanel>());

			List<ExpressionPanel> column = columns[columnIndex];

			while (column.Count <= rowIndex)
			{
				ExpressionPanel expressionPanel = new ExpressionPanel();

				expressionPanel.Top = column.Count * ExpressionPanel.PanelHeight;
				expressionPanel.RowIndex = column.Count;
				expressionPanel.Left = columnIndex * ExpressionPanel.PanelWidth + drawingOffset;
				expressionPanel.ColumnIndex = columnIndex;

				column.Add(expressionPanel);

				ExpressionPanelsArea.Controls.Add(expressionPanel);
			}
		}

		/// <summary>
		/// Generates lines to connect panels.
		/// </summary>
		private void ConnectionLines()
		{
			ExpressionPanel emptyExpressionPanel = null;

			foreach (List<ExpressionPanel> column in columns)
				for (int rowIndex = 0; rowIndex < column.Count; rowIndex++)
				{
					if (column[rowIndex].ExpressionParameterInfo != null &&
						column[rowIndex].ExpressionParameterInfo.IsEmpty)
						emptyExpressionPanel = column[rowIndex];

					// Rows already marked during an earlier sibling's pass are skipped.
					if (column[rowIndex].DrawConnectionLine > 0)
						continue;

					ExpressionPanel parentPanel = column[rowIndex].ParentPanel;

					// Lines are drawn only for parents with more than one child.
					if (parentPanel == null || parentPanel.ExpressionParameterInfo == null || parentPanel.ExpressionParameterInfo.ChildCount <= 1)
						continue;

					// The first child gets 2, the rows between get 3, and the last child gets 1.
					// Placeholder rows get 3 without counting as a child. Example: with ChildCount
					// 3, the three child rows are marked 2, 3, 1.
					column[rowIndex].DrawConnectionLine = 2;

					int drawnCount = 2;
					for (int i = 1; rowIndex + i < column.Count; i++)
					{
						if (column[rowIndex + i].ExpressionParameterInfo == null)
							column[rowIndex + i].DrawConnectionLine = 3;
						else if (drawnCount == parentPanel.ExpressionParameterInfo.ChildCount)
						{
							column[rowIndex + i].DrawConnectionLine = 1;
							break;
						}
						else if (drawnCount < parentPanel.ExpressionParameterInfo.ChildCount)
						{
							column[rowIndex + i].DrawConnectionLine = 3;
							drawnCount++;
						}
					}
				}

			// The last empty panel found while scanning column by column is selected. Otherwise
			// the bottom panel of the rightmost column is selected.
			if (emptyExpressionPanel != null)
				SelectedPanel = emptyExpressionPanel;
			else if (columns.Count > 0)
			{
				List<ExpressionPanel> column = columns[columns.Count - 1];
				SelectedPanel = column[column.Count - 1];
			}
			else
				SelectedPanel = null;

			if (SelectedPanel != null)
				this.ScrollControlIntoView(SelectedPanel);
		}

		/// <summary>
		/// Disposes the instance.
		/// </summary>
		/// <param name="disposing"><b>True</b> for disposing; otherwise, <b>false</b>.</param>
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
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion
	}
}
