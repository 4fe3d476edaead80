/*
 * Exposes the folders of a CollaborationAssembliesInfo as a FolderProxies view, taken from the
 * info's FolderInfos.ProxyCollection.
 */
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

public class CollaborationAssembliesProxy : ElementProxyBase
{
    private CollaborationAssembliesInfo collaborationAssembliesInfo;

    public CollaborationAssembliesProxy(CollaborationAssembliesInfo collaborationAssembliesInfo)
        : base(collaborationAssembliesInfo)
    {
        this.collaborationAssembliesInfo = collaborationAssembliesInfo;
    }

    public FolderProxies Folders
    {
        get
        {
            // Returns null when no folder collection exists, so callers must check Folders before
            // enumerating it.
            if (collaborationAssembliesInfo.FolderInfos == null)
            {
                return null;
            }
            return collaborationAssembliesInfo.FolderInfos.ProxyCollection as FolderProxies;
        }
    }
}
