namespace LANSANIA.Adapter.Data.Resources
{
	using System;
	using System.Resources;

	/// <summary>
	/// Static access to the message texts of the data part (AisRes.resx beside this class).
	/// </summary>
	public sealed class AisRes
	{
		private static readonly ResourceManager resourceManager = new ResourceManager(typeof(AisRes));

		private AisRes() {}

		/// <summary>
		/// Returns the text for the key in the current UI culture, or null when the key is missing.
		/// </summary>
		public static string GetString(string name)
		{
			return resourceManager.GetString(name);
		}
	}
}
