/*
 * Supplies the "ArgumentOutOfRangeException.InvalidCollaborationName" text; the static GetString
 * and the parameterless GetResource make the same call without arguments.
 */
namespace LANSANIA.Clients.Resources
{
	using System;

	internal class Resource_ArgumentOutOfRangeException_InvalidCollaborationName : IStringResource
	{
		public static string GetString()
		{
			return ResourceFormatter.GetString("ArgumentOutOfRangeException.InvalidCollaborationName");
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("ArgumentOutOfRangeException.InvalidCollaborationName");
		}
		public string GetResource(params object[] args)
		{
			// GetResource(null) falls back to the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("ArgumentOutOfRangeException.InvalidCollaborationName");
			}
			else
			{
				return ResourceFormatter.GetString("ArgumentOutOfRangeException.InvalidCollaborationName",args);
			}
		}
	}
}
