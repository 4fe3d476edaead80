namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Used in classes, that stores mapping components and generates events, when a compnent 
	/// has been removed or added.
	/// </summary>
	internal delegate void MappingComponentEventHandler(object sender, MappingComponentEventArgs e);
}
