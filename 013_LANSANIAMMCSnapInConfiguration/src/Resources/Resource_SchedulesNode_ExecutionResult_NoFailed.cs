/*
 * Resolves "SchedulesNode.ExecutionResult.NoFailed"; the static GetString forwards two format
 * arguments, and the GetResource overloads offer the same key without arguments or with an
 * arbitrary array.
 */
using System.Resources;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration.Resources
{
	internal class Resource_SchedulesNode_ExecutionResult_NoFailed : IStringResource
	{
		public static string GetString(object arg0, object arg1)
		{
			return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.NoFailed", arg0, arg1);
		}

        /// <summary>
        /// Unlike the two-argument static form, this call supplies no format arguments.
        /// </summary>
        public string GetResource()
        {
            return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.NoFailed");
        }

        public string GetResource(params object[] args)
        {
            // Null args lead to the key-only lookup.
            if (args == null)
            {
                return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.NoFailed");
            }

            return FormattedResourceManager.GetString("SchedulesNode.ExecutionResult.NoFailed", args);
        }
	}
}
