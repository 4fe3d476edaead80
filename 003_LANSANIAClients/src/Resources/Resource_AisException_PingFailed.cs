namespace LANSANIA.Clients.Resources
{
	/// <summary>
	/// String provider for key "AisException.PingFailed"; the static GetString supplies exactly
	/// three format arguments.
	/// </summary>
	internal class Resource_AisException_PingFailed : IStringResource
	{
		public static string GetString(object arg0, object arg1, object arg2)
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisException.PingFailed", arg0, arg1, arg2);
		}
		public string GetResource()
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisException.PingFailed");
		}
		public string GetResource(params object[] args)
		{
			// A null args array returns the unformatted text instead of formatting.
			if(args==null)
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisException.PingFailed");
			}
			else
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisException.PingFailed",args);
			}
		}
	}
}
