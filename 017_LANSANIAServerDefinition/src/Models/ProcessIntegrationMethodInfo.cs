/*
 * Extends IntegrationMethodInfo with execution settings for process methods: web-service exposure,
 * the apartment state to run in, and whether the method is thread-safe, with the source of each
 * setting recorded. Each enum setting also has a string twin that formats with ToString and parses
 * with Enum.Parse. Null text resets it to Unknown.
 */
using System;
using System.Threading;
using System.Xml.Serialization;
using LANSANIA.Adapter.Integration;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class ProcessIntegrationMethodInfo : IntegrationMethodInfo
  {
    private bool exposeViaWebService;
    /// <summary>
    /// Defaults to Unknown. The two Setter fields instead start at their enum's default value.
    /// </summary>
    private ApartmentState executionApartmentState = ApartmentState.Unknown;
    private SettingSource executionApartmentStateSetter;
    private bool isThreadsafe;
    private SettingSource isThreadsafeSetter;

    /// <summary>
    /// The base constructor runs first and creates the parameter and invocation collections.
    /// </summary>
    public ProcessIntegrationMethodInfo()
    {
      // Unlike AssemblyComponentMethodInfo, which starts with false, process methods are exposed
      // via web service by default.
      exposeViaWebService = true;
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
        // Enum.Parse is case-sensitive: "STA" works and "sta" throws ArgumentException.
        if (value == null) { ExecutionApartmentState = ApartmentState.Unknown; return; }
        ExecutionApartmentState = (ApartmentState) Enum.Parse(typeof(ApartmentState), value);
      }
    }
    public bool ExposeViaWebService
    {
      get { return exposeViaWebService; }
      set { exposeViaWebService = value; }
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
        // Null gives SettingSource.Unknown. An unrecognised name throws ArgumentException from
        // Enum.Parse.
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
        // Same rules as the other Value setters: null resets to Unknown, and bad text throws.
        if (value == null) { IsThreadsafeSetter = SettingSource.Unknown; return; }
        IsThreadsafeSetter = (SettingSource) Enum.Parse(typeof(SettingSource), value);
      }
    }
    public new ProcessIntegrationMethodInfo Clone()
    {
      // base.Clone here is IntegrationMethodInfo.Clone. The final cast succeeds only if that
      // copy's runtime type is ProcessIntegrationMethodInfo.
      return (ProcessIntegrationMethodInfo) base.Clone();
    }
  }
}
