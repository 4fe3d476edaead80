/*
 * Base context for components that expose integration method contexts.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	public interface IMethodComponentContext : IContext
	{
		IIntegrationMethodContexts IntegrationMethodContexts { get; }
	}
}
