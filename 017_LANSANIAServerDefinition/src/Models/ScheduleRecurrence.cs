namespace LANSANIA.Server.Definition.Models
{
	/// <summary>
	/// ScheduleInfo.Recurrence values (an int) under the names the server and the snap-in compare
	/// it with.
	/// </summary>
	public sealed class ScheduleRecurrence
	{
		/// <summary>Runs once, then the schedule is disabled.</summary>
		public const int Once = (int)RecurrenceType.RunOnce;
		public const int OneShot = Once;
		/// <summary>Not scheduled; started by hand only.</summary>
		public const int Manual = (int)RecurrenceType.None;

		private ScheduleRecurrence()
		{
		}
	}
}
