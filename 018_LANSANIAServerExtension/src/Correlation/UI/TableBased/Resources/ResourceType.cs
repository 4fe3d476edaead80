/*
 * The same four global and local resource choices, for the table-based correlation UI.
 */
namespace LANSANIA.Server.Extension.Correlation.UI.TableBased.Resources
{
	public enum ResourceType
	{
		GlobalOnly,
		LocalOnly,
		LocalFirst,
		GlobalFirst
	}
}
