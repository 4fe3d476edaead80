/*
 * Wraps one resource key, "ReportsNode.New.Report.Hint", so callers can fetch it statically or
 * through an IStringResource instance; every member passes that key to
 * FormattedResourceManager.GetString.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_ReportsNode_New_Report_Hint : IStringResource
	{
		public static string GetString()
		{
			return FormattedResourceManager.GetString("ReportsNode.New.Report.Hint");
		}

        public string GetResource()
        {
            return FormattedResourceManager.GetString("ReportsNode.New.Report.Hint");
        }

        public string GetResource(params object[] args)
        {
            // A null array, as from GetResource((object[])null), falls back to the key-only lookup
            // instead of being passed on.
            if (args == null)
            {
                return FormattedResourceManager.GetString("ReportsNode.New.Report.Hint");
            }

            return FormattedResourceManager.GetString("ReportsNode.New.Report.Hint", args);
        }
	}
}
