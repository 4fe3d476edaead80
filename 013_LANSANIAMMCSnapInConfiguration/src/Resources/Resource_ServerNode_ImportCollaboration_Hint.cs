/*
 * Looks up "ServerNode.ImportCollaboration.Hint"; each member passes that key to
 * FormattedResourceManager.GetString, the static one for direct use and the instance pair for
 * IStringResource callers.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ServerNode_ImportCollaboration_Hint : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ServerNode.ImportCollaboration.Hint");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ServerNode.ImportCollaboration.Hint");
        }

        public string GetResource(params object[] args)
        {
            // Null args go to the key-only call rather than being passed on as the argument array.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ServerNode.ImportCollaboration.Hint");
            }

            return FormattedResourceManager.GetString("ServerNode.ImportCollaboration.Hint", args);
        }
	}
}
