namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_AbortRequested : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("AbortRequested");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("AbortRequested");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("AbortRequested");
            }
            return CommonResourceFormatter.GetString("AbortRequested", args);
        }

        #endregion
    }
}
