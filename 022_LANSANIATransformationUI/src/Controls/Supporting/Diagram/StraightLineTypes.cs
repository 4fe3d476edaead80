/*
 * Lists four straight-line directions, horizontal, vertical and two diagonals, with a custom
 * UITypeEditor named by string.
 */
namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
	/// <summary>
	/// Straight Line Types
	/// </summary>
	[System.ComponentModel.Editor("LANSANIA.Transformation.UI.Controls.Supporting.Diagram.StraightLineTypeEditor", typeof(System.Drawing.Design.UITypeEditor))]
	public enum StraightLineTypes
	{
		Horizontal,
		Vertical,
		DiagonalDescending,
		DiagonalAscending
	}
}
