namespace LANSANIA.Transformation.UI.Helper
{
	/// <summary>
	/// View icons.
	/// </summary>
	public enum ViewIcons
	{
		/// <summary>
		/// The only view icon, with index value 0.
		/// </summary>
		CompilerOutput
	}
}
