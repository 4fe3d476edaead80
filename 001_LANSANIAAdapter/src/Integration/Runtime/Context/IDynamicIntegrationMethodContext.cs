/*
 * Integration-method context that adds only the IsDynamic flag to its base.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	using LANSANIA.Adapter.Integration.Runtime.Collections;


	public interface IDynamicIntegrationMethodContext : IIntegrationMethodContext, IContext
	{
		bool IsDynamic { get; }
	}
}
