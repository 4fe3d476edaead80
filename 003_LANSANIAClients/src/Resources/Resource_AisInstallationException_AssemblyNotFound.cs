/*
 * Supplies the "AisInstallationException.AssemblyNotFound" text; ResourceFactory reaches it from
 * that dotted key, and the static GetString takes one argument.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisInstallationException_AssemblyNotFound : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisInstallationException.AssemblyNotFound", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisInstallationException.AssemblyNotFound");
		}
		public string GetResource(params object[] args)
		{
			// A null array takes the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisInstallationException.AssemblyNotFound");
			}
			else
			{
				return ResourceFormatter.GetString("AisInstallationException.AssemblyNotFound",args);
			}
		}
	}
}
