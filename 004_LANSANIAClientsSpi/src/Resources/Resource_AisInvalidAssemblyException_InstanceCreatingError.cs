/*
 * Supplies the message for a provider instance that could not be created, under one fixed key,
 * formatted with two arguments, which the factory fills with the assembly file path and class
 * name, or returned as the raw template.
 */
namespace LANSANIA.Clients.Spi.Resources
{
  internal class Resource_AisInvalidAssemblyException_InstanceCreatingError : IStringResource
  {
    public static string GetString(object arg0, object arg1)
    {
      return ResourceFormatter.GetString("AisInvalidAssemblyException.InstanceCreatingError", new object[] {arg0, arg1});
    }

    public string GetResource()
    {
      return ResourceFormatter.GetString("AisInvalidAssemblyException.InstanceCreatingError");
    }

    public string GetResource(params object[] args)
    {
      // A null array returns the raw template; any other array, even an empty one, goes through
      // String.Format.
      if(args == null)
      {
        return ResourceFormatter.GetString("AisInvalidAssemblyException.InstanceCreatingError");
      }
      else
      {
        return ResourceFormatter.GetString("AisInvalidAssemblyException.InstanceCreatingError", args);
      }
    }
  
  }
}
