namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AbortedOnUserRequest : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("AbortedOnUserRequest");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AbortedOnUserRequest");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AbortedOnUserRequest");
            }
            return CommonResourceFormatter.GetString("AbortedOnUserRequest", args);
        }

        #endregion
    }
}
