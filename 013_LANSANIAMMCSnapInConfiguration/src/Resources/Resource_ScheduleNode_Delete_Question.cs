/*
 * Supplies the "ScheduleNode.Delete.Question" string; its static GetString passes one argument to
 * the lookup, while the instance overloads pass either none or whatever array the caller gives.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ScheduleNode_Delete_Question : IStringResource
	{
		public static string GetString(object arg0)
		{
			return FormattedResourceManager.GetString("ScheduleNode.Delete.Question", arg0);
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ScheduleNode.Delete.Question");
        }

        public string GetResource(params object[] args)
        {
            // A null array is replaced by the argument-free lookup.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ScheduleNode.Delete.Question");
            }

            return FormattedResourceManager.GetString("ScheduleNode.Delete.Question", args);
        }
	}
}
