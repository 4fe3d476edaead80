namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_Aborted : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("Aborted");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("Aborted");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("Aborted");
            }
            return CommonResourceFormatter.GetString("Aborted", args);
        }

        #endregion
    }
}
