namespace LANSANIA.Clients.Resources
{
	/// <summary>
	/// String provider for key "AisNtServiceException.NTServiceNotFound"; the static GetString
	/// supplies exactly one format argument.
	/// </summary>
	internal class Resource_AisNtServiceException_NTServiceNotFound : IStringResource
	{
		public static string GetString(object arg0)
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNtServiceException.NTServiceNotFound", arg0);
		}
		public string GetResource()
		{
			return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNtServiceException.NTServiceNotFound");
		}
		public string GetResource(params object[] args)
		{
			// A null args array returns the unformatted text instead of formatting.
			if(args==null)
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNtServiceException.NTServiceNotFound");
			}
			else
			{
				return _a21f1677208d4da18f3234c9e0622fc0ResourceFormatter.GetString("AisNtServiceException.NTServiceNotFound",args);
			}
		}
	}
}
