namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_Adapter : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("Adapter");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("Adapter");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("Adapter");
            }
            return CommonResourceFormatter.GetString("Adapter", args);
        }

        #endregion
    }
}
