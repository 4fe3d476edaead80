/*
 * Looks up "SchedulesNode.ExecutionResult.Failed", which the static GetString fills with three
 * format arguments; the instance overloads reach the same key with a caller-built array or with no
 * arguments.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_SchedulesNode_ExecutionResult_Failed : IStringResource
	{
		public static string GetString(object arg0, object arg1, object arg2)
		{
			return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.Failed", arg0, arg1, arg2);
		}

        /// <summary>
        /// Passes no format arguments, unlike the three-argument static form.
        /// </summary>
        public string GetResource()
        {
            return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.Failed");
        }

        public string GetResource(params object[] args)
        {
            // A null array takes the argument-free lookup.
            if (args == null)
            {
                return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.Failed");
            }

            return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.Failed", args);
        }
	}
}
