/*
 * Two corner styles, curve or line, with a property-grid editor type named by string in the Editor
 * attribute.
 */
namespace LANSANIA.Transformation.UI.Controls.Supporting.Diagram
{
	/// <summary>
	/// Corner Types
	/// </summary>
	[System.ComponentModel.Editor("LANSANIA.Transformation.UI.Controls.Supporting.Diagram.CornerTypeEditor", typeof(System.Drawing.Design.UITypeEditor))]
	public enum CornerTypes
	{
		Curve,
		Line
	}
}
