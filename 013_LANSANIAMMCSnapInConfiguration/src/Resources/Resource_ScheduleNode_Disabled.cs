/*
 * Returns the "ScheduleNode.Disabled" text from FormattedResourceManager, with a static accessor
 * for direct calls and instance overloads for use through IStringResource.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ScheduleNode_Disabled : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ScheduleNode.Disabled");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ScheduleNode.Disabled");
        }

        public string GetResource(params object[] args)
        {
            // If args is null, the key is looked up without format arguments.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ScheduleNode.Disabled");
            }

            return FormattedResourceManager.GetString("ScheduleNode.Disabled", args);
        }
	}
}
