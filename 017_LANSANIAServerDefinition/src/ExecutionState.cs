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
    Stopped,
    Undefined,
    New,
    Initializing,
    Initialized,
    Loaded,
    Starting,
    Stopping,
    Pausing,
    Paused,
    Continuing,
    Offline,
    Unloading,
    Terminated,
    ShutDown,
    Connected,
    // Names the callers use for the states above: 0 is the state of a unit or core nothing has
    // started yet; the running names are what the spooler, the process server and the services
    // report while they work.
    None = Unstarted,
    NoState = Unstarted,
    Executing = Running,
    Ready = Running,
    Started = Running,
    Online = Running,
    Suspending = SuspendRequested,
    Resuming = Resumed,
    Unknown = Undefined,
    // The end of a process run: the spooler finishes a unit on Stopped.
    TransitionCompleted = Stopped
  }
}
