/*
 * Declares a spooler service that runs named processes synchronously or asynchronously and
 * controls them. Each running process is addressed by a SpoolerProcessIdInfo, while spooler units
 * are addressed by name; it also carries its own lifecycle controls.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models.SpoolerSource;

namespace LANSANIA.Server.Definition.Services.Common
{
  public interface ISpoolerServices : IInfoServices
  {
    SpoolerInfo GetSpoolerInfo();

    /// <summary>
    /// Because parameters is a params array, callers may pass none, which gives an empty array
    /// rather than null.
    /// </summary>
    SpoolerProcessInfo ExecuteProcessAsynch(string processName, string methodName, params string[] parameters);

    SpoolerProcessInfo ExecuteProcessSynch(string processName, string methodName, params string[] parameters);

    /// <summary>
    /// Takes the process id, returns the process state and gives the execution progress.
    /// </summary>
    ProcessState GetProcessState(SpoolerProcessIdInfo processId, out LANSANIA.Adapter.Integration.ProcessExecutionProgress executionProgress);

    /// <summary>
    /// Unit-level controls take a plain name, unlike the process-level ones below that need a
    /// process id.
    /// </summary>
    void AbortSpoolerUnit(string name);

    void SuspendSpoolerUnit(string name);

    void ResumeSpoolerUnit(string name);

    void AbortProcess(SpoolerProcessIdInfo processId);

    void SuspendProcess(SpoolerProcessIdInfo processId);

    void ResumeProcess(SpoolerProcessIdInfo processId);

    void Start();

    void Stop();

    void Suspend();

    void Resume();
  }
}
