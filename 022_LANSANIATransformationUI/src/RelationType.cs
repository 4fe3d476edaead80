namespace LANSANIA.Transformation.UI
{
	/// <summary>
	/// Relation types.
	/// </summary>
	public enum RelationType
	{
		/// <summary>
		/// The order fixes the underlying values 0 and 1.
		/// </summary>
		Association,
		Correlation
	}
}
