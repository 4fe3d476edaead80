/*
 * Resolves the "Resumed" resource through FormattedResourceManager, either by the static GetString
 * or by either GetResource overload on an IStringResource instance.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_Resumed : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("Resumed");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("Resumed");
        }

        public string GetResource(params object[] args)
        {
            // Null args skip the argument-taking lookup and use the key alone.
            if (args == null)
            {
                return FormattedResourceManager.GetString("Resumed");
            }

            return FormattedResourceManager.GetString("Resumed", args);
        }
	}
}
