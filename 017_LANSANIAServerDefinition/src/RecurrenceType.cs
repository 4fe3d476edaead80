/*
 * Recurrence kinds; Every equals Intervall, 4, so the following None is 5.
 */
namespace LANSANIA.Server.Definition
{
  public enum RecurrenceType
  {
    RunAlways,
    RunOnce,
    RunImmediate,
    Daily,
    Intervall,
    Every = Intervall,
    None
  }
}
