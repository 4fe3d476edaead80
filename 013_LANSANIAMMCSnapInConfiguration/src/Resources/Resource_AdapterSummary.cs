namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AdapterSummary : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("AdapterSummary");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AdapterSummary");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AdapterSummary");
            }
            return CommonResourceFormatter.GetString("AdapterSummary", args);
        }

        #endregion
    }
}
