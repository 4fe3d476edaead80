/*
 * Presents an ApplicationInfo as an IApplicationContext. Simple properties read straight from the
 * info, while the identity and entity members cast the component or context collections held by
 * the info to their interfaces.
 */
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
  public class ApplicationContext : ContextBase, IApplicationContext
  {
    private ApplicationInfo applicationInfo;

    public ApplicationContext(ApplicationInfo applicationInfo) : base(applicationInfo)
    {
      this.applicationInfo = applicationInfo;
    }

    public string Email
    {
      get { return applicationInfo.Email; }
    }

    public string AssemblyPath
    {
      get { return applicationInfo.AssemblyPath; }
    }

    public IIdentities Identities
    {
      get { return (applicationInfo.IdentityInfos.ComponentCollection as IIdentities); }
    }

    public IEntities Entities
    {
      get { return (applicationInfo.EntityInfos.ComponentCollection as IEntities); }
    }

    public IIdentityContexts IdentityContexts
    {
      get { return (applicationInfo.IdentityInfos.ContextCollection as IIdentityContexts); }
    }

    public IEntityContexts EntityContexts
    {
      get { return (applicationInfo.EntityInfos.ContextCollection as IEntityContexts); }
    }

    public ICollaborationContext CollaborationContext
    {
      // Walks two levels up the parent chain and expects a CollaborationInfo there; any other
      // grandparent makes the as cast null, and reading Context then throws
      // NullReferenceException.
      get { return ((applicationInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext); }
    }
	}
}
