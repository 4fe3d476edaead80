/*
 * Supplies the message for an assembly lacking exactly one ServiceProviderAttribute, under one
 * fixed key, formatted with one argument, which the factory fills with the assembly file path, or
 * returned as the raw template.
 */
namespace LANSANIA.Clients.Spi.Resources
{
  internal class Resource_AisInvalidAssemblyException_ServiceProviderAttributeNotExisting : IStringResource
  {
    public static string GetString(object arg0)
    {
      return ResourceFormatter.GetString("AisInvalidAssemblyException.ServiceProviderAttributeNotExisting", new object[] {arg0});
    }

    public string GetResource()
    {
      return ResourceFormatter.GetString("AisInvalidAssemblyException.ServiceProviderAttributeNotExisting");
    }

    public string GetResource(params object[] args)
    {
      // A null array returns the raw template; any other array, even an empty one, goes through
      // String.Format.
      if(args == null)
      {
        return ResourceFormatter.GetString("AisInvalidAssemblyException.ServiceProviderAttributeNotExisting");
      }
      else
      {
        return ResourceFormatter.GetString("AisInvalidAssemblyException.ServiceProviderAttributeNotExisting", args);
      }
    }
  
  }
}
