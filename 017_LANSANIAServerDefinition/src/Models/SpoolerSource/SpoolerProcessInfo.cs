/*
 * Records one spooler process run: the process and method name, its parameters, start and end
 * times, result code, description, any exception, progress object, apartment state, and whether
 * the call is synchronous. Its identity is a SpoolerProcessIdInfo, which can also be set and read
 * as a plain string through ProcessIdValue. The nested ExecutionResults holds extra result codes.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
using System.Threading;

namespace LANSANIA.Server.Definition.Models.SpoolerSource
{
  [Serializable]
  public class SpoolerProcessInfo : ConfigurationModelPropertyBase
  {
    private object processExecutionProgress;
    private string process;
    private DateTime startDate;
    private DateTime endDate;
    private Int32 executionResult;
    private string executionDescription;
    private String methodName;
    private object[] parameters;
    private SpoolerProcessIdInfo processId;
    private bool synchCall;
    private ApartmentState executionApartmentState;
    private Exception executionException;

    /// <summary>
    /// Both dates start at DateTime.MinValue and the result code at 0. Parameters and
    /// ProcessExecutionProgress are left null, and MethodName starts empty rather than null.
    /// </summary>
    public SpoolerProcessInfo()
    {
      process = null;
      startDate = DateTime.MinValue;
      endDate = DateTime.MinValue;
      executionResult = 0;
      executionDescription = null;
      methodName = String.Empty;
      processId = null;
      synchCall = false;
      executionApartmentState = ApartmentState.Unknown;
      executionException = null;
    }
    public string Process
    {
      get { return process; }
      set { process = Intern(value); }
    }
    public DateTime StartDate
    {
      get { return startDate; }
      set { startDate = value; }
    }
    public DateTime EndDate
    {
      get { return endDate; }
      set { endDate = value; }
    }
    public Int32 ExecutionResult
    {
      get { return executionResult; }
      set { executionResult = value; }
    }
    public string ExecutionDescription
    {
      get { return executionDescription; }
      set { executionDescription = Intern(value); }
    }
    [ConfigExclude]
    public Exception ExecutionException
    {
      get { return executionException; }
      set { executionException = (Exception) Intern(value); }
    }
    [ConfigExclude]
    public object[] Parameters
    {
      get { return parameters; }
      set { parameters = value; }
    }
    public string MethodName
    {
      get { return methodName; }
      set { methodName = value; }
    }
    [ConfigExclude]
    public object ProcessExecutionProgress
    {
      get { return processExecutionProgress; }
      set { processExecutionProgress = Intern(value); }
    }
    [ConfigExclude]
    public ApartmentState ExecutionApartmentState
    {
      get { return executionApartmentState; }
      set { executionApartmentState = value; }
    }
    [ConfigExclude]
    public SpoolerProcessIdInfo ProcessId
    {
      get { return processId; }
      set { processId = value; }
    }
    public string ProcessIdValue
    {
      get
      {
        if (processId  != null)
        {
          // Gives null both when no id object exists and when the id object's HashId is null.
          return processId.HashId;
        }
        return null;
      }
      // The setter always creates a new id object, even for null. Setting null therefore leaves a
      // non-null ProcessId whose HashId is null.
      set { processId = new SpoolerProcessIdInfo(Intern(value)); }
    }
    [ConfigExclude]
    public bool SynchCall
    {
      get { return synchCall; }
      set { synchCall = value; }
    }
    /// <summary>
    /// ExecutionResult codes beyond those of the ExecutionResult enum.
    /// </summary>
    public sealed class ExecutionResults
    {
      /// <summary>
      /// The process succeeded but skipped documents; the scheduler does not count it as a success.
      /// </summary>
      public const int SucceededWithSkippedDocument = 9;

      /// <summary>
      /// The private constructor prevents instances, so the class only carries constants.
      /// </summary>
      private ExecutionResults()
      {
      }
    }
    public new SpoolerProcessInfo Clone()
    {
      // The cast requires the base copy to be a SpoolerProcessInfo.
      return (SpoolerProcessInfo) base.Clone();
    }
}
}
