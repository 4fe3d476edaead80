using System;

namespace LANSANIA.Server.Definition.Services
{
  /// <summary>
  /// Serializable; classifies the assemblies the server loads components from.
  /// </summary>
  [Serializable]
  public enum AssemblyType
  {
    System,
    Application,
    Collaboration,
    Generic
  }
}
