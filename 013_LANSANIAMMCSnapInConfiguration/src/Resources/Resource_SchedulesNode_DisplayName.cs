/*
 * Supplies the "SchedulesNode.DisplayName" resource via FormattedResourceManager, either through
 * the static GetString or through the GetResource members on an IStringResource instance.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_SchedulesNode_DisplayName : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("SchedulesNode.DisplayName");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("SchedulesNode.DisplayName");
        }

        public string GetResource(params object[] args)
        {
            // Null args fall back to the lookup that takes only the key.
            if (args == null)
            {
                return FormattedResourceManager.GetString("SchedulesNode.DisplayName");
            }

            return FormattedResourceManager.GetString("SchedulesNode.DisplayName", args);
        }
	}
}
