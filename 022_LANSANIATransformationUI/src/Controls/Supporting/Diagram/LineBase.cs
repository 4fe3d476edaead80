/*
 * Base of the line controls: it holds the thickness, smoothing and dash settings, invalidating on
 * each change. It routes the control's Paint event to a virtual handler that subclasses override
 * to draw their shape.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
    /// <summary>
    /// Base of the line controls: a transparent control that paints one line in its ForeColor.
    /// </summary>
    internal class LineBase : Control
    {
        /// <summary>
        /// StraightLine creates and disposes this pen within each paint, so nothing is held between
        /// paints.
        /// </summary>
        protected Pen pen;
        private int thickness = 1;
        private bool antiAlias = true;
        private DashStyle dashStyle = DashStyle.Solid;

        public LineBase()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            this.Paint += new PaintEventHandler(LineBase_Paint);
        }

        /// <summary>
        /// DefaultValue lets the designer skip serialising a property left at its default.
        /// </summary>
        [Category("Line Properties"), DefaultValue(1)]
        public int Thickness
        {
            get { return this.thickness; }
            set { this.thickness = value; Invalidate(); }
        }

        [Category("Line Properties"), DefaultValue(true)]
        public bool AntiAlias
        {
            get { return this.antiAlias; }
            set { this.antiAlias = value; Invalidate(); }
        }

        [Category("Line Properties"), DefaultValue(typeof(DashStyle), "Solid")]
        public DashStyle DashStyle
        {
            get { return this.dashStyle; }
            set { this.dashStyle = value; Invalidate(); }
        }

        /// <summary>
        /// Hooked to Paint in the constructor; it does nothing here, so a line's shape comes only
        /// from an override.
        /// </summary>
        protected virtual void LineBase_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
