/*
 * Wraps an InvocationInfos collection as a context collection, passing it to ContextCollectionBase
 * and keeping a typed reference.
 */
namespace LANSANIA.Server.Definition.Models.Contexts;

public class InvocationContexts : ContextCollectionBase
{
    private InvocationInfos invocationInfos;

    public InvocationContexts(InvocationInfos invocationInfos)
        : base(invocationInfos)
    {
        this.invocationInfos = invocationInfos;
    }
}
