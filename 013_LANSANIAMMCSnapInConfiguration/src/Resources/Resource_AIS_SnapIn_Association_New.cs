namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AIS_SnapIn_Association_New : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Association.New");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Association.New");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AIS.SnapIn.Association.New");
            }
            return CommonResourceFormatter.GetString("AIS.SnapIn.Association.New", args);
        }

        #endregion
    }
}
