namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
    #region Using Directives


    #endregion

    /// <summary>
    /// Tool generated, please do not edit or check-in.
    /// </summary>
    internal class Resource_ActivitiesForm_Schedule_SynchronizationError : IStringResource
    {
        public static string GetString()
        {
            return CommonResourceFormatter.GetString("ActivitiesForm.Schedule.SynchronizationError");
        }

        #region IStringResource Members

        public string GetResource()
        {
            return CommonResourceFormatter.GetString("ActivitiesForm.Schedule.SynchronizationError");
        }

        public string GetResource(params object[] args)
        {
            if (args == null)
            {
                return CommonResourceFormatter.GetString("ActivitiesForm.Schedule.SynchronizationError");
            }
            return CommonResourceFormatter.GetString("ActivitiesForm.Schedule.SynchronizationError", args);
        }

        #endregion
    }
}
