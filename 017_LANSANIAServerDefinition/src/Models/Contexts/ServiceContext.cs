/*
 * Exposes a ServiceInfo as a service context, drawing integration method contexts from the info
 * and the persistent component context from an ancestor document.
 */
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts;

public class ServiceContext : ContextBase, IServiceContext, IMethodComponentContext, IContext
{
    private ServiceInfo serviceInfo;

    public ServiceContext(ServiceInfo serviceInfo)
        : base(serviceInfo)
    {
        this.serviceInfo = serviceInfo;
    }

    public IIntegrationMethodContexts IntegrationMethodContexts => serviceInfo.IntegrationMethodInfos.ContextCollection as IIntegrationMethodContexts;

    /// <summary>
    /// Needs the service's grandparent to be a DocumentBase; otherwise the as-cast gives null and
    /// reading Context throws.
    /// </summary>
    public IPersistentComponentContext PersistentComponentContext => ((serviceInfo.GetParent().GetParent() as DocumentBase).Context as IPersistentComponentContext);
}
