/*
 * Declares a web-facing contract for browsing applications, entities, reports and processes by
 * global names. Reports can be fetched as a template, a parameter list or a filled instance, and
 * processes can be started and then controlled by the run id that starting returns.
 */
using LANSANIA.Web.WebService.Data;

namespace LANSANIA.Server.Definition.Services.Common
{
  public interface IWebServices
  {
    GlobalReportName[] GetAllReports();


    GlobalReportName[] GetReportsForContext(GlobalEntityName entityName);

    GlobalApplicationName[] GetApplications();

    GlobalEntityName[] GetApplicationEntities(GlobalApplicationName applicationName);


    /// <summary>
    /// Report instance and template each come in two forms, an XML string or an AisDocument.
    /// </summary>
    string GetReportInstanceAsXml(GlobalReportName reportName, AisParameterValue[] parameters);

    AisDocument GetReportInstanceAsDocument(GlobalReportName reportName, AisParameterValue[] parameters);

    AisParameterList GetReportParameters(GlobalReportName reportName);

    string GetReportTemplateAsXml(GlobalReportName reportName);

    AisDocument GetReportTemplateAsDocument(GlobalReportName reportName);

    GlobalProcessName[] GetAllProcesses();

    /// <summary>
    /// Both start methods return a GlobalProcessRunId, which is the handle the state and control
    /// calls below accept.
    /// </summary>
    GlobalProcessRunId StartProcessAsynch(GlobalProcessName processName, string methodName, AisIdentity identity);

    GlobalProcessRunId StartProcessSynch(GlobalProcessName processName, string methodName, AisIdentity identity);

    GlobalProcessState GetProcessState(GlobalProcessRunId processRunId);

    void AbortProcess(GlobalProcessRunId processRunId);

    void SuspendProcess(GlobalProcessRunId processRunId);

    void ResumeProcess(GlobalProcessRunId processRunId);
  }

}
