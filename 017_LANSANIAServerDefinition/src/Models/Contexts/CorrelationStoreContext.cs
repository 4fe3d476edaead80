/*
 * Runtime context for a correlation store that reaches its collaboration's context by climbing the
 * model tree.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class CorrelationStoreContext : ContextBase, ICorrelationStoreContext
  {
    CorrelationStoreInfo correlationStoreInfo;
    public CorrelationStoreContext( CorrelationStoreInfo correlationStoreInfo ) : base( correlationStoreInfo )
    {
      this.correlationStoreInfo = correlationStoreInfo;
    }

    #region ICorrelationStoreContext Members

    public ICollaborationContext CollaborationContext
    {
      // Takes the info's parent's parent, expects a CollaborationInfo there, and returns that
      // info's Context as ICollaborationContext.
      get { return ( ( (correlationStoreInfo.GetParent().GetParent()) as CollaborationInfo).Context as ICollaborationContext ); }
    }

    #endregion
  }
}
