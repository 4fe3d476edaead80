/*
 * Read-only view of a spooler entry: its captions, priority, state, start and expiration dates,
 * and its processes. Only AddSpoolerProcess extends the process list, and three counts report
 * those processes by progress.
 */
using System;
using System.Collections;

namespace LANSANIA.Server.Definition.Execution
{
  public interface ISpoolerItem
  {
    string DisplayName { get;}
    string Caption { get;}
    Priority Priority { get;}
    ExecutionState ExecutionState { get;}
    DateTime StartDate { get;}
    DateTime ExpirationDate { get;}
    IEnumerable SpoolerProcesses { get;}
    void AddSpoolerProcess( ISpoolerProcess spoolerProcess );
    int ProcessesTotal { get;}
    int ProcessesUnstarted { get;}
    int ProcessesProcessed { get;}
  }
}
