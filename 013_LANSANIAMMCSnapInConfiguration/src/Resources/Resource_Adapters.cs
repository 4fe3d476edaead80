namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_Adapters : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("Adapters");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("Adapters");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("Adapters");
            }
            return CommonResourceFormatter.GetString("Adapters", args);
        }

        #endregion
    }
}
