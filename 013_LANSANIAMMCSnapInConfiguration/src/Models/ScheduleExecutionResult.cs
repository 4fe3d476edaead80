using LANSANIA.Server.Definition;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
	/// <summary>
	/// ScheduleInfo.ExecutionResult values (an int) under the names the snap-in compares it with.
	/// </summary>
	public sealed class ScheduleExecutionResult
	{
		/// <summary>The schedule has not run yet.</summary>
		public const int NoExecution = (int)ExecutionResult.None;

		private ScheduleExecutionResult()
		{
		}
	}
}
