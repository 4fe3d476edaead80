using System;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.Server.Definition.Models.AssemblySource.Proxies 
{
	/// <summary>
	/// A folder proxy.
	/// </summary>
	public class FolderProxy : ElementProxyBase
	{
    /// <summary>
    /// This is the same FolderInfo that was passed to the base, kept here for typed access.
    /// </summary>
    private FolderInfo folderInfo;

    /// <summary>
    /// Initializes a new instance of the <see cref="FolderProxy">FolderProxy</see>
    /// </summary>
    public FolderProxy(FolderInfo folderInfo) : base (folderInfo)
		{
			this.folderInfo= folderInfo;
		}

    /// <summary>
    /// Gets the creation date of the folder.
    /// </summary>
    public DateTime DateCreated
    {
      // Reads through to the live FolderInfo, so later changes show up at once. The value is
      // MinValue when no date was set.
      get { return folderInfo.DateCreated; }
    }

    /// <summary>
    /// Gets the modification date of the folder.
    /// </summary>
    public DateTime DateModified
    {
      get { return folderInfo.DateModified; }
    }

    /// <summary>
    /// Gets the assembly proxies of the folder.
    /// </summary>
    public AssemblyProxies Assemblies
    {
      get 
      {
        // Returns null, not an empty collection, when the folder has no assembly collection.
        if (folderInfo.AssemblyInfos == null)
        {
          return null;
        }
        return folderInfo.AssemblyInfos.ProxyCollection as AssemblyProxies;
      }
    }


  }
}
