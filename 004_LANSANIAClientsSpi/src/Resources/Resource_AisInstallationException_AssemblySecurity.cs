namespace LANSANIA.Clients.Spi.Resources {
    /// <summary>
    /// Same pattern as the other string resources, differing only in the key; the class name must
    /// stay key-derived so ResourceFactory can find it.
    /// </summary>
    internal class Resource_AisInstallationException_AssemblySecurity : IStringResource {

        public static string GetString(object arg0)
        {
            return _d807e0978fe44998849447b5b4776549ResourceFormatter.GetString("AisInstallationException.AssemblySecurity", new object[] { arg0 });
        }

        public string GetResource() {
            return _d807e0978fe44998849447b5b4776549ResourceFormatter.GetString("AisInstallationException.AssemblySecurity");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return _d807e0978fe44998849447b5b4776549ResourceFormatter.GetString("AisInstallationException.AssemblySecurity");
            }

            return _d807e0978fe44998849447b5b4776549ResourceFormatter.GetString("AisInstallationException.AssemblySecurity", args);
        }
    }

}
