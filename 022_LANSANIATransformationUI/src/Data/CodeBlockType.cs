namespace LANSANIA.Transformation.UI.Data
{
	/// <summary>
	/// Summary description for CodeBlockType.
	/// </summary>
	internal enum CodeBlockType
	{
		/// <summary>
		/// Tells apart transformation code from filter-criteria code blocks.
		/// </summary>
		Transformation,
		FilterCriteria
	}
}
