/*
 * Provides the "ServerNode.ImportCollaboration" string via FormattedResourceManager, either
 * through the static GetString or through the GetResource members of an IStringResource instance.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ServerNode_ImportCollaboration : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ServerNode.ImportCollaboration");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ServerNode.ImportCollaboration");
        }

        public string GetResource(params object[] args)
        {
            // A null array is swapped for the lookup without format arguments.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ServerNode.ImportCollaboration");
            }

            return FormattedResourceManager.GetString("ServerNode.ImportCollaboration", args);
        }
	}
}
