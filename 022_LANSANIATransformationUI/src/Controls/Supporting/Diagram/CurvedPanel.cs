/*
 * Draws a panel as a rounded box and shares its outline and fill code with other controls. OnPaint
 * insets a rectangle by half the border thickness, builds the outline with GetPath, scales the
 * fill colours' alpha by FillTransparency and passes everything to PaintBox. It then lets the base
 * Panel raise Paint before it raises AfterPanelPaint, so both kinds of handler draw over the box.
 * Every property setter invalidates, so a change repaints at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
    /// <summary>
    /// A panel drawn as a box with rounded corners: filled with a vertical gradient from FillColor
    /// to FillColor2 and outlined in ForeColor. FillTransparency is a percentage (0 is opaque).
    /// AfterPanelPaint lets the owner draw on top.
    /// </summary>
    internal class CurvedPanel : Panel
    {
        private Color fillColor = SystemColors.Control;
        private Color fillColor2 = Color.Empty;
        /// <summary>
        /// Default of 1 gives an alpha scale of 255 * 99 / 100 = 252 in integer arithmetic, so the
        /// fill is slightly see-through unless this is set to 0.
        /// </summary>
        private int fillTransparency = 1;
        private int lineThickness = 1;
        private DashStyle borderStyle = DashStyle.Solid;
        private int upperLeftCornerRadius;
        private int upperRightCornerRadius;
        private int lowerLeftCornerRadius;
        private int lowerRightCornerRadius;

        public event PaintEventHandler AfterPanelPaint;

        public CurvedPanel()
        {
            // The control draws all of itself off-screen in one pass. The transparent BackColor
            // lets the parent show outside the rounded corners, and ResizeRedraw repaints on
            // resize because the outline depends on the size.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            this.BackColor = Color.Transparent;
        }

        public Color FillColor { get { return fillColor; } set { fillColor = value; Invalidate(); } }
        public Color FillColor2 { get { return fillColor2; } set { fillColor2 = value; Invalidate(); } }
        public int FillTransparency { get { return fillTransparency; } set { fillTransparency = value; Invalidate(); } }
        public int LineThickness { get { return lineThickness; } set { lineThickness = value; Invalidate(); } }
        /// <summary>
        /// Hides Panel.BorderStyle with the dash style of the drawn outline.
        /// </summary>
        public new DashStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
        public int UpperLeftCornerRadius { get { return upperLeftCornerRadius; } set { upperLeftCornerRadius = value; Invalidate(); } }
        public int UpperRightCornerRadius { get { return upperRightCornerRadius; } set { upperRightCornerRadius = value; Invalidate(); } }
        public int LowerLeftCornerRadius { get { return lowerLeftCornerRadius; } set { lowerLeftCornerRadius = value; Invalidate(); } }
        public int LowerRightCornerRadius { get { return lowerRightCornerRadius; } set { lowerRightCornerRadius = value; Invalidate(); } }

        /// <summary>
        /// The outline of a w by h box with the four corner radii (0 gives a square corner).
        /// </summary>
        internal static GraphicsPath GetPath(Rectangle r, int ul, int ur, int lr, int ll)
        {
            GraphicsPath path = new GraphicsPath();
            // Corners are added clockwise from the upper left, each arc sweeping 90 degrees.
            // GraphicsPath joins each segment to the next with a straight line, so the edges need
            // no calls of their own. A zero radius adds a one-point line, so the square corner
            // still lies in the path.
            if (ul > 0) path.AddArc(r.Left, r.Top, ul * 2, ul * 2, 180, 90); else path.AddLine(r.Left, r.Top, r.Left, r.Top);
            if (ur > 0) path.AddArc(r.Right - ur * 2, r.Top, ur * 2, ur * 2, 270, 90); else path.AddLine(r.Right, r.Top, r.Right, r.Top);
            if (lr > 0) path.AddArc(r.Right - lr * 2, r.Bottom - lr * 2, lr * 2, lr * 2, 0, 90); else path.AddLine(r.Right, r.Bottom, r.Right, r.Bottom);
            if (ll > 0) path.AddArc(r.Left, r.Bottom - ll * 2, ll * 2, ll * 2, 90, 90); else path.AddLine(r.Left, r.Bottom, r.Left, r.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Fills and outlines a rounded box; shared with the expression editor's boxes.
        /// </summary>
        internal static void PaintBox(Graphics g, Rectangle r, GraphicsPath path, Color fill, Color fill2, Color border, DashStyle style, int thickness)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Filling is skipped for a fully transparent colour and for an empty rectangle, which
            // LinearGradientBrush rejects.
            if (fill.A != 0 && r.Width > 0 && r.Height > 0)
            {
                using (Brush brush = fill2.IsEmpty || fill2.A == 0
                    ? (Brush)new SolidBrush(fill) : new LinearGradientBrush(r, fill, fill2, LinearGradientMode.Vertical))
                {
                    g.FillPath(brush, path);
                }
            }
            if (thickness > 0)
            {
                using (Pen pen = new Pen(border, thickness))
                {
                    pen.DashStyle = style;
                    g.DrawPath(pen, path);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Insetting by half the pen keeps the centred stroke inside: with thickness 3 and
            // width 100, r starts at x 1 with width 96, so the right edge at 97 is stroked from
            // 95.5 to 98.5.
            Rectangle r = new Rectangle(lineThickness / 2, lineThickness / 2, Width - lineThickness - 1, Height - lineThickness - 1);
            // GetPath takes the radii clockwise, which is why lower right comes before lower left.
            using (GraphicsPath path = GetPath(r, upperLeftCornerRadius, upperRightCornerRadius, lowerRightCornerRadius, lowerLeftCornerRadius))
            {
                // Transparency 0 gives 255, 50 gives 127, and 100 gives 0, after which the fill is
                // skipped. Values outside 0 to 100 push the alpha outside 0 to 255, which
                // Color.FromArgb rejects. With a colour at alpha 128 and transparency 50, the
                // result is 127 * 128 / 255 = 63.
                int alpha = 255 * (100 - fillTransparency) / 100;
                PaintBox(e.Graphics, r, path, fillColor.A == 0 ? fillColor : Color.FromArgb(alpha * fillColor.A / 255, fillColor),
                    fillColor2.IsEmpty || fillColor2.A == 0 ? fillColor2 : Color.FromArgb(alpha * fillColor2.A / 255, fillColor2), ForeColor, borderStyle, lineThickness);
            }
            base.OnPaint(e);
            if (AfterPanelPaint != null)
            {
                AfterPanelPaint(this, e);
            }
        }
    }
}
