/*
 * Provides the "ScheduleNode.ExecuteSchedule.Hint" text; static GetString and parameterless
 * GetResource make the same call, and the params overload forwards any supplied arguments for
 * formatting.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ScheduleNode_ExecuteSchedule_Hint : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ScheduleNode.ExecuteSchedule.Hint");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ScheduleNode.ExecuteSchedule.Hint");
        }

        public string GetResource(params object[] args)
        {
            // A null array takes the branch that calls the overload without arguments.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ScheduleNode.ExecuteSchedule.Hint");
            }

            return FormattedResourceManager.GetString("ScheduleNode.ExecuteSchedule.Hint", args);
        }
	}
}
