namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AIS_SnapIn_Collaboration : IStringResource
    {
        public static string GetString()
        {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AIS.SnapIn.Collaboration");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AIS.SnapIn.Collaboration");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AIS.SnapIn.Collaboration");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AIS.SnapIn.Collaboration", args);
        }

        #endregion
    }
}
