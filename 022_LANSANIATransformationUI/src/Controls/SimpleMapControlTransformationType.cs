namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Defines the type of transformation on maps.
	/// </summary>
	public enum SimpleMapControlTransformationType
	{
		//ATTRIBUTES
		CustomCode,
		/// <summary>
		/// Selects which kind of transformation a simple map applies.
		/// </summary>
		Correlation,
		DefaultTransformation,
		Functoid,
		None
	}
}
