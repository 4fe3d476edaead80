using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace  LANSANIA.Transformation.UI.Controls
{

	/// <summary>
	/// This is extension of panel with a dawing arrow links.
	/// </summary>
	internal class ArrowPanel : System.Windows.Forms.Panel
	{
    
    #region Data

    /// <summary>
    /// The first part is the left half of the arrow and the second part the right half with the
    /// head; each has its own pen settings.
    /// </summary>
    private DashStyle dashStyle1 = DashStyle.Solid;
    private DashStyle dashStyle2 = DashStyle.Solid;
    private int lineThickness1 = 1;
    private int lineThickness2 = 1;
    private int arrowHeadWidth = 10;
    private int arrowHeadHeight = 15;
    private Color color1 = Color.Black;
    private Color color2 = Color.Black;

    #endregion

    #region Public Properties

    public ArrowPanel()
			: base()
		{
			// Double buffering with all painting in WM_PAINT avoids flicker when the arrow is
			// redrawn on every resize.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor | 
						ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
			// The arrow is decoration only, so it never takes keyboard focus.
			SetStyle(ControlStyles.Selectable, false);

			this.Paint += new System.Windows.Forms.PaintEventHandler(ArrowPanel_Paint);

			//Turn on ResizeRedraw so OnResize() will cause an OnPaint() call when the control is resized
			ResizeRedraw = true;
		}

    
    public int FirstPartLineThickness
    {
      get
      {
        return lineThickness1;
      }
      set
      {
        lineThickness1 = value;
        //Refresh control
        Invalidate();
      }
    }

    public int SecondPartLineThickness
    {
      get
      {
        return lineThickness2;
      }
      set
      {
        lineThickness2 = value;
        //Refresh control
        Invalidate();
      }
    }

    public DashStyle FirstPartDashStyle
    {
      get
      {
        return dashStyle1;
      }
      set
      {
        dashStyle1 = value;
        //Refresh control
        Invalidate();
      }
    }

    public DashStyle SecondPartDashStyle
    {
      get
      {
        return dashStyle2;
      }
      set
      {
        dashStyle2 = value;
        //Refresh control
        Invalidate();
      }
    }

    public Color FirstPartColor
    {
      get
      {
        return color1;
      }
      set
      {
        color1 = value;
        //Refresh control
        Invalidate();
      }
    }

    public Color SecondPartColor
    {
      get
      {
        return color2;
      }
      set
      {
        color2 = value;
        //Refresh control
        Invalidate();
      }
    }

    /// <summary>
    /// Thickness of the arrow head.
    /// </summary>
    public int ArrowHeadWidth
    {
      get
      {
        return arrowHeadWidth;
      }
      set
      {
        arrowHeadWidth = value;
        //Refresh control
        Invalidate();
      }
    }

    /// <summary>
    /// Height of the arrow head.
    /// </summary>
    public int ArrowHeadHeight
    {
      get
      {
        return arrowHeadHeight;
      }
      set
      {
        arrowHeadHeight = value;
        //Refresh control
        Invalidate();
      }
    }
    
    #endregion

  
  #region Event Handlers

    /// <summary>
    /// Paints the control.
    /// </summary>
    /// <param name="e">Paint event data.</param>
    private void ArrowPanel_Paint(object sender, PaintEventArgs e)
    {
      // Anti-aliasing smooths the slanted edges of the arrow head.
      e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// Both halves meet at the horizontal centre of the client area, so the line is
			// continuous whatever the width.
			DrawFirstPart ( ClientRectangle, e.Graphics );
      DrawSecondPart(ClientRectangle, e.Graphics);
    }

    #endregion


    #region Pirvate methods

    private void DrawFirstPart (Rectangle clipRectangle, Graphics g) 
    {
      Pen p;
      GraphicsPath gp = new GraphicsPath();

        //Set pen properties
      p = new Pen(color1, lineThickness1);
      p.DashStyle = dashStyle1;

        //Complete the curve.
      Point p1 = new Point(clipRectangle.X, clipRectangle.Y + clipRectangle.Height / 2);
      // The end point is the horizontal middle; for a 100x20 client area the line runs from (0,10)
      // to (50,10).
      Point p2 = new Point(clipRectangle.X + clipRectangle.Width / 2, clipRectangle.Y + clipRectangle.Height / 2);

      gp.AddLine(p1, p2);

      g.DrawPath(p, gp);
    }


    private void DrawSecondPart(Rectangle clipRectangle, Graphics g) 
    {
      Pen p;
      GraphicsPath gp = new GraphicsPath();

        //Set pen properties
      p = new Pen(color2, lineThickness2);
      p.DashStyle = dashStyle2;

        //Complete the curve.
      Point p1 = new Point(clipRectangle.X + clipRectangle.Width, clipRectangle.Y + clipRectangle.Height / 2);
      Point p2 = new Point(clipRectangle.X + clipRectangle.Width / 2, clipRectangle.Y + clipRectangle.Height / 2);

      // The second half runs from the middle to the right edge, where the head's tip sits.
      gp.AddLine(p2, p1);

      g.DrawPath(p, gp);

			// The head is filled with the second part's colour so it matches the line it ends.
			g.FillPath(p.Brush, GetArrowHead(clipRectangle));
    }

		/// <summary>
		/// Ritorna un percorso che descrive una punta di freccia a partire da un rectangolo.
		/// </summary>
		/// <param name="clipRectangle">Rettangolo di partenza.</param>
		/// <returns>Restituisce un percorso che disegna la freccia.</returns>
		private GraphicsPath GetArrowHead(Rectangle clipRectangle)
		{
			// The tip sits on the right edge at half height; the two base corners lie
			// arrowHeadWidth to the left, half the height above and below. With the defaults on a
			// 100x20 area the points are (100,10), (90,17) and (90,3).
			Point p = new Point(clipRectangle.X + clipRectangle.Width, clipRectangle.Y + clipRectangle.Height/2);


			Point p1 = p;
			Point p2 = new Point(p.X - arrowHeadWidth, p.Y + arrowHeadHeight/2);
			Point p3 = new Point(p.X - arrowHeadWidth, p.Y - arrowHeadHeight/2);

			GraphicsPath gp= new GraphicsPath();

			gp.AddLine(p1, p2);
			gp.AddLine(p2, p3);
			gp.AddLine(p3, p1);

			return gp;
		}

    #endregion

  }
}
