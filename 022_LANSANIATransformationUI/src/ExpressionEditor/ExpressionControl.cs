/*
 * Draws one box of the expression diagram. OnPaint caps the corner radius to the box height and
 * reuses CurvedPanel's GetPath and PaintBox to fill and outline it. It then draws the caption over
 * it; the tool tip is held by a ToolTip component owned and disposed by the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LANSANIA.Transformation.UI.Controls.Supporting.Diagram;

namespace LANSANIA.Transformation.UI.ExpressionEditor
{
	/// <summary>
	/// One box of the expression diagram: a rounded box filled with a gradient, outlined, with its
	/// caption centred and its tool tip shown on hover.
	/// </summary>
	internal class ExpressionControl : Control
	{
		private string caption;
		private Color borderColor = Color.Gray;
		private DashStyle borderStyle = DashStyle.Solid;
		private Color fillColor = SystemColors.Control;
		private Color fillColor2 = SystemColors.Control;
		private Color selectedBorderColor = Color.Gray;
		private Color selectedFillColor = SystemColors.Control;
		private Color selectedFillColor2 = SystemColors.Control;
		private int lineThickness = 1;
		private ToolTip toolTip = new ToolTip();

		public ExpressionControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
			BackColor = Color.Transparent;
			Font = new Font("Tahoma", 8.25f);
		}

		public string Caption { get { return caption; } set { caption = value; Invalidate(); } }
		/// <summary>
		/// The text lives in the ToolTip component, not in a field, so the getter returns what was
		/// last set for this control.
		/// </summary>
		public string ToolTipText { get { return toolTip.GetToolTip(this); } set { toolTip.SetToolTip(this, value); } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
		public DashStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
		public Color FillColor { get { return fillColor; } set { fillColor = value; Invalidate(); } }
		public Color FillColor2 { get { return fillColor2; } set { fillColor2 = value; Invalidate(); } }
		public Color SelectedBorderColor { get { return selectedBorderColor; } set { selectedBorderColor = value; } }
		public Color SelectedFillColor { get { return selectedFillColor; } set { selectedFillColor = value; } }
		public Color SelectedFillColor2 { get { return selectedFillColor2; } set { selectedFillColor2 = value; } }
		public int LineThickness { get { return lineThickness; } set { lineThickness = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = new Rectangle(lineThickness / 2, lineThickness / 2, Width - lineThickness - 1, Height - lineThickness - 1);
			// The cap keeps the arcs inside the box: a 15-pixel control with thickness 1 gives
			// r.Height 13 and radius 6, while taller boxes keep radius 10.
			int radius = Math.Min(10, r.Height / 2);
			using (GraphicsPath path = CurvedPanel.GetPath(r, radius, radius, radius, radius))
			{
				// Colours are used as set, with no transparency scaling; the default FillColor2
				// equals FillColor, so the default gradient looks solid.
				CurvedPanel.PaintBox(e.Graphics, r, path, fillColor, fillColor2, borderColor, borderStyle, lineThickness);
			}
			// The caption is centred in the box and cut with an ellipsis when it is too wide.
			TextRenderer.DrawText(e.Graphics, caption, Font, r, ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The ToolTip is a component, not a child control, so it is disposed here.
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
