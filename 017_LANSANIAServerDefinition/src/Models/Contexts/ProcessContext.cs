/*
 * Exposes a ProcessInfo to running process code through IProcessContext. It maps the info's
 * execution state to a suspend, abort or resume hint, and passes progress reports and suspend
 * acknowledgements to the delegates that the ProcessInfo holds. It also reaches the owning
 * collaboration's context two parent levels up, and the process's integration method contexts.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class ProcessContext : ContextBase, IProcessContext
  {
    private ProcessInfo processInfo;

    public ProcessContext(ProcessInfo processInfo) : base(processInfo)
    {
      this.processInfo = processInfo;
    }

    #region IProcessContext Members

    /// <summary>
    /// A requested or completed suspension gives Suspend, and a requested abort or Stopped gives
    /// Abort; Resumed and every other state fall through to Resume.
    /// </summary>
    public ProcessExcecutionHint GetExecutionHint()
    {
      switch (processInfo.executionState)
      {
        case ExecutionState.SuspendRequested:
        case ExecutionState.Suspended:
          return ProcessExcecutionHint.Suspend;
        case ExecutionState.AbortRequested:
        case ExecutionState.Stopped:
          return ProcessExcecutionHint.Abort;
        case ExecutionState.Resumed:
        default:
          return ProcessExcecutionHint.Resume;
      }
    }
    [System.Runtime.Remoting.Messaging.OneWay]
    public void SetExecutionProgress(ProcessExecutionProgress processExecutionProgress)
    {
      if (processInfo.progressChanged != null)
      {
        // The handler receives a new instance built from the caller's six values rather than the
        // caller's own object.
        ProcessExecutionProgress newProcessExecutionProgress = new ProcessExecutionProgress(
          processExecutionProgress.CurrentItem,
          processExecutionProgress.TotalItems,
          processExecutionProgress.CurrentStep,
          processExecutionProgress.TotalSteps,
          processExecutionProgress.ItemDescription,
          processExecutionProgress.StepDescription);

        processInfo.progressChanged(Name, newProcessExecutionProgress);
      }
    }
    [System.Runtime.Remoting.Messaging.OneWay]
    public void ReadyToSuspend()
    {
      if (processInfo.suspendRequestAccepted != null)
      {
        processInfo.suspendRequestAccepted(this, null);
      }
    }
    public ICollaborationContext CollaborationContext
    {
      // The process info's parent's parent must be a CollaborationInfo; otherwise the as-cast
      // yields null and reading Context throws NullReferenceException.
      get { return (processInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext; }
    }
    public IProcessIntegrationMethodContexts ProcessIntegrationMethodContexts
    {
      get { return processInfo.IntegrationMethodInfos.ContextCollection as IProcessIntegrationMethodContexts; }
    }
    #endregion
  }
}
