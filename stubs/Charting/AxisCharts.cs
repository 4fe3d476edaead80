// Stand-in for the outside charting library's BarChart, BarChart3D and LineChart (namespace
// Charting): each draws its values with System.Drawing and Execute() returns the image as PNG bytes.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Charting.Configuration;

namespace Charting
{
	/// <summary>Common part: the image, its background and the PNG encoding.</summary>
	public abstract class Chart
	{
		protected readonly int width, height;
		protected readonly ChartConfiguration config;

		protected Chart(int width, int height, ChartConfiguration config)
		{
			this.width = width;
			this.height = height;
			this.config = config ?? new ChartConfiguration();
		}

		protected abstract void Draw(Graphics g);

		public byte[] Execute()
		{
			using (Bitmap bmp = new Bitmap(width, height))
			using (Graphics g = Graphics.FromImage(bmp))
			using (MemoryStream ms = new MemoryStream())
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillRectangle(config.Background, 0, 0, width, height);
				Draw(g);
				bmp.Save(ms, ImageFormat.Png);
				return ms.ToArray();
			}
		}

		/// <summary>The given brush of item i (repeating), else the alternative.</summary>
		protected static Brush BrushOf(SolidBrush[] brushes, int i, Brush other)
		{
			return brushes != null && brushes.Length > 0 ? brushes[i % brushes.Length] : other;
		}

		protected static string At(string[] texts, int i)
		{
			return texts != null && i < texts.Length ? texts[i] : "";
		}

		protected static Color Shade(Color c, float f)
		{
			return Color.FromArgb(c.A, (int)Math.Min(255, c.R * f), (int)Math.Min(255, c.G * f), (int)Math.Min(255, c.B * f));
		}
	}

	/// <summary>
	/// Value axis on the left with grid lines, one slot per value along the bottom labelled with
	/// its signing, the axis titles markX (below) and markY (above the value axis).
	/// </summary>
	public abstract class AxisChart : Chart
	{
		protected readonly string markX, markY;
		protected readonly string[] signing;
		protected readonly double[] values;
		protected RectangleF plot;
		protected double min, max;

		protected AxisChart(int width, int height, string markX, string markY, string[] signing, double[] values, ChartConfiguration config)
			: base(width, height, config)
		{
			this.markX = markX;
			this.markY = markY;
			this.signing = signing;
			this.values = values ?? new double[0];
		}

		protected virtual float Depth { get { return 0; } }

		protected float Y(double v)
		{
			return (float)(plot.Bottom - (v - min) / (max - min) * plot.Height);
		}

		protected float SlotWidth { get { return plot.Width / Math.Max(1, values.Length); } }

		protected override void Draw(Graphics g)
		{
			Font font = config.SigningFont;
			float fh = font.GetHeight(g);
			min = Math.Min(0, values.Length > 0 ? Min(values) : 0);
			max = Math.Max(0, values.Length > 0 ? Max(values) : 0);
			if (max == min)
				max = min + 1;
			float labelWidth = 0;
			for (int i = 0; i <= 5; i++)
				labelWidth = Math.Max(labelWidth, g.MeasureString((min + (max - min) * i / 5).ToString("G4"), font).Width);
			plot = new RectangleF(labelWidth + 8, fh * 2, width - labelWidth - 16 - Depth, height - fh * 4 - 8 - Depth);
			plot.Y += Depth;
			g.FillRectangle(config.ChartBackground, plot);
			for (int i = 0; i <= 5; i++)
			{
				double v = min + (max - min) * i / 5;
				float y = Y(v);
				g.DrawLine(config.GridColor, plot.Left, y, plot.Right, y);
				string label = v.ToString("G4");
				g.DrawString(label, font, config.SigningBrush, plot.Left - 4 - g.MeasureString(label, font).Width, y - fh / 2);
			}
			DrawValues(g);
			g.DrawLine(config.DrawingPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
			g.DrawLine(config.DrawingPen, plot.Left, Y(0), plot.Right, Y(0));
			StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
			for (int i = 0; i < values.Length; i++)
				g.DrawString(At(signing, i), font, config.SigningBrush, new RectangleF(plot.Left + i * SlotWidth, plot.Bottom + 4, SlotWidth, fh + 2), center);
			if (markX != null)
				g.DrawString(markX, font, config.SigningBrush, new RectangleF(plot.Left, height - fh - 4, plot.Width, fh + 2), center);
			if (markY != null)
				g.DrawString(markY, font, config.SigningBrush, 4, 4);
		}

		protected abstract void DrawValues(Graphics g);

		private static double Min(double[] a) { double m = a[0]; foreach (double v in a) m = Math.Min(m, v); return m; }
		private static double Max(double[] a) { double m = a[0]; foreach (double v in a) m = Math.Max(m, v); return m; }
	}

	/// <summary>
	/// One bar per value, filled with its brush (repeating), or EvenColor and OddColor in turn
	/// when no brushes are given.
	/// </summary>
	public class BarChart : AxisChart
	{
		protected readonly SolidBrush[] brushes;

		public BarChart(int width, int height, string markX, string markY, string[] signing, double[] values, SolidBrush[] brushes, ComplexChartConfiguration config)
			: base(width, height, markX, markY, signing, values, config ?? new ComplexChartConfiguration())
		{
			this.brushes = brushes;
		}

		protected Color ColorOf(int i)
		{
			ComplexChartConfiguration c = (ComplexChartConfiguration)config;
			return ((SolidBrush)BrushOf(brushes, i, i % 2 == 0 ? c.EvenColor : c.OddColor)).Color;
		}

		protected RectangleF Bar(int i)
		{
			float w = SlotWidth * 0.6f;
			float top = Math.Min(Y(values[i]), Y(0));
			return new RectangleF(plot.Left + i * SlotWidth + (SlotWidth - w) / 2, top, w, Math.Abs(Y(values[i]) - Y(0)));
		}

		protected override void DrawValues(Graphics g)
		{
			for (int i = 0; i < values.Length; i++)
			{
				RectangleF r = Bar(i);
				using (SolidBrush b = new SolidBrush(ColorOf(i)))
					g.FillRectangle(b, r);
				g.DrawRectangle(config.DrawingPen, r.X, r.Y, r.Width, r.Height);
			}
		}
	}

	/// <summary>The bar chart with each bar drawn as a block: a lighter top and a darker side.</summary>
	public class BarChart3D : BarChart
	{
		public BarChart3D(int width, int height, string markX, string markY, string[] signing, double[] values, SolidBrush[] brushes, ComplexChartConfiguration config)
			: base(width, height, markX, markY, signing, values, brushes, config) {}

		protected override float Depth { get { return 8; } }

		protected override void DrawValues(Graphics g)
		{
			float d = Math.Min(Depth, SlotWidth * 0.2f);
			for (int i = 0; i < values.Length; i++)
			{
				RectangleF r = Bar(i);
				Color c = ColorOf(i);
				PointF[] top = { new PointF(r.Left, r.Top), new PointF(r.Left + d, r.Top - d), new PointF(r.Right + d, r.Top - d), new PointF(r.Right, r.Top) };
				PointF[] side = { new PointF(r.Right, r.Top), new PointF(r.Right + d, r.Top - d), new PointF(r.Right + d, r.Bottom - d), new PointF(r.Right, r.Bottom) };
				using (SolidBrush front = new SolidBrush(c), light = new SolidBrush(Shade(c, 1.3f)), dark = new SolidBrush(Shade(c, 0.7f)))
				{
					g.FillPolygon(light, top);
					g.FillPolygon(dark, side);
					g.FillRectangle(front, r);
				}
				g.DrawRectangle(config.DrawingPen, r.X, r.Y, r.Width, r.Height);
			}
		}
	}

	/// <summary>The values joined by a line in the DrawingPen, one point per slot.</summary>
	public class LineChart : AxisChart
	{
		public LineChart(int width, int height, string markX, string markY, string[] signing, double[] values, ChartConfiguration config)
			: base(width, height, markX, markY, signing, values, config) {}

		protected override void DrawValues(Graphics g)
		{
			PointF[] points = new PointF[values.Length];
			for (int i = 0; i < values.Length; i++)
				points[i] = new PointF(plot.Left + (i + 0.5f) * SlotWidth, Y(values[i]));
			if (points.Length > 1)
				g.DrawLines(config.DrawingPen, points);
			foreach (PointF p in points)
				g.FillEllipse(new SolidBrush(config.DrawingPen.Color), p.X - 3, p.Y - 3, 6, 6);
		}
	}
}
