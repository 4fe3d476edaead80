namespace LANSANIA.Transformation.UI.Controls.UICommandManagement
{
	/// <summary>
	/// Defines event handlers for the UICommandManager control.
	/// </summary>
	internal delegate void UICommandManagerEventHandler(object sender, UICommandManagerEventArgs e);
}
