/*
 * Serves the "SchedulesNode.ColumnHeader.NextRun" resource through a static GetString and through
 * instance GetResource overloads, and every one of them hands that key to
 * FormattedResourceManager.GetString.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_SchedulesNode_ColumnHeader_NextRun : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.NextRun");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.NextRun");
        }

        public string GetResource(params object[] args)
        {
            // If the caller passes null for args, the lookup is made without format arguments.
            if (args == null)
            {
                return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.NextRun");
            }

            return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.NextRun", args);
        }
	}
}
