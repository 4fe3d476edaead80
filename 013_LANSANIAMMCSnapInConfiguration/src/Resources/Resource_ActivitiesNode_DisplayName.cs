namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_ActivitiesNode_DisplayName : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("ActivitiesNode.DisplayName");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("ActivitiesNode.DisplayName");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("ActivitiesNode.DisplayName");
            }
            return CommonResourceFormatter.GetString("ActivitiesNode.DisplayName", args);
        }

        #endregion
    }
}
