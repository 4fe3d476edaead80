/*
 * Looks up "ScheduleNode.NotScheduled" through FormattedResourceManager, offering the key both as
 * a static GetString call and through the IStringResource instance members.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ScheduleNode_NotScheduled : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ScheduleNode.NotScheduled");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ScheduleNode.NotScheduled");
        }

        public string GetResource(params object[] args)
        {
            // When args is null, the argument-free overload is used instead of forwarding null.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ScheduleNode.NotScheduled");
            }

            return FormattedResourceManager.GetString("ScheduleNode.NotScheduled", args);
        }
	}
}
