/*
 * Lets a component hand out its settings object, validate and apply a new one, and describe its
 * property pages.
 */
namespace LANSANIA.Adapter.Integration
{
	using LANSANIA.Adapter.Integration.UI;


	public interface IConfiguration
	{
		object GetConfiguration();
		void ApplyConfiguration(object configuration);
		bool ValidateConfiguration(object configuration);
		PropertyPageDescription[] GetPropertyPageDescriptions();
	}
}
