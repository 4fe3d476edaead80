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
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AbortRequested");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AbortRequested");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AbortRequested");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("AbortRequested", args);
        }

        #endregion
    }
}
