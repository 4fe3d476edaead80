/*
 * Paints a flat connector for the expression editor: a horizontal line through the vertical middle
 * of the client area, an optional filled arrowhead with its tip on the left edge, and, chosen by
 * DrawConnectionLine, a vertical line two pixels in from the left. The constructor hooks the Paint
 * event, which turns on antialiasing and passes the whole client rectangle to Draw, and
 * GetArrowHead builds the triangle that Draw fills. The appearance setters call Invalidate so a
 * change repaints at once, while DrawArrow, DrawHead and DrawConnectionLine only store the value,
 * which Draw reads at the next paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using LANSANIA.Controls;

namespace LANSANIA.Transformation.UI.ExpressionEditor {
	internal class ExpressionArrowPanel : Panel {
		private DashStyle dashStyle;
		/// <summary>
		/// Picks the vertical line Draw adds: 0 draws none, 1 draws from top to middle, 2 draws
		/// from middle to bottom with a 4x4 dot at the junction, and 3 draws full height with the
		/// dot only while drawArrow is set. Any other value draws no vertical line.
		/// </summary>
		private int drawConnectionLine = 0;
		private int lineThickness = 1;
		private int arrowHeadWidth = 10;
		private int arrowHeadHeight = 15;
		private Color color = Color.Black;
		private bool drawArrow = true;
		private bool drawHead = true;

		#region Constructor

		public ExpressionArrowPanel() {
			// SupportsTransparentBackColor must be set before InitializeComponent assigns
			// Color.Transparent as BackColor, because WinForms rejects a transparent back colour
			// otherwise; the double-buffering styles keep repaints from flickering.
			SetStyle(ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			// The panel only draws, so it never takes keyboard focus.
			SetStyle(ControlStyles.Selectable, false);
			InitializeComponent();
			
			// Replaces the black field default, and goes through the property so the panel
			// invalidates.
			this.Color = Color.FromArgb(98,111,181);

			this.Paint += new PaintEventHandler(ArrowPanel_Paint);
			ResizeRedraw = true;
		}

		#endregion

		#region Properties

		public int LineThickness {
			get {
				return lineThickness;
			}
			set {
				lineThickness = value;
				Invalidate();
			}
		}

		public DashStyle DashStyle {
			get {
				return dashStyle;
			}
			set {
				dashStyle = value;
				Invalidate();
			}
		}

		public Color Color {
			get {
				return color;
			}
			set {
				color = value;
				Invalidate();
			}
		}

		public int ArrowHeadWidth {
			get {
				return arrowHeadWidth;
			}
			set {
				arrowHeadWidth = value;
				Invalidate();
			}
		}

		public int ArrowHeadHeight {
			get {
				return arrowHeadHeight;
			}
			set {
				arrowHeadHeight = value;
				Invalidate();
			}
		}

		public bool DrawArrow {
			get { return drawArrow; }
			set { drawArrow = value; }
		}

		public bool DrawHead {
			get { return drawHead; }
			set { drawHead = value; }
		}

		public int DrawConnectionLine {
			get { return drawConnectionLine; }
			set { drawConnectionLine = value; }
		}
		#endregion

		#region Event Handlers
		
		private void ArrowPanel_Paint(object sender,PaintEventArgs e){
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			this.Draw(ClientRectangle,e.Graphics);
		}
		
		private void Draw(Rectangle clipRectangle, Graphics g) {
			GraphicsPath gp = new GraphicsPath();
			Pen p;

			p = new Pen(color,lineThickness);
			p.DashStyle = this.dashStyle;

			Point pt1,pt2;
			// In mode 1 the horizontal line starts at X+2, where the vertical line is drawn, so
			// the two meet in a corner with no stub to the left of it.
			if(drawConnectionLine == 1){
				pt1 = new Point(clipRectangle.X+2,clipRectangle.Y + clipRectangle.Height/2);
				pt2 = new Point(clipRectangle.X+clipRectangle.Width, clipRectangle.Y + clipRectangle.Height/2);
			}
			else{
				pt1 = new Point(clipRectangle.X,clipRectangle.Y + clipRectangle.Height/2);
				pt2 = new Point(clipRectangle.X+clipRectangle.Width, clipRectangle.Y + clipRectangle.Height/2);
			}
			gp.AddLine( pt1, pt2 );
			// With DrawArrow off, neither the horizontal line nor the head is drawn, only the
			// vertical line of the chosen mode.
			if(DrawArrow) {
				g.DrawPath( p, gp );
				if(DrawHead)
					g.FillPath(p.Brush, GetArrowHead( clipRectangle ));
			}
			
			switch(drawConnectionLine){
				case 0:
					break;
				case 1:
					Point pt;
					pt = new Point(clipRectangle.Left + 2,clipRectangle.Top);
					Point pt3 = new Point(clipRectangle.Left + 2,clipRectangle.Top + clipRectangle.Height/2);
					g.DrawLine(p,pt,pt3);
					break;
				case 2:
					pt = new Point(clipRectangle.Left + 2, clipRectangle.Top + clipRectangle.Height/2);
					pt3 = new Point(clipRectangle.Left + 2, clipRectangle.Bottom);
					g.DrawLine(p,pt,pt3);
					// The dot spans Left to Left+4 and 2 pixels above and below the middle, which
					// centres it on the vertical line at Left+2.
					g.FillEllipse(p.Brush,clipRectangle.Left, clipRectangle.Top + clipRectangle.Height/2 - 2, 4,4);
					break;
				case 3:
					pt = new Point(clipRectangle.Left+ 2,clipRectangle.Top);
					pt3 = new Point(clipRectangle.Left +2, clipRectangle.Bottom);
					g.DrawLine(p,pt,pt3);
					if(drawArrow)
						g.FillEllipse(p.Brush,clipRectangle.Left, clipRectangle.Top + clipRectangle.Height/2 - 2, 4,4);
					break;
			}
		}

		private GraphicsPath GetArrowHead( Rectangle clipRectangle ) {
			// The tip lies on the left edge at mid height and the base lies arrowHeadWidth to the
			// right. With the defaults 10 and 15, integer halving puts the base corners 7 pixels
			// above and below the middle, so the head is 14 pixels tall and points left.
			Point c = new Point(clipRectangle.X, clipRectangle.Y + clipRectangle.Height/2);
			Point pt1 = c;
			Point pt2 = new Point(c.X + this.arrowHeadWidth, c.Y + this.arrowHeadHeight/2);
			Point pt3 = new Point(c.X+this.arrowHeadWidth, c.Y - this.arrowHeadHeight/2);
			GraphicsPath gp = new GraphicsPath();
			gp.AddLine(pt1,pt2);
			gp.AddLine(pt2,pt3);
			gp.AddLine(pt3, pt1);
			return gp;
		}
		#endregion

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ExpressionArrowPanel
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.ResumeLayout(false);

		}
		
	}
}
