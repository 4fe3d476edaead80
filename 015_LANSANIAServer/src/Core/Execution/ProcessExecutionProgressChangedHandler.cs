/*
 * Callback signature that reports a process execution's progress, keyed by a string id.
 */
namespace LANSANIA.Server.Core.Execution
{
    using LANSANIA.Adapter.Integration;

    public delegate void ProcessExecutionProgressChangedHandler(string id, ProcessExecutionProgress processExecutionProgress);
}
