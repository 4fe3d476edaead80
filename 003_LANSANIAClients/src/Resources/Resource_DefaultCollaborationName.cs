namespace LANSANIA.Clients.Resources
{
	/// <summary>
	/// String provider for key "DefaultCollaborationName", a default text rather than an error
	/// message; no format arguments.
	/// </summary>
	internal class Resource_DefaultCollaborationName : IStringResource
	{
		public static string GetString()
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("DefaultCollaborationName");
		}
		public string GetResource()
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("DefaultCollaborationName");
		}
		public string GetResource(params object[] args)
		{
			// A null args array returns the unformatted text instead of formatting.
			if(args==null)
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("DefaultCollaborationName");
			}
			else
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("DefaultCollaborationName",args);
			}
		}
	}
}
