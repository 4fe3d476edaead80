/*
 * Provides the "SchedulesNode.NoSchedule.Title" text as a static call or through the
 * IStringResource instance members, and each of them passes the key to
 * FormattedResourceManager.GetString.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_SchedulesNode_NoSchedule_Title : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("SchedulesNode.NoSchedule.Title");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("SchedulesNode.NoSchedule.Title");
        }

        public string GetResource(params object[] args)
        {
            // A null array is routed to the key-only overload.
            if (args == null)
            {
                return FormattedResourceManager.GetString("SchedulesNode.NoSchedule.Title");
            }

            return FormattedResourceManager.GetString("SchedulesNode.NoSchedule.Title", args);
        }
	}
}
