/*
 * Supplies the "AisNtServiceException.StartingFailed" text; the static GetString passes one
 * argument to ResourceFormatter.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisNtServiceException_StartingFailed : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisNtServiceException.StartingFailed", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisNtServiceException.StartingFailed");
		}
		public string GetResource(params object[] args)
		{
			// A null args array takes the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisNtServiceException.StartingFailed");
			}
			else
			{
				return ResourceFormatter.GetString("AisNtServiceException.StartingFailed",args);
			}
		}
	}
}
