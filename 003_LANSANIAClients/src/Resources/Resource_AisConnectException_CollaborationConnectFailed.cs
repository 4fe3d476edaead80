/*
 * Supplies the text under "AisConnectException.CollaborationConnectFailed" via ResourceFormatter;
 * the static GetString fills in one argument.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisConnectException_CollaborationConnectFailed : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisConnectException.CollaborationConnectFailed", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisConnectException.CollaborationConnectFailed");
		}
		public string GetResource(params object[] args)
		{
			// GetResource(null) arrives with args null and gets the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisConnectException.CollaborationConnectFailed");
			}
			else
			{
				return ResourceFormatter.GetString("AisConnectException.CollaborationConnectFailed",args);
			}
		}
	}
}
