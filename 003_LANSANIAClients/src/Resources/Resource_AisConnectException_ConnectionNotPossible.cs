/*
 * Supplies the "AisConnectException.ConnectionNotPossible" text; the static GetString and the
 * parameterless GetResource make the same call.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisConnectException_ConnectionNotPossible : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible");
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible");
		}
		public string GetResource(params object[] args)
		{
			// A null args array is handled by the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible");
			}
			else
			{
				return ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible",args);
			}
		}
	}
}
