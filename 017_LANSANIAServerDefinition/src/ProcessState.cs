/*
 * Process states; Executing equals Running and Suspended equals Paused, sharing their values.
 */
namespace LANSANIA.Server.Definition
{
  public enum ProcessState
  {
    Unknown,
    Queued,
    Running,
    Paused,
    Aborted,
    FinishedSuccessfully,
    FinishedWithError,
    NotQueued,
    Executing = Running,
    Suspended = Paused
  }
}
