namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AIS_SnapIn_Application_Delete_TransformationExists : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.TransformationExists");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.TransformationExists");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.TransformationExists");
            }
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.TransformationExists", args);
        }

        #endregion
    }
}
