/*
 * Supplies the "AisException.PingFailedNoSettings" text; the static GetString takes no arguments.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisException_PingFailedNoSettings : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("AisException.PingFailedNoSettings");
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisException.PingFailedNoSettings");
		}
		public string GetResource(params object[] args)
		{
			// A null args array gives the same result as GetResource().
			if(args==null)
			{
				return ResourceFormatter.GetString("AisException.PingFailedNoSettings");
			}
			else
			{
				return ResourceFormatter.GetString("AisException.PingFailedNoSettings",args);
			}
		}
	}
}
