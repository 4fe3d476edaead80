// Stand-in for Syncfusion.Windows.Forms.Tools.GradientLabel: a label on a BrushInfo background
// (solid or gradient), with a 3-D border on the chosen sides.
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools
{
	public class GradientLabel : Label
	{
		private BrushInfo backgroundColor = new BrushInfo();
		private Border3DSide borderSides = Border3DSide.All;
		private Border3DStyle borderStyle;

		public BrushInfo BackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value ?? new BrushInfo(); Invalidate(); }
		}

		public Border3DSide BorderSides
		{
			get { return borderSides; }
			set { borderSides = value; Invalidate(); }
		}

		/// <summary>The 3-D border style; zero draws no border.</summary>
		public new Border3DStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			backgroundColor.Fill(e.Graphics, ClientRectangle);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (borderStyle != 0)
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, borderStyle, borderSides);
		}
	}
}
