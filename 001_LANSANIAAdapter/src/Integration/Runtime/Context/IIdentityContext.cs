/*
 * Context of an identity, linked to its application context.
 */
namespace LANSANIA.Adapter.Integration.Runtime.Context
{
	public interface IIdentityContext : IContext
	{
		IApplicationContext ApplicationContext { get; }
	}
}
