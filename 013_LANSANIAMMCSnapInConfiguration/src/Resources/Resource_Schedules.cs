/*
 * Returns the "Schedules" resource string, which can be reached statically or through the
 * GetResource overloads; all of them use the same key.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_Schedules : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("Schedules");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("Schedules");
        }

        public string GetResource(params object[] args)
        {
            // Null args map to the plain key lookup.
            if (args == null)
            {
                return FormattedResourceManager.GetString("Schedules");
            }

            return FormattedResourceManager.GetString("Schedules", args);
        }
	}
}
