/*
 * Declares two values starting at one, so LocalFirst equals two and zero has no name.
 */
namespace LANSANIA.Systray.Resources
{
    public enum ResourceType { LocalOnly = 1, LocalFirst }
}
