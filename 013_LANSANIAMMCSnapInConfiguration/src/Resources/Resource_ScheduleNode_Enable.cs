/*
 * Wraps the "ScheduleNode.Enable" key; GetString and both GetResource overloads all defer to
 * FormattedResourceManager.GetString with it.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ScheduleNode_Enable : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ScheduleNode.Enable");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ScheduleNode.Enable");
        }

        public string GetResource(params object[] args)
        {
            // Null args go to the argument-free overload rather than being handed on as the
            // argument array.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ScheduleNode.Enable");
            }

            return FormattedResourceManager.GetString("ScheduleNode.Enable", args);
        }
	}
}
