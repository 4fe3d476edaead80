/*
 * Priorities in ascending order, Lowest 0 through Highest 4, so comparisons order them.
 */
namespace LANSANIA.Server.Definition
{
  public enum Priority
  {
    Lowest,
    BelowNormal,
    Normal,
    AboveNormal,
    Highest
  }
}
