/*
 * Typed wrapper over a FolderInfos collection that hands out folder proxies instead of the stored
 * infos. The indexers and the enumerator read elements through ElementsProxyBase and turn each
 * FolderInfo into the FolderProxy it carries. The same FolderInfos is passed to the base and kept
 * here for building enumerators.
 */
using System.Collections;

using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies
{
  public class FolderProxies : ElementsProxyBase, IEnumerable
  {
    private FolderInfos folderInfos;
    public FolderProxies( FolderInfos folderInfos ) : base( folderInfos )
    {
      this.folderInfos = folderInfos;
    }

    public FolderProxy this[ int index ]
    {
      get
      {
        return ( ( base[ index ] as FolderInfo ).Proxy as FolderProxy );
      }
    }

    public FolderProxy this[ string name ]
    {
      get
      {
        return ( ( base[ name ] as FolderInfo ).Proxy as FolderProxy );
      }
    }

    public FolderProxyEnumerator GetEnumerator()
    {
      return ( new FolderProxyEnumerator( folderInfos ) );
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return ( this.GetEnumerator() );
    }

    public class FolderProxyEnumerator : ElementsProxyBase.ElementsProxyBaseEnumerator
    {
      public FolderProxyEnumerator( FolderInfos folderInfos ) : base( folderInfos )
      {
      }

      /// <summary>
      /// Hides the base Current with a typed one, so an element that is not a FolderProxy reads as
      /// null.
      /// </summary>
      public FolderProxy Current
      {
        get { return ( base.Current as FolderProxy ); }
      }
    }
  }
}
