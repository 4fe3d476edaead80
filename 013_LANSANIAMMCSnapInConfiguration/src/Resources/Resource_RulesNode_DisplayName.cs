/*
 * Exposes the "RulesNode.DisplayName" string as a static GetString call and as the instance
 * GetResource pair that IStringResource users can call; all three forward the same key.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_RulesNode_DisplayName : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("RulesNode.DisplayName");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("RulesNode.DisplayName");
        }

        public string GetResource(params object[] args)
        {
            // Passing null here gives the plain lookup with no format arguments.
            if (args == null)
            {
                return FormattedResourceManager.GetString("RulesNode.DisplayName");
            }

            return FormattedResourceManager.GetString("RulesNode.DisplayName", args);
        }
	}
}
