namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AIS_SnapIn_Application_Delete_CorrelationExists : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.CorrelationExists");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.CorrelationExists");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.CorrelationExists");
            }
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.CorrelationExists", args);
        }

        #endregion
    }
}
