using System;

namespace LANSANIA.Server.Definition.Services
{
  /// <summary>
  /// Component kinds handled by the server; Undefined is the default value.
  /// </summary>
  [Serializable]
  public enum ComponentType
  {
    Undefined,
    Adapter,
    Identity,
    Entity,
    Association,
    Journal,
    Query,
    Reportlet,
    Service,
    Process,
    Transformation,
    CompositeReportlet,
    Report,
    Schedule,
    Correlation,
    CorrelationStore,
    SyncLog,
    SyncLogStore,
    Functoid,
    EventAgent
  }
}
