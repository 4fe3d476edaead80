/*
 * Six assembly kinds, System through Dynamic as 0 to 5, plus aliases that reuse those values. An
 * alias and its target compare equal and cannot be told apart once stored.
 */
using System;

namespace LANSANIA.Server.Definition.Services
{
  [Serializable]
  public enum AssemblyType
  {
    System,
    Application,
    Collaboration,
    Generic,
    Transformation,
    Dynamic,
    // Assemblies beside the server binaries.
    Framework = System,
    Core = System,
    Server = System,
    Extension = System,
    FullyQualified = System,
    Dotnet = System,
    // Assemblies of an application, found under its assembly path.
    Internal = Application,
    /// <summary>
    /// Differs from Dotnet above only in case: DotNet is Application (1), while Dotnet is System
    /// (0).
    /// </summary>
    DotNet = Application,
    Runtime = Application,
    IntegrationFile = Application,
    Adapter = Application,
    Agent = Application,
    Identity = Application,
    Association = Application,
    Journal = Application,
    EntityJournal = Application,
    QueryAdapter = Application,
    Service = Application,
    Services = Application,
    Reportlet = Application,
    // Assemblies of the collaboration.
    Process = Collaboration,
    Static = Collaboration,
    Report = Collaboration,
    CompiledFromCode = Transformation
  }
}
