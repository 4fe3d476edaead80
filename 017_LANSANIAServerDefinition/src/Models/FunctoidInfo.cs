using System;

namespace LANSANIA.Server.Definition.Models
{
  /// <summary>
  /// Functoid definition: the assembly path it is loaded from and its integration methods;
  /// AssemblyPath starts empty.
  /// </summary>
  [Serializable]
  public class FunctoidInfo : DocumentBase
  {
    private string assemblyPath;
    private IntegrationMethodInfos integrationMethodInfos;

    public FunctoidInfo()
    {
      assemblyPath = String.Empty;
      integrationMethodInfos = new IntegrationMethodInfos();
      integrationMethodInfos.SetParent(this);
    }
    public string AssemblyPath
    {
      get { return assemblyPath; }
      set { assemblyPath = Intern(value); }
    }
    public IntegrationMethodInfos IntegrationMethodInfos
    {
      get { return integrationMethodInfos; }
      set { integrationMethodInfos = (IntegrationMethodInfos) Intern(value); }
    }
    public new FunctoidInfo Clone()
    {
      return (FunctoidInfo) base.Clone();
    }
  }
}
