/*
 * Supplies the "AisInstallationException.LoadingAssemblyFailed" text; the static GetString takes
 * one argument, while the instance overload passes whatever array it gets.
 */
namespace LANSANIA.Clients.Resources
{
	internal class Resource_AisInstallationException_LoadingAssemblyFailed : IStringResource
	{
		public static string GetString(object arg0)
		{
			return ResourceFormatter.GetString("AisInstallationException.LoadingAssemblyFailed", arg0);
		}
		public string GetResource()
		{
			return ResourceFormatter.GetString("AisInstallationException.LoadingAssemblyFailed");
		}
		public string GetResource(params object[] args)
		{
			// Null args, as from GetResource(null), use the lookup without arguments.
			if(args==null)
			{
				return ResourceFormatter.GetString("AisInstallationException.LoadingAssemblyFailed");
			}
			else
			{
				return ResourceFormatter.GetString("AisInstallationException.LoadingAssemblyFailed",args);
			}
		}
	}
}
