/*
 * Supplies the "AisNtServiceException.StoppingFailed" text; the static GetString passes one
 * argument to ResourceFormatter.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisNtServiceException_StoppingFailed : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisNtServiceException.StoppingFailed", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisNtServiceException.StoppingFailed");
		}
		public string GetResource(params object[] args)
		{
			// A null args array takes the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisNtServiceException.StoppingFailed");
			}
			else
			{
				return ResourceFormatter.GetString("AisNtServiceException.StoppingFailed",args);
			}
		}
	}
}
