/*
 * Callback signature that reports a process execution's new execution state, keyed by a string id.
 */
namespace LANSANIA.Server.Core.Execution
{
    using LANSANIA.Server.Definition;

    public delegate void ProcessExecutionStateChangedHandler(string id, ExecutionState executionState);
}
