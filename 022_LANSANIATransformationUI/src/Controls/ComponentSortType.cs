namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Summary description for ComponentSortType.
	/// </summary>
	public enum ComponentSortType
	{
		/// <summary>
		/// Sort orders for listing mapping components in a container.
		/// </summary>
		ByTargetCaption,
		ByFirstSourceCaption,
		ByTreeStructure
	}
}
