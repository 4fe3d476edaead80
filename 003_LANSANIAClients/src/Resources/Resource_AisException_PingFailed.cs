/*
 * Supplies the "AisException.PingFailed" text; the static GetString passes exactly three
 * arguments.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisException_PingFailed : IStringResource
	{
		public static string GetString(object arg0, object arg1, object arg2)
		{
			return ResourceFormatter.GetString("AisException.PingFailed", arg0, arg1, arg2);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisException.PingFailed");
		}
		public string GetResource(params object[] args)
		{
			// GetResource(null) reaches this branch and is given no arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisException.PingFailed");
			}
			else
			{
				return ResourceFormatter.GetString("AisException.PingFailed",args);
			}
		}
	}
}
