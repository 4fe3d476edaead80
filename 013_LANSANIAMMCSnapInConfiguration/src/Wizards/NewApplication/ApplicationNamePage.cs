namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewApplication
{
	/// <summary>
	/// Name and description of the new application ("ApplicationName", "Description").
	/// </summary>
	public class ApplicationNamePage : NamePage
	{
		public ApplicationNamePage() : base("ApplicationName")
		{
		}
	}
}
