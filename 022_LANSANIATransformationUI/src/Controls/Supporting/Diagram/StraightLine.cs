/*
 * Draws one line across the control, chosen by LineType. It uses the pen settings inherited from
 * LineBase and repaints whenever the type changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
    /// <summary>
    /// A straight line through the middle of the control, across it or along a diagonal.
    /// </summary>
    internal class StraightLine : LineBase
    {
        private StraightLineTypes lineType = StraightLineTypes.Horizontal;

        [Category("Line Properties"), DefaultValue(typeof(StraightLineTypes), "Horizontal")]
        public StraightLineTypes LineType
        {
            get { return this.lineType; }
            set { this.lineType = value; Invalidate(); }
        }

        protected override void LineBase_Paint(object sender, PaintEventArgs e)
        {
            // The pen is built from the current ForeColor, Thickness and DashStyle on every paint,
            // so property changes show on the next repaint.
            this.pen = new Pen(this.ForeColor, this.Thickness);
            this.pen.DashStyle = this.DashStyle;

            // Smoothing is only ever switched on; when AntiAlias is false, the Graphics keeps the
            // mode it was handed.
            if (this.AntiAlias)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            }

            switch (this.lineType)
            {
                case StraightLineTypes.Horizontal:
                    // Integer halving places the line on row 2 for a height of 5.
                    e.Graphics.DrawLine(this.pen, 0, Height / 2, Width, Height / 2);
                    break;
                case StraightLineTypes.Vertical:
                    e.Graphics.DrawLine(this.pen, Width / 2, 0, Width / 2, Height);
                    break;
                case StraightLineTypes.DiagonalDescending:
                    // The descending diagonal runs from top left to bottom right; the ascending
                    // one runs from bottom left to top right.
                    e.Graphics.DrawLine(this.pen, 0, 0, Width, Height);
                    break;
                case StraightLineTypes.DiagonalAscending:
                    e.Graphics.DrawLine(this.pen, 0, Height, Width, 0);
                    break;
            }
            this.pen.Dispose();
        }
    }
}
