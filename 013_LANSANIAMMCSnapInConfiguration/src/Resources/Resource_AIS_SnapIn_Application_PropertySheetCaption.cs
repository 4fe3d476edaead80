namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AIS_SnapIn_Application_PropertySheetCaption : IStringResource
    {
        public static string GetString(object arg0)
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.PropertySheetCaption", arg0);
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.PropertySheetCaption");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AIS.SnapIn.Application.PropertySheetCaption");
            }
            return CommonResourceFormatter.GetString("AIS.SnapIn.Application.PropertySheetCaption", args);
        }

        #endregion
    }
}
