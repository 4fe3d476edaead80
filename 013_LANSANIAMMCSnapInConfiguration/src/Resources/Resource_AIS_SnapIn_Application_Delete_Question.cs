namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AIS_SnapIn_Application_Delete_Question : IStringResource
    {
        public static string GetString(object arg0)
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.Question", arg0);
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.Question");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.Question");
            }
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.Delete.Question", args);
        }

        #endregion
    }
}
