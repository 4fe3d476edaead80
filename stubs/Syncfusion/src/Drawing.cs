// Stand-in for Syncfusion.Drawing (BrushInfo, BrushInfoColorArrayList, GradientStyle): the brush
// description that its controls fill their backgrounds with.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
	public enum GradientStyle
	{
		None,
		Horizontal,
		Vertical
	}

	public class BrushInfoColorArrayList : List<Color>
	{
		public BrushInfoColorArrayList(Color[] colors) : base(colors) { }
	}

	/// <summary>A solid colour, or a gradient over two or more colours.</summary>
	public class BrushInfo
	{
		public BrushInfo() : this(Color.Empty) { }

		public BrushInfo(Color color)
		{
			Style = GradientStyle.None;
			GradientColors = new BrushInfoColorArrayList(new Color[] { color });
		}

		public BrushInfo(GradientStyle style, BrushInfoColorArrayList colors)
		{
			Style = colors.Count > 1 ? style : GradientStyle.None;
			GradientColors = colors;
		}

		public GradientStyle Style { get; private set; }
		public BrushInfoColorArrayList GradientColors { get; private set; }
		public Color BackColor { get { return GradientColors.Count > 0 ? GradientColors[0] : Color.Empty; } }

		/// <summary>Fills the rectangle; an empty solid colour leaves it as it is.</summary>
		internal void Fill(Graphics g, Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			if (Style == GradientStyle.None)
			{
				if (!BackColor.IsEmpty)
					using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
				return;
			}
			using (LinearGradientBrush b = new LinearGradientBrush(r, GradientColors[0], GradientColors[GradientColors.Count - 1],
				Style == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
			{
				ColorBlend blend = new ColorBlend(GradientColors.Count);
				for (int i = 0; i < GradientColors.Count; i++)
				{
					blend.Colors[i] = GradientColors[i];
					blend.Positions[i] = (float)i / (GradientColors.Count - 1);
				}
				b.InterpolationColors = blend;
				g.FillRectangle(b, r);
			}
		}
	}
}
