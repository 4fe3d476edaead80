namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod
{
	/// <summary>
	/// Name and description of the new predefined method ("IntegrationMethodName", "Description").
	/// </summary>
	public class MethodNamePage : NamePage
	{
		public MethodNamePage() : base("IntegrationMethodName")
		{
		}
	}
}
