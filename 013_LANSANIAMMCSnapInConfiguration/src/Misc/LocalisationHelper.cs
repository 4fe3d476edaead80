using LANSANIA.Adapter.Integration;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Misc
{
    /// <summary>
    /// Provides translated display strings for values.
    /// </summary>
    public class LocalisationHelper
    {
		/// <summary>
		/// Prevents a default instance of the <see cref="LocalisationHelper"/> class from being created.
		/// </summary>
		private LocalisationHelper()
		{
		}

		/// <summary>
		/// Get translated string for a given boolean value.
		/// </summary>
		public static string ToString(bool val)
		{
			// The resource key is the bool's invariant text, "True" or "False".
			return ResourceFactory.CreateStringResource( val.ToString() ).GetResource();
		}

		/// <summary>
		/// Get translated string for a given value of the enum <see cref="CorrelationType"/>.
		/// </summary>
		public static string ToString(CorrelationType val)
		{
			// Keys take the form "CorrelationType.<member name>", so renaming an enum member needs
			// a matching resource.
			string resource = "CorrelationType." + val.ToString();
			return ResourceFactory.CreateStringResource( resource ).GetResource();
		}
    }
}
