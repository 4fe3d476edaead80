/*
 * Presents a JournalInfo as an IJournalContext, exposing its integration method contexts and the
 * context of the document two levels up its parent chain.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class JournalContext : ContextBase, IJournalContext
  {
    private JournalInfo journalInfo;

    public JournalContext(JournalInfo journalInfo) : base(journalInfo)
    {
      this.journalInfo = journalInfo;
    }

    #region IJournalContext Members

    public IIntegrationMethodContexts IntegrationMethodContexts
    {
      get { return (journalInfo.IntegrationMethodInfos.ContextCollection as IIntegrationMethodContexts); }
    }

    public IPersistentComponentContext PersistentComponentContext
    {
      // A grandparent that is not a DocumentBase makes the cast null, so reading Context throws.
      get { return ((journalInfo.GetParent().GetParent() as DocumentBase).Context as IPersistentComponentContext); }
    }

    #endregion
  }
}
