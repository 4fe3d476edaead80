/*
 * Retrieves the "ScheduleNode.Delete.IsRunning" string via FormattedResourceManager, with a static
 * GetString for direct use and two GetResource overloads for callers working through
 * IStringResource.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ScheduleNode_Delete_IsRunning : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ScheduleNode.Delete.IsRunning");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ScheduleNode.Delete.IsRunning");
        }

        public string GetResource(params object[] args)
        {
            // An explicit null array is not forwarded; the key-only overload is called instead.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ScheduleNode.Delete.IsRunning");
            }

            return FormattedResourceManager.GetString("ScheduleNode.Delete.IsRunning", args);
        }
	}
}
