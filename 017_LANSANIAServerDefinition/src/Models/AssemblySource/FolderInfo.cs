using System;
using System.Collections;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource;

namespace LANSANIA.Server.Definition.Models.AssemblySource 
{
	/// <summary>
	/// A folder information.
	/// </summary>
	[Serializable]
	public class FolderInfo : ElementBase
	{
    /// <summary>
    /// Keys are kept in sorted order, which GetAssemblyComponentInfos relies on when it stops
    /// scanning early after its matches.
    /// </summary>
    private SortedList componentList;

    private DateTime dateCreated;
    private DateTime dateModified;

    private AssemblyInfos assemblyInfos;

    /// <summary>
    /// Initializes a new instance of the <see cref="FolderInfo">FolderInfo</see>
    /// </summary>
    public FolderInfo()
		{
      // MinValue means the date has not been recorded.
      dateCreated = DateTime.MinValue;
      dateModified = DateTime.MinValue;

      // The assembly collection is created and parented at construction, so it is not null unless
      // a caller later assigns null.
      assemblyInfos = new AssemblyInfos();
      assemblyInfos.SetParent(this); 
    }

    /// <summary>
    /// Gets and sets the creation date.
    /// </summary>
    public DateTime DateCreated
    {
      get { return dateCreated; }
      set { dateCreated = value; }
    }

    /// <summary>
    /// Gets and sets the modification date.
    /// </summary>
    public DateTime DateModified
    {
      get { return dateModified; }
      set { dateModified = value; }
    }

    /// <summary>
    /// Gets and sets an assembly collection.
    /// </summary>
    public AssemblyInfos AssemblyInfos
    {
      get { return assemblyInfos; }
      set { assemblyInfos = (AssemblyInfos)Intern(value); }
    }

    /// <summary>
    /// Gets a collection of a component list.
    /// </summary>
    [ConfigExclude]
    public SortedList ComponentList
    {
      get
      {
        // Created on first read, so callers never receive null. ConfigExclude keeps the list out
        // of the configuration.
        if (componentList == null)
        {
          componentList = new SortedList();
        }
        return componentList;
      }
    }

    /// <summary>
    /// Clones a folder information instance.
    /// </summary>
    /// <returns>A folder information instance.</returns>
    public new FolderInfo Clone()
    {
      // "new" hides the base Clone with a version that returns FolderInfo.
      return (FolderInfo)base.Clone();
    }
  }
}
