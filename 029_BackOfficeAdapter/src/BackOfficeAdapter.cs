/*
 * Holds the adapter's connection settings and serves them through IConfiguration, which hands them
 * out, checks a candidate with Helper.ValidateConnection, replaces them on apply and names the
 * property page that edits them.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using BackOffice.Adapter.Tools;


namespace BackOffice.Adapter
{
	/// <summary>
	/// The back office adapter: the parent of every BackOffice component. It holds the connection
	/// settings (AdapterConfig) that the entities read through IConfiguration.
	/// </summary>
	[ComponentAttribute("BackOfficeAdapter")]
	public class BackOfficeAdapter : AdapterBase, IConfiguration
	{
		private AdapterConfig config;

		public BackOfficeAdapter(CollaborationBase collaborationBase) : base(collaborationBase)
		{
			config = new AdapterConfig();
		}

		public override void Dispose()
		{
		}

		/// <summary>
		/// Returns the held object itself, not a copy.
		/// </summary>
		object IConfiguration.GetConfiguration()
		{
			return config;
		}

		bool IConfiguration.ValidateConfiguration(object configuration)
		{
			// A null or non-AdapterConfig argument fails here without any connection test.
			AdapterConfig adapterConfig = configuration as AdapterConfig;

			if (null == adapterConfig)
			{
				return false;
			}

			string message;

			// The error message is dropped; only the boolean result decides validity.
			return Helper.ValidateConnection(adapterConfig, out message);
		}

		void IConfiguration.ApplyConfiguration(object configuration)
		{
			// Replaces the settings outright; an argument that is not an AdapterConfig throws
			// InvalidCastException on this cast.
			config = (AdapterConfig)configuration;
		}

		PropertyPageDescription[] IConfiguration.GetPropertyPageDescriptions()
		{
			return new PropertyPageDescription[] { new PropertyPageDescription("Configuration", typeof(BackOfficeAdapterPropertyPage)) };
		}
	}
}
