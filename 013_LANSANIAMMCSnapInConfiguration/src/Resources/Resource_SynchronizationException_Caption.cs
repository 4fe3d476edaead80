namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_SynchronizationException_Caption : IStringResource
    {
        public static string GetString()
        {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SynchronizationException.Caption");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SynchronizationException.Caption");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SynchronizationException.Caption");
            }
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("SynchronizationException.Caption", args);
        }

        #endregion
    }
}
