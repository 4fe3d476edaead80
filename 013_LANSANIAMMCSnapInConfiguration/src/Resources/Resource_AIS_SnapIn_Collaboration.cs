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
            return CommonResourceFormatter.GetString("AIS.SnapIn.Collaboration");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Collaboration");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AIS.SnapIn.Collaboration");
            }
            return CommonResourceFormatter.GetString("AIS.SnapIn.Collaboration", args);
        }

        #endregion
    }
}
