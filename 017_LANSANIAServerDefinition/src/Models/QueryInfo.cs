/*
 * Defines a query as a document that owns a collection of integration methods. The constructor
 * links that collection to the query through SetParent.
 */
using System;
using System.Xml.Serialization;

namespace LANSANIA.Server.Definition.Models
{
  [Serializable]
  public class QueryInfo : DocumentBase
  {
    private IntegrationMethodInfos integrationMethodInfos;

    public QueryInfo()
    {
      integrationMethodInfos = new IntegrationMethodInfos();
      integrationMethodInfos.SetParent(this);
    }
    public IntegrationMethodInfos IntegrationMethodInfos
    {
      get { return integrationMethodInfos; }
      // The assigned collection is passed through Intern and stored. This setter does not call
      // SetParent on it.
      set { integrationMethodInfos = (IntegrationMethodInfos) Intern(value); }
    }
    public new QueryInfo Clone()
    {
      return (QueryInfo) base.Clone();
    }
  }
}
