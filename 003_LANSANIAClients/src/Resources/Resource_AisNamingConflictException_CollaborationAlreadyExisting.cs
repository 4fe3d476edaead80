/*
 * Supplies the "AisNamingConflictException.CollaborationAlreadyExisting" text;
 * CreateStringResource with that key arrives here, and the static GetString fills one argument.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisNamingConflictException_CollaborationAlreadyExisting : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting");
		}
		public string GetResource(params object[] args)
		{
			// GetResource(null) gets the text with no arguments supplied.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting");
			}
			else
			{
				return ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting",args);
			}
		}
	}
}
