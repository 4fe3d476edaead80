namespace LANSANIA.Clients.Resources
{
	/// <summary>
	/// String provider for key "AisConnectException.ConnectionNotPossible"; its static GetString
	/// takes no format arguments.
	/// </summary>
	internal class Resource_AisConnectException_ConnectionNotPossible : IStringResource
	{
		public static string GetString()
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible");
		}
		public string GetResource()
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible");
		}
		public string GetResource(params object[] args)
		{
			// A null args array returns the unformatted text instead of formatting.
			if(args==null)
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible");
			}
			else
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisConnectException.ConnectionNotPossible",args);
			}
		}
	}
}
