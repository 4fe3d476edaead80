// Stand-in for the outside charting library's PieChart, PieChart3D and FunnelChart (namespace
// Charting): each draws its values with System.Drawing and Execute() returns the image as PNG bytes.
using System;
using System.Drawing;
using Charting.Configuration;

namespace Charting
{
	/// <summary>
	/// A pie of the positive values on the left half of a square image, with a legend (colour box,
	/// text and share) on the right.
	/// </summary>
	public class PieChart : Chart
	{
		private static readonly Color[] palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod, Color.LightSlateGray };
		protected readonly double[] values;
		protected readonly string[] legend;
		protected readonly SolidBrush[] brushes;

		public PieChart(int width, double[] values, string[] legend, SolidBrush[] brushes, ChartConfiguration config)
			: base(width, width / 2, config)
		{
			this.values = values ?? new double[0];
			this.legend = legend;
			this.brushes = brushes;
		}

		protected Color ColorOf(int i)
		{
			return ((SolidBrush)BrushOf(brushes, i, new SolidBrush(palette[i % palette.Length]))).Color;
		}

		protected double Total()
		{
			double total = 0;
			foreach (double v in values)
				total += Math.Max(0, v);
			return total;
		}

		/// <summary>Draws the slices into the rectangle; the 3D pie overrides it.</summary>
		protected virtual void DrawPie(Graphics g, RectangleF r, float[] start, float[] sweep)
		{
			for (int i = 0; i < values.Length; i++)
				using (SolidBrush b = new SolidBrush(ColorOf(i)))
					g.FillPie(b, r.X, r.Y, r.Width, r.Height, start[i], sweep[i]);
			g.DrawEllipse(config.DrawingPen, r);
		}

		protected override void Draw(Graphics g)
		{
			double total = Total();
			float[] start = new float[values.Length], sweep = new float[values.Length];
			float angle = -90;
			for (int i = 0; i < values.Length; i++)
			{
				start[i] = angle;
				sweep[i] = total > 0 ? (float)(Math.Max(0, values[i]) / total * 360) : 0;
				angle += sweep[i];
			}
			float size = Math.Min(width / 2, height) - 10;
			DrawPie(g, new RectangleF(5, 5, size, size), start, sweep);
			Font font = config.SigningFont;
			float fh = font.GetHeight(g) + 4;
			for (int i = 0; i < values.Length; i++)
			{
				float y = 5 + i * fh;
				using (SolidBrush b = new SolidBrush(ColorOf(i)))
					g.FillRectangle(b, width / 2 + 5, y + 2, fh - 6, fh - 6);
				string share = total > 0 ? (Math.Max(0, values[i]) / total).ToString("P0") : "";
				g.DrawString(At(legend, i) + " " + share, font, config.SigningBrush, width / 2 + fh + 2, y);
			}
		}
	}

	/// <summary>The pie chart tilted: a flat ellipse on a darker rim.</summary>
	public class PieChart3D : PieChart
	{
		public PieChart3D(int width, double[] values, string[] legend, SolidBrush[] brushes, ChartConfiguration config)
			: base(width, values, legend, brushes, config) {}

		protected override void DrawPie(Graphics g, RectangleF r, float[] start, float[] sweep)
		{
			float depth = r.Height / 8;
			RectangleF top = new RectangleF(r.X, r.Y + r.Height / 4, r.Width, r.Height / 2);
			for (float k = depth; k > 0; k--)
				for (int i = 0; i < values.Length; i++)
					using (SolidBrush b = new SolidBrush(Shade(ColorOf(i), 0.7f)))
						g.FillPie(b, top.X, top.Y + k, top.Width, top.Height, start[i], sweep[i]);
			base.DrawPie(g, top, start, sweep);
		}
	}

	/// <summary>
	/// The values as stacked sections from top to bottom, each as wide as its share of the largest
	/// value and narrowing to the next one, labelled "legend: value appendix".
	/// </summary>
	public class FunnelChart : Chart
	{
		private readonly double[] values;
		private readonly string[] legend;
		private readonly string appendix;
		private readonly SolidBrush[] brushes;

		public FunnelChart(int width, int height, double[] values, string[] legend, string appendix, SolidBrush[] brushes, ComplexChartConfiguration config)
			: base(width, height, config ?? new ComplexChartConfiguration())
		{
			this.values = values ?? new double[0];
			this.legend = legend;
			this.appendix = appendix;
			this.brushes = brushes;
		}

		protected override void Draw(Graphics g)
		{
			ComplexChartConfiguration c = (ComplexChartConfiguration)config;
			double max = 0;
			foreach (double v in values)
				max = Math.Max(max, v);
			int n = values.Length;
			float sectionHeight = (height - 10f) / Math.Max(1, n), full = width - 10f, mid = width / 2f;
			StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
			for (int i = 0; i < n; i++)
			{
				float top = max > 0 ? (float)(Math.Max(0, values[i]) / max) * full : 0;
				float bottom = i + 1 < n ? (max > 0 ? (float)(Math.Max(0, values[i + 1]) / max) * full : 0) : top / 2;
				float y = 5 + i * sectionHeight;
				PointF[] section = { new PointF(mid - top / 2, y), new PointF(mid + top / 2, y), new PointF(mid + bottom / 2, y + sectionHeight), new PointF(mid - bottom / 2, y + sectionHeight) };
				g.FillPolygon(BrushOf(brushes, i, i % 2 == 0 ? c.EvenColor : c.OddColor), section);
				g.DrawPolygon(config.DrawingPen, section);
				string label = At(legend, i) + ": " + values[i] + (appendix != null ? " " + appendix : "");
				g.DrawString(label, config.SigningFont, config.SigningBrush, new RectangleF(0, y, width, sectionHeight), center);
			}
		}
	}
}
