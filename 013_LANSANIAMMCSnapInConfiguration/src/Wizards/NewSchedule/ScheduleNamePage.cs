namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewSchedule
{
	/// <summary>
	/// Name and description of the new schedule ("ScheduleName", "Description").
	/// </summary>
	public class ScheduleNamePage : NamePage
	{
		public ScheduleNamePage() : base("ScheduleName")
		{
		}
	}
}
