/*
 * Returns the "Schedule" resource string; the static and instance members differ only in how they
 * are reached, and each hands that key to FormattedResourceManager.GetString.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_Schedule : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("Schedule");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("Schedule");
        }

        public string GetResource(params object[] args)
        {
            // Null args fall back to the argument-free lookup.
            if (args == null)
            {
                return FormattedResourceManager.GetString("Schedule");
            }

            return FormattedResourceManager.GetString("Schedule", args);
        }
	}
}
