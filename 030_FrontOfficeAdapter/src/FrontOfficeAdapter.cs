/*
 * Hosts the adapter in its collaboration and exposes its settings through IConfiguration. The
 * framework reads the current AdapterConfig, has a candidate checked by running a test query,
 * applies it, and gets one property page named "Configuration" to edit it.
 */
using System.Windows.Forms;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;
using FrontOffice.Adapter.Tools;


namespace FrontOffice.Adapter
{
	[ComponentAttribute("FrontOfficeAdapter")]
	public class FrontOfficeAdapter : AdapterBase, IConfiguration
	{
		private AdapterConfig config;

		public FrontOfficeAdapter(CollaborationBase collaborationBase) : base(collaborationBase) 
		{
			config = new AdapterConfig();
		}

		public override void Dispose()
		{
		}

		object IConfiguration.GetConfiguration()
		{
			return config;
		}

		bool IConfiguration.ValidateConfiguration(object configuration)
		{
			AdapterConfig astroAdapterConfig = configuration as AdapterConfig;

			// Null or non-AdapterConfig input fails without touching the database.
			if (null == astroAdapterConfig)
			{
				return false;
			}

			string message;

			// The error text is dropped here; only success or failure is returned.
			return Helper.ValidateConnection(astroAdapterConfig, out message);
		}

		void IConfiguration.ApplyConfiguration(object configuration)
		{
			// The cast throws InvalidCastException on a wrong type; this step does not validate.
			config = (AdapterConfig)configuration;
		}

		PropertyPageDescription[] IConfiguration.GetPropertyPageDescriptions()
		{
			PropertyPageDescription[] propertyPageDescriptions = 
				new PropertyPageDescription[1];

			PropertyPageDescription ppd;
							
			ppd = new PropertyPageDescription("Configuration", typeof(FrontOfficeAdapterPropertyPage));
			propertyPageDescriptions[0] = ppd;

			return propertyPageDescriptions;
		}
	}
}
