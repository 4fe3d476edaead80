/*
 * Defines a report: the names of the application and entity it runs against, plus its own
 * integration-method collection, which the constructor links to the report. The two environment
 * names start as null.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class ReportInfo : DocumentBase
  {
    private string environmentApplicationName;
    private string environmentEntityName;
    private IntegrationMethodInfos integrationMethodInfos;

    public ReportInfo()
    {
      // Both names stay null until assigned, so readers must treat null as "not set".
      environmentApplicationName = null;
      environmentEntityName = null;
      integrationMethodInfos = new IntegrationMethodInfos();
      integrationMethodInfos.SetParent(this);
    }

    public string EnvironmentApplicationName
    {
      get { return environmentApplicationName; }
      set { environmentApplicationName = Intern(value); }
    }
    public string EnvironmentEntityName
    {
      get { return environmentEntityName; }
      set { environmentEntityName = Intern(value); }
    }
    public IntegrationMethodInfos IntegrationMethodInfos
    {
      get { return integrationMethodInfos; }
      // The new collection is passed through Intern and replaces the one created in the
      // constructor. This setter does not call SetParent on it.
      set { integrationMethodInfos = (IntegrationMethodInfos) Intern(value); }
    }
    public new ReportInfo Clone()
    {
      return (ReportInfo) base.Clone();
    }
  }
}
