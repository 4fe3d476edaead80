/*
 * String resource for the AisInstallationException.AssemblyFileNotFound key, looked up through
 * ResourceFormatter with or without formatting arguments.
 */
namespace LANSANIA.Clients.Spi.Resources {
    internal class Resource_AisInstallationException_AssemblyFileNotFound : IStringResource {

        public static string GetString(object arg0)
        {
            return ResourceFormatter.GetString("AisInstallationException.AssemblyFileNotFound", new object[] { arg0 });
        }

        public string GetResource() {
            return ResourceFormatter.GetString("AisInstallationException.AssemblyFileNotFound");
        }

        public string GetResource(params object[] args)
        {
            // A null argument array, as from GetResource(null), falls back to the unformatted
            // lookup, the same as the parameterless overload.
            if (args == null)
            {
                return ResourceFormatter.GetString("AisInstallationException.AssemblyFileNotFound");
            }

            return ResourceFormatter.GetString("AisInstallationException.AssemblyFileNotFound", args);
        }
    }

}
