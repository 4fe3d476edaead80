using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  /// <summary>
  /// Runtime query context backed by a QueryInfo.
  /// </summary>
  public class QueryContext : ContextBase, IQueryContext
  {
    private QueryInfo queryInfo;

    public QueryContext(QueryInfo queryInfo) : base(queryInfo)
    {
      this.queryInfo = queryInfo;
    }

    #region IQueryContext Members

    public IIntegrationMethodContexts IntegrationMethodContexts
    {
      get { return (queryInfo.IntegrationMethodInfos.ContextCollection as IIntegrationMethodContexts); }
    }

    public IPersistentComponentContext PersistentComponentContext
    {
      // The query sits in the QueryInfos of an entity or an association.
      get { return ((queryInfo.GetParent().GetParent() as DocumentBase).Context as IPersistentComponentContext); }
    }

    #endregion
  }
}
