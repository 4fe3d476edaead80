namespace LANSANIA.Transformation.UI.Helper
{
	/// <summary>
	/// Edit icons.
	/// </summary>
	public enum EditIcons
	{
		/// <summary>
		/// The order gives the index values 0 to 3 for the edit icons.
		/// </summary>
		Remove,
		Functoid,
		EditConstant,
		Filter
	}
}
