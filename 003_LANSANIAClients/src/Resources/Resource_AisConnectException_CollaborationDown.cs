/*
 * Supplies the "AisConnectException.CollaborationDown" text; CreateStringResource with that dotted
 * key maps to this class.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisConnectException_CollaborationDown : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisConnectException.CollaborationDown", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisConnectException.CollaborationDown");
		}
		public string GetResource(params object[] args)
		{
			// A null array is not passed on; it falls back to the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisConnectException.CollaborationDown");
			}
			else
			{
				return ResourceFormatter.GetString("AisConnectException.CollaborationDown",args);
			}
		}
	}
}
