namespace LANSANIA.Clients.Resources
{
	/// <summary>
	/// String provider for key "AisNamingConflictException.CollaborationAlreadyExisting"; the
	/// static GetString supplies exactly one format argument, and the class name must match the
	/// key.
	/// </summary>
	internal class Resource_AisNamingConflictException_CollaborationAlreadyExisting : IStringResource
	{
		public static string GetString(object arg0)
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting", arg0);
		}
		public string GetResource()
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting");
		}
		public string GetResource(params object[] args)
		{
			// A null args array returns the unformatted text instead of formatting.
			if(args==null)
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting");
			}
			else
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNamingConflictException.CollaborationAlreadyExisting",args);
			}
		}
	}
}
