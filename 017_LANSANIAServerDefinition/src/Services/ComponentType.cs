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
    EventAgent,
    // Kinds named after the component base classes (name without "Base") and the assembly source.
    Collaboration,
    BusinessObject,
    DocumentObject,
    Proxy,
    Custom,
    UcWebControl,
    WebForm,
    WebFormHelper,
    Form,
    Presentation,
    AssemblySource,
    // Other names of the kinds above.
    None = Undefined,
    Application = Adapter,
    CorrelationInfo = Correlation,
    ReportInfo = Report,
    ReportletInfo = Reportlet,
    Scheduler = Schedule,
    EntityTrigger = Journal,
    // The assembly source's names of the adapter kinds by what their methods return: iterators
    // (queries), AIS documents (reportlets), void or a value (services).
    Iterator = Query,
    Governance = Reportlet,
    ServiceInterface = Service
  }
}
