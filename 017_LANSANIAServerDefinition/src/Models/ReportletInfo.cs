/*
 * Defines a reportlet as a document owning an integration-method collection. ReportletContext
 * reads that collection's ContextCollection to build the runtime view.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class ReportletInfo : DocumentBase
  {
    private IntegrationMethodInfos integrationMethodInfos;

    public ReportletInfo()
    {
      integrationMethodInfos = new IntegrationMethodInfos();
      // Links the collection to this reportlet so parent lookups from it lead back here.
      integrationMethodInfos.SetParent(this);
    }
    public IntegrationMethodInfos IntegrationMethodInfos
    {
      get { return integrationMethodInfos; }
      set { integrationMethodInfos = (IntegrationMethodInfos) Intern(value); }
    }
    public new ReportletInfo Clone()
    {
      return (ReportletInfo) base.Clone();
    }
  }
}
