namespace LANSANIA.Server.Definition
{
  /// <summary>
  /// Life cycle of an execution, including the requested stages before suspend and abort.
  /// </summary>
  public enum ExecutionState
  {
    Unstarted,
    Running,
    SuspendRequested,
    Suspended,
    Resumed,
    AbortRequested,
    Stopped
  }
}
