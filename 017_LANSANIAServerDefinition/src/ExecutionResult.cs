/*
 * Run outcomes; None is 0, so it is the default of an unset field.
 */
namespace LANSANIA.Server.Definition
{
  public enum ExecutionResult
  {
    None,
    Pending,
    Executing,
    FinishedSuccessfully,
    FinishedWithError,
    Aborted,
    TimeOut,
    Expired,
    Shutdown
  }
}
