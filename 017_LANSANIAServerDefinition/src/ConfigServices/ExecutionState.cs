namespace LANSANIA.Server.ConfigServices
{
  /// <summary>
  /// State of the server or of a collaboration as the config services report it to their
  /// clients; the server maps its own states onto these.
  /// </summary>
  public enum ExecutionState
  {
    Undefined,
    Initializing,
    Loaded,
    Started,
    Suspended,
    Stopped,
    Terminated,
    Running,
    Starting,
    Stopping,
    Pausing,
    Paused,
    Continuing,
    ShuttingDown,
    ShutDown,
    Shutdown = ShutDown,
    Unready,
    PausingError,
    Suspending
  }
}
