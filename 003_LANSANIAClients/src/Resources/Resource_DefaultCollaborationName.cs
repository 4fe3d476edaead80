/*
 * Supplies the "DefaultCollaborationName" text; the key has no dot, so the factory maps it
 * straight to this class name.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_DefaultCollaborationName : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("DefaultCollaborationName");
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("DefaultCollaborationName");
		}
		public string GetResource(params object[] args)
		{
			// A null args array uses the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("DefaultCollaborationName");
			}
			else
			{
				return ResourceFormatter.GetString("DefaultCollaborationName",args);
			}
		}
	}
}
