/*
 * Describes one method of an assembly component: its display text, its parameter and invocation
 * collections, operation semantics, web-service exposure, the apartment state to run it in, and
 * whether it is thread-safe, each with the source of that setting. Every enum property has a
 * string twin ending in Value that formats with ToString and parses with Enum.Parse. The typed
 * properties are marked ConfigExclude. The constructor creates both child collections and links
 * each one to this instance through SetParent.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.ComponentModel.Design;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Integration;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
  [Serializable]
  public class AssemblyComponentMethodInfo : ElementBase
  {
    private string displayName;
    private string description;
    private AssemblyComponentParameterInfos assemblyComponentParameterInfos;
    private OperationSemanticsFlag operationSemantics;
    private AssemblyComponentInvocationInfos assemblyComponentInvocationInfos;
    private bool exposeViaWebService;
    /// <summary>
    /// Starts as ApartmentState.Unknown. ExecutionApartmentStateValue also falls back to this value
    /// when given null.
    /// </summary>
    private ApartmentState executionApartmentState = ApartmentState.Unknown;
    /// <summary>
    /// Both Setter fields start at their enum's default value, not at Unknown. Unknown is used only
    /// when a null string is assigned.
    /// </summary>
    private SettingSource executionApartmentStateSetter;
    private bool isThreadsafe;
    private SettingSource isThreadsafeSetter;

    /// <summary>
    /// Display name and description start as interned empty strings, not null. Operation semantics
    /// start at None, and web-service exposure starts off.
    /// </summary>
    public AssemblyComponentMethodInfo()
    {
      displayName = Intern(String.Empty);
      description = Intern(String.Empty);
      assemblyComponentParameterInfos = new AssemblyComponentParameterInfos();
      assemblyComponentParameterInfos.SetParent(this);
      operationSemantics = (OperationSemanticsFlag) Intern(OperationSemanticsFlag.None);
      exposeViaWebService = (bool) Intern(false);
      assemblyComponentInvocationInfos = new AssemblyComponentInvocationInfos();
      assemblyComponentInvocationInfos.SetParent(this);
    }
    public string DisplayName
    {
      get { return displayName; }
      set { displayName = Intern(value); }
    }
    public string Description
    {
      get { return description; }
      set { description = Intern(value); }
    }
    public AssemblyComponentParameterInfos AssemblyComponentParameterInfos
    {
      get { return assemblyComponentParameterInfos; }
      set { assemblyComponentParameterInfos = (AssemblyComponentParameterInfos) Intern(value); }
    }
    public AssemblyComponentInvocationInfos AssemblyComponentInvocationInfos
    {
      get { return assemblyComponentInvocationInfos; }
      set { assemblyComponentInvocationInfos = (AssemblyComponentInvocationInfos) Intern(value); }
    }
    [ConfigExclude]
    public OperationSemanticsFlag OperationSemantics
    {
      get { return operationSemantics; }
      set { operationSemantics = (OperationSemanticsFlag) Intern(value); }
    }
    public string OperationSemanticsValue
    {
      get { return OperationSemantics.ToString(); }
      // Null resets the property to None. Any other text goes to Enum.Parse. It is case-sensitive
      // and throws ArgumentException for an unknown name. It also accepts a numeric string or
      // comma-separated names, so whatever the getter's ToString produced parses back to the same
      // value.
      set
      {
        if (value == null) { OperationSemantics = OperationSemanticsFlag.None; return; }
        OperationSemantics = (OperationSemanticsFlag) Enum.Parse(typeof(OperationSemanticsFlag), value);
      }
    }
    public bool ExposeViaWebService
    {
      get { return exposeViaWebService; }
      // The value is assigned directly, without passing through Intern.
      set { exposeViaWebService = value; }
    }
    [ConfigExclude]
    public ApartmentState ExecutionApartmentState
    {
      get { return executionApartmentState; }
      set { executionApartmentState = (ApartmentState) Intern(value); }
    }
    public string ExecutionApartmentStateValue
    {
      get { return ExecutionApartmentState.ToString(); }
      set
      {
        // For example, "STA" parses to ApartmentState.STA, and null gives ApartmentState.Unknown.
        if (value == null) { ExecutionApartmentState = ApartmentState.Unknown; return; }
        ExecutionApartmentState = (ApartmentState) Enum.Parse(typeof(ApartmentState), value);
      }
    }
    [ConfigExclude]
    public SettingSource ExecutionApartmentStateSetter
    {
      get { return executionApartmentStateSetter; }
      set { executionApartmentStateSetter = (SettingSource) Intern(value); }
    }
    public string ExecutionApartmentStateSetterValue
    {
      get { return ExecutionApartmentStateSetter.ToString(); }
      set
      {
        // Null maps to SettingSource.Unknown here, even though the field itself starts at the enum
        // default.
        if (value == null) { ExecutionApartmentStateSetter = SettingSource.Unknown; return; }
        ExecutionApartmentStateSetter = (SettingSource) Enum.Parse(typeof(SettingSource), value);
      }
    }
    public bool IsThreadsafe
    {
      get { return isThreadsafe; }
      set { isThreadsafe = (bool) Intern(value); }
    }
    [ConfigExclude]
    public SettingSource IsThreadsafeSetter
    {
      get { return isThreadsafeSetter; }
      set { isThreadsafeSetter = (SettingSource) Intern(value); }
    }
    public string IsThreadsafeSetterValue
    {
      get { return IsThreadsafeSetter.ToString(); }
      set
      {
        // Same parsing rules as the other Value setters: null gives Unknown, and an unknown name
        // throws ArgumentException.
        if (value == null) { IsThreadsafeSetter = SettingSource.Unknown; return; }
        IsThreadsafeSetter = (SettingSource) Enum.Parse(typeof(SettingSource), value);
      }
    }
    public new AssemblyComponentMethodInfo Clone()
    {
      // The cast requires the base copy to have this runtime type.
      return (AssemblyComponentMethodInfo) base.Clone();
    }
  }
}
