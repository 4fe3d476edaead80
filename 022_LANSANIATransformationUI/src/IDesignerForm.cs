namespace LANSANIA.Transformation.UI
{
	using LANSANIA.Transformation.UI.Data;

	/// <summary>
	/// Every designer form has to implement this interface.
	/// </summary>
	internal interface IDesignerForm
	{
		// ATTRIBUTES.
		DesignerControlContext Context {get;}
	}
}
