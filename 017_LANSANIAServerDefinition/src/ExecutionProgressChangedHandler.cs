/*
 * Callback signature that reports a named item's new execution progress.
 */
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Definition
{
  public delegate void ExecutionProgressChangedHandler( string name, ProcessExecutionProgress processExecutionProgress );
}
