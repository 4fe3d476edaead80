/*
 * Fetches the "SchedulesNode.ColumnHeader.LastRun" string; GetString serves static callers and the
 * two GetResource members serve IStringResource callers, each passing that key to
 * FormattedResourceManager.GetString.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_SchedulesNode_ColumnHeader_LastRun : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.LastRun");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.LastRun");
        }

        public string GetResource(params object[] args)
        {
            // A null array is turned into the argument-free lookup rather than passed along.
            if (args == null)
            {
                return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.LastRun");
            }

            return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.LastRun", args);
        }
	}
}
