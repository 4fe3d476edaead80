namespace LANSANIA.Server.Definition
{
  /// <summary>
  /// Final or current outcome of one execution run.
  /// </summary>
  public enum ExecutionResult
  {
    Unstarted,
    Pending,
    Running,
    Success,
    Failed,
    AbortedOnUserRequest,
    TimeOut,
    Expired,
    Shutdown
  }
}
