namespace LANSANIA.Transformation.UI.Resources 
{
	/// <summary>
	/// A resource class, for looking up localized error messages.
	/// </summary>
	public class ErrorMessages
	{
		public static string GetMessage(string name)
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ErrorMessages));
			return resources.GetString (name); 
		} 
	}
}
