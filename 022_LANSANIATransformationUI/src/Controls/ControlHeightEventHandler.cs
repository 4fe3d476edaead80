namespace LANSANIA.Transformation.UI.Controls
{
	/// <summary>
	/// Summary description for ControlHeightEventHandler.
	/// </summary>
	internal delegate void ControlHeightEventHandler(object sender, ControlHeightEventArgs e);
}
