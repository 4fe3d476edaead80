/*
 * Fetches the "Running" text from FormattedResourceManager; GetString needs no instance, while the
 * GetResource overloads give the same key to code holding an IStringResource.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_Running : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("Running");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("Running");
        }

        public string GetResource(params object[] args)
        {
            // A null array routes to the key-only call.
            if (args == null)
            {
                return FormattedResourceManager.GetString("Running");
            }

            return FormattedResourceManager.GetString("Running", args);
        }
	}
}
