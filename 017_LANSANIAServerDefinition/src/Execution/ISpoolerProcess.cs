/*
 * Read-only view of one queued process run, in which only Priority also has a setter.
 */
using LANSANIA.Adapter.Integration;

using LANSANIA.Server.Definition.Models;

namespace LANSANIA.Server.Definition.Execution
{
  public interface ISpoolerProcess
  {
    string Caption { get;}
    ProcessInfo Process { get;}
    Priority Priority { get; set;}
    ExecutionState ExecutionState { get;}
  }
}
