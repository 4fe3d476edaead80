namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewProcess
{
	/// <summary>
	/// Name and description of the new process ("ProcessName", "Description").
	/// </summary>
	public class ProcessNamePage : NamePage
	{
		public ProcessNamePage() : base("ProcessName")
		{
		}
	}
}
