/*
 * Names the icons for default, custom-code, correlation and functoid mappings.
 */
namespace LANSANIA.Transformation.UI.Helper
{
	public enum MappingIcons
	{
		Default,
		CustomCode,
		Correlation,
		Functoid
	}
}
