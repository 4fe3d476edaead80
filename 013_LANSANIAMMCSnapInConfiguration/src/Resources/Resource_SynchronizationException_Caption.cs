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
            return CommonResourceFormatter.GetString("SynchronizationException.Caption");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("SynchronizationException.Caption");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("SynchronizationException.Caption");
            }
            return CommonResourceFormatter.GetString("SynchronizationException.Caption", args);
        }

        #endregion
    }
}
