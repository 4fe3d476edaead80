// Stand-in for the outside charting library's Charting.Configuration (ChartConfiguration and
// ComplexChartConfiguration), the drawing settings AisControls hands to each chart.
using System.Drawing;

namespace Charting.Configuration
{
	public class ChartConfiguration
	{
		/// <summary>Fill of the whole image.</summary>
		public SolidBrush Background { get; set; } = new SolidBrush(Color.White);
		/// <summary>Colour of the texts (labels, axis titles, legend).</summary>
		public SolidBrush SigningBrush { get; set; } = new SolidBrush(Color.Black);
		/// <summary>Fill of the plot area.</summary>
		public SolidBrush ChartBackground { get; set; } = new SolidBrush(Color.WhiteSmoke);
		/// <summary>Axes, outlines and the line of a line chart.</summary>
		public Pen DrawingPen { get; set; } = new Pen(Color.Black);
		public Pen GridColor { get; set; } = new Pen(Color.LightGray);
		public Font SigningFont { get; set; } = new Font(FontFamily.GenericSansSerif, 8f);
	}

	/// <summary>
	/// Adds the two fills that alternate over bars and funnel sections for which no own brush is
	/// given.
	/// </summary>
	public class ComplexChartConfiguration : ChartConfiguration
	{
		public SolidBrush EvenColor { get; set; } = new SolidBrush(Color.SteelBlue);
		public SolidBrush OddColor { get; set; } = new SolidBrush(Color.LightSteelBlue);
	}
}
