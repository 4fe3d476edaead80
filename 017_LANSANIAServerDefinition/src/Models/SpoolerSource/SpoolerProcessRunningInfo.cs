/*
 * Records the state of one running spooler process: its id, a message, completion and user-abort
 * flags, progress, and an expiry time. The expiry starts at DateTime.MaxValue and is read-only
 * outside the assembly; apart from the constructor, only SetExpireDateTime changes it. Unlike the
 * document models, the setters here store values without Intern.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.SpoolerSource;

[Serializable]
public class SpoolerProcessRunningInfo : NamedConfigurationModelBase
{
    private DateTime expireDateTime;
    private string message;
    private SpoolerProcessIdInfo processId;
    private bool finishedSuccessfully;
    private bool abortedOnUserRequest;
    private ProcessExecutionProgress executionProgress;

    public SpoolerProcessRunningInfo()
        : base("SpoolerProcessRunning")
    {
        expireDateTime = DateTime.MaxValue;
        message = null;
        processId = null;
        finishedSuccessfully = false;
        abortedOnUserRequest = false;
        executionProgress = default(ProcessExecutionProgress);
    }

    /// <summary>
    /// Marked ConfigExclude, as is ExecutionProgress.
    /// </summary>
    [ConfigExclude]
    public DateTime ExpireDateTime => expireDateTime;

    public string Message
    {
        get => message;
        set => message = value;
    }

    public SpoolerProcessIdInfo ProcessId
    {
        get => processId;
        set => processId = value;
    }

    public bool FinishedSuccessfully
    {
        get => finishedSuccessfully;
        set => finishedSuccessfully = value;
    }

    public bool AbortedOnUserRequest
    {
        get => abortedOnUserRequest;
        set => abortedOnUserRequest = value;
    }

    [ConfigExclude]
    public ProcessExecutionProgress ExecutionProgress
    {
        get => executionProgress;
        set => executionProgress = value;
    }

    /// <summary>
    /// If this is never called, the expiry stays at DateTime.MaxValue.
    /// </summary>
    internal void SetExpireDateTime(DateTime expireDateTime)
    {
        this.expireDateTime = expireDateTime;
    }

    /// <summary>
    /// The cast needs base.Clone to return this type.
    /// </summary>
    public new SpoolerProcessRunningInfo Clone() => (SpoolerProcessRunningInfo)base.Clone();
}
