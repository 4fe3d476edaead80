namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewTransformation
{
    using LANSANIA.Server.Definition.Models;

    /// <summary>
    /// Wraps an application entry so list controls show it by its display name.
    /// </summary>
    public class ApplicationItem
    {
        private ApplicationInfo applicationInfo;

        public ApplicationItem(ApplicationInfo applicationInfo)
        {
            this.applicationInfo = applicationInfo;
        }

        /// <summary>
        /// List controls call this for the visible text; a null application info throws here.
        /// </summary>
        public override string ToString()
        {
            return this.applicationInfo.DisplayName;
        }

        public ApplicationInfo ApplicationInfo
        {
            get { return applicationInfo; }
            set { applicationInfo = value; }
        }
    }
}
