/*
 * Lists four ways of choosing between global and local resources, alone or in order.
 */
namespace LANSANIA.Server.Extension.Correlation.Resources
{
	public enum ResourceType
	{
		GlobalOnly,
		LocalOnly,
		LocalFirst,
		GlobalFirst
	}
}
