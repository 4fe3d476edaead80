/*
 * Gives runtime access to a reportlet's integration-method contexts and to the entity context
 * found two parent levels above the reportlet.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Definition.Services;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class ReportletContext : ContextBase, IReportletContext
  {
    private ReportletInfo reportletInfo;
    public ReportletContext(ReportletInfo reportletInfo) : base(reportletInfo)
    {
      this.reportletInfo = reportletInfo;
    }
    public IIntegrationMethodContexts IntegrationMethodContexts
    {
      get { return reportletInfo.IntegrationMethodInfos.ContextCollection as IIntegrationMethodContexts; }
    }
    public IEntityContext EntityContext
    {
      // Walks up two GetParent steps and expects a DocumentBase whose Context is an
      // IEntityContext. A missing parent, or an ancestor that is not a DocumentBase, throws
      // NullReferenceException. A context of another type gives null.
      get { return (reportletInfo.GetParent().GetParent() as DocumentBase).Context as IEntityContext; }
    }
  }
}
