/*
 * Maps the "SchedulesNode.ColumnHeader.Name" key to its text via FormattedResourceManager; the
 * static and instance members differ only in how they are reached and whether format arguments are
 * passed.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_SchedulesNode_ColumnHeader_Name : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.Name");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.Name");
        }

        public string GetResource(params object[] args)
        {
            // Null args use the key-only overload.
            if (args == null)
            {
                return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.Name");
            }

            return FormattedResourceManager.GetString("SchedulesNode.ColumnHeader.Name", args);
        }
	}
}
