/*
 * Draws one quarter of an ellipse whose bounds are twice the control's size, so that only a single
 * curved corner falls inside the client area. CurveType chooses which quarter is drawn. Setting
 * CurveType triggers a repaint, and each paint builds a new pen from ForeColor and Thickness.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
    internal class CurvedLine : LineBase
    {
        private CurvedLineTypes curveType;

        public CurvedLine()
        {
            this.curveType = CurvedLineTypes.UpperLeftQuarterCirle;
        }

        [Category("Line Properties"), Description("Specifies the type of curve the control will display"),
        DefaultValue(typeof(CurvedLineTypes), "CurvedLineTypes.LowerLeftQuarterCirle")]
        public CurvedLineTypes CurveType
        {
            get { return this.curveType; }
            // Invalidate queues a repaint, so the new curve appears without waiting for another
            // paint trigger.
            set { this.curveType = value; Invalidate(); }
        }

        protected override void LineBase_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect;

            // At twice the width and height, the ellipse is centred on the control's lower-right
            // corner. For Width 100 and Height 60, the bounds are 200 by 120 and the centre is at
            // (100, 60).
            rect = new Rectangle(0, 0, Width * 2, Height * 2); 
            // The stroke is centred on the path, so shrinking the bounds by half the thickness on
            // every side keeps the whole stroke inside the client area.
            rect.Inflate( -Thickness / 2, -Thickness / 2 );
            this.pen = new Pen(this.ForeColor, this.Thickness);

            // If the AntiAlias property is set then smooth the graphics
            if (this.AntiAlias)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            }

            switch (this.curveType)
            {
                case CurvedLineTypes.UpperLeftQuarterCirle:
                    // GDI+ angles run clockwise from the positive x axis, so 180 to 270 degrees is
                    // the upper-left quarter, which is already in view without moving the bounds.
                    e.Graphics.DrawArc(this.pen, rect, 180, 90);
                    break;

                case CurvedLineTypes.UpperRightQuarterCirle:
                    // Shifting the bounds left by Width puts the centre on the left edge, so the
                    // upper-right quarter (270 to 360 degrees) lands in view.
                    rect.Offset(-Width, 0);
                    e.Graphics.DrawArc(this.pen, rect, 270, 90);
                    break;
                case CurvedLineTypes.LowerLeftQuarterCirle:
                    rect.Offset(0, -Height);
                    e.Graphics.DrawArc(this.pen, rect, 90, 90);
                    break;
                case CurvedLineTypes.LowerRightQuarterCircle:
                    // Shifting by both Width and Height puts the centre at the origin, so the
                    // lower-right quarter (0 to 90 degrees) fills the control.
                    rect.Offset(-Width, -Height);
                    e.Graphics.DrawArc(this.pen, rect, 0, 90);
                    break;
            }
        }
    }
}
