/*
 * Lists the four quarter-circle orientations of a curved line; the Editor attribute names a custom
 * UITypeEditor type by string for property grids.
 */
namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
	/// <summary>
	/// Curved Lie Types
	/// </summary>
	[System.ComponentModel.Editor("LANSANIA.Transformation.UI.Controls.Supporting.Diagram.CurvedLineTypeEditor", typeof(System.Drawing.Design.UITypeEditor))]
	public enum CurvedLineTypes
	{
		LowerLeftQuarterCirle,
		LowerRightQuarterCircle,
		UpperLeftQuarterCirle,
		UpperRightQuarterCirle
	}
}
