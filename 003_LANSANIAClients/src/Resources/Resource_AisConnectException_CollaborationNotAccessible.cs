/*
 * Supplies the "AisConnectException.CollaborationNotAccessible" text; the static GetString takes
 * one argument, while the instance overload forwards any number.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisConnectException_CollaborationNotAccessible : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisConnectException.CollaborationNotAccessible", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisConnectException.CollaborationNotAccessible");
		}
		public string GetResource(params object[] args)
		{
			// A null array, as from GetResource(null), takes the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisConnectException.CollaborationNotAccessible");
			}
			else
			{
				return ResourceFormatter.GetString("AisConnectException.CollaborationNotAccessible",args);
			}
		}
	}
}
