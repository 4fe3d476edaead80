/*
 * String resource for the AisInstallationException.AssemblySecurity key; the static GetString
 * wraps one argument for callers that have no instance.
 */
namespace LANSANIA.Clients.Spi.Resources {
    internal class Resource_AisInstallationException_AssemblySecurity : IStringResource {

        public static string GetString(object arg0)
        {
            return ResourceFormatter.GetString("AisInstallationException.AssemblySecurity", new object[] { arg0 });
        }

        public string GetResource() {
            return ResourceFormatter.GetString("AisInstallationException.AssemblySecurity");
        }

        public string GetResource(params object[] args)
        {
            // A null array falls back to the unformatted lookup instead of being passed on as
            // formatting arguments.
            if (args == null)
            {
                return ResourceFormatter.GetString("AisInstallationException.AssemblySecurity");
            }

            return ResourceFormatter.GetString("AisInstallationException.AssemblySecurity", args);
        }
    }

}
