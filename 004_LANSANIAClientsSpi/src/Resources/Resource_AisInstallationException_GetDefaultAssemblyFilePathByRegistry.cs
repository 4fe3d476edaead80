/*
 * Supplies the message for a failed registry lookup of the install path, under one fixed key,
 * either formatted with one argument, which RegistryHelper fills with the registry path, or as the
 * raw template.
 */
namespace LANSANIA.Clients.Spi.Resources
{
  internal class Resource_AisInstallationException_GetDefaultAssemblyFilePathByRegistry : IStringResource
  {
    public static string GetString(object arg0)
    {
      return ResourceFormatter.GetString("AisInstallationException.GetDefaultAssemblyFilePathByRegistry", new object[] {arg0});
    }

    public string GetResource()
    {
      return ResourceFormatter.GetString("AisInstallationException.GetDefaultAssemblyFilePathByRegistry");
    }

    public string GetResource(params object[] args)
    {
      // A null array returns the raw template; any other array, even an empty one, goes through
      // String.Format.
      if(args == null)
      {
        return ResourceFormatter.GetString("AisInstallationException.GetDefaultAssemblyFilePathByRegistry");
      }
      else
      {
        return ResourceFormatter.GetString("AisInstallationException.GetDefaultAssemblyFilePathByRegistry", args);
      }
    }
  
  }
}
