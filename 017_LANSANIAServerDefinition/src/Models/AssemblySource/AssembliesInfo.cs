using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Resources;
using System.Reflection;
using System.Security.Permissions;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models.Collections;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.AssemblySource;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
  /// <summary>
  /// Represents assemblies information.
  /// </summary>
  [Serializable]
	public class AssembliesInfo : ElementBase
	{
    /// <summary>
    /// Keys follow the lowercase pattern built in GetAssemblyComponentInfo,
    /// "type#componenttype#parent#name#assembly#folder". Because a SortedList keeps them ordered,
    /// entries that share a prefix sit next to each other.
    /// </summary>
    private SortedList componentList;
    /// <summary>
    /// Created lazily by the getter below. The setter can replace the whole table, or set it back
    /// to null so that the next read creates a fresh empty one.
    /// </summary>
    private Hashtable assemblyList;

    /// <summary>
    /// The three category infos are created in the constructor and parented to this instance, so
    /// the lookups below can read their FolderInfos without a null check.
    /// </summary>
    private CollaborationAssembliesInfo collaborationAssembliesInfo;
    private ApplicationAssembliesInfo applicationAssembliesInfo;
    private SystemAssembliesInfo systemAssembliesInfo;
 
    /// <summary>
    /// Gets a collection of component list.
    /// </summary>
    [ConfigExclude]
    public SortedList ComponentList
    {
      get
      {
        // Created on first read, so callers never receive null from this property.
        if (componentList == null)
        {
          componentList = new SortedList();
        }
        return componentList;
      }
    }

    /// <summary>
    /// Gets and sets a collection of assembly list.
    /// </summary>
    [ConfigExclude]
    public Hashtable AssemblyList
    {
      get
      {
        if (assemblyList == null)
        {
          assemblyList = new Hashtable();
        }
        return assemblyList;
      }
      set
      {
        assemblyList = value;
      }
    }

    byte[] assemblyListData;

    /// <summary>
    /// Initializes a new instance of the <see cref="AssembliesInfo"/> class.
    /// </summary>
    public AssembliesInfo() 
		{
      // Each child is given this instance as its parent, so that parent lookups starting from the
      // child end up here.
      collaborationAssembliesInfo = new CollaborationAssembliesInfo();
      collaborationAssembliesInfo.SetParent(this); 

      applicationAssembliesInfo = new ApplicationAssembliesInfo();
      applicationAssembliesInfo.SetParent(this); 

      systemAssembliesInfo = new SystemAssembliesInfo();
      systemAssembliesInfo.SetParent(this); 

      assemblyListData = null;
    }

    /// <summary>
    /// Gets and sets collaboration assemblies information.
    /// </summary>
    public CollaborationAssembliesInfo CollaborationAssembliesInfo
    {
      get { return collaborationAssembliesInfo;  }
      set { collaborationAssembliesInfo = (CollaborationAssembliesInfo)Intern(value); }
    }

    /// <summary>
    /// Gets and sets application assemblies information.
    /// </summary>
    public ApplicationAssembliesInfo ApplicationAssembliesInfo
    {
      get { return applicationAssembliesInfo; }
      set { applicationAssembliesInfo = (ApplicationAssembliesInfo)Intern(value); }
    }

    /// <summary>
    /// Gets and sets system assemblies information.
    /// </summary>
    public SystemAssembliesInfo SystemAssembliesInfo
    {
      get { return systemAssembliesInfo; }
      set { systemAssembliesInfo = (SystemAssembliesInfo)Intern(value); }
    }

    /// <summary>
    /// Gets and sets assembly list data.
    /// </summary>
    public byte[] AssemblyListData
    {
      get { return assemblyListData; }
      set { assemblyListData = (byte[])Intern(value); }
    }

    /// <summary>
    /// Gets an assembly information.
    /// </summary>
    /// <param name="assemblyType">An assembly type, for instance: System, Application or Collaboration</param>      
    /// <param name="folderName">A folder name</param>
    /// <param name="assemblyName">An assembly name</param>
    public AssemblyInfo GetAssemblyInfo(AssemblyType assemblyType, string folderName, string assemblyName)
    {
      FolderInfos folderInfos = null;
      FolderInfo folderInfo;

      // The result stays null for any assemblyType other than these three, and the method then
      // returns null.
      switch (assemblyType)
      {
        case AssemblyType.System:
          folderInfos = SystemAssembliesInfo.FolderInfos;
          break;
        case AssemblyType.Application:
          folderInfos = ApplicationAssembliesInfo.FolderInfos;
          break;
        case AssemblyType.Collaboration:
          folderInfos = CollaborationAssembliesInfo.FolderInfos;
          break;
      }

      if (folderInfos == null)
      {
        return null;
      }

      // Returns null rather than throwing when no folder has this name. The same applies to an
      // unknown assembly name below.
      folderInfo = folderInfos[folderName];
      if (folderInfo == null)
      {
        return null;
      }
      
      if (folderInfo.AssemblyInfos == null)
      {
        return null;
      }

      return folderInfo.AssemblyInfos[assemblyName];
    }

    /// <summary>
    /// Gets a component information of an assembly by a component.
    /// </summary>
    /// <param name="assemblyType">An assembly type, for instance: System, Application or Collaboration</param>
    /// <param name="documentBase">A document component</param>
    public AssemblyComponentInfo GetAssemblyComponentInfo(AssemblyType assemblyType, DocumentBase documentBase)
    {
      // Only Application components are filed under a folder, taken from the owning
      // ApplicationInfo's AssemblyPath. System and Collaboration keys end with an empty folder
      // segment.
      string folderName = String.Empty;

      if (assemblyType == AssemblyType.Application)
      {
        ApplicationInfo applicationInfo = documentBase.GetParent(typeof(ApplicationInfo)) as ApplicationInfo;
        // A document that has no ApplicationInfo ancestor cannot be resolved and yields null.
        if (applicationInfo == null)
        {
          return null;
        }
        folderName = applicationInfo.AssemblyPath;
      }

      ComponentType componentType = documentBase.GetComponentType();
      string assemblyName = documentBase.AssemblyName;
      string name = documentBase.ComponentName;
      string componentParent = documentBase.ComponentParent;

      return GetAssemblyComponentInfo(assemblyType, folderName, assemblyName, componentType, name, componentParent);
    }

    /// <summary>
    /// Gets a component information of an assembly.
    /// </summary>
    /// <param name="assemblyType">An assembly type, for instance: System, Application or Collaboration</param>
    /// <param name="folderName">A folder name</param>
    /// <param name="assemblyName">An assembly name</param>
    /// <param name="componentType">A component type, for instance: Folder, Collection, Adapter, Message, ...</param>
    /// <param name="name">A component name</param>
    /// <param name="componentParent">A component parent name</param>
    public AssemblyComponentInfo GetAssemblyComponentInfo(AssemblyType assemblyType, string folderName, string assemblyName, ComponentType componentType, string name, string componentParent)
    {
      // The parts must be joined in the same order, and lowercased, as the stored keys, or the
      // lookup misses. Example: Application, Adapter, parent "P", name "N", assembly "A", folder
      // "F" gives "application#adapter#p#n#a#f".
      string key = assemblyType.ToString();
      key += "#" + componentType.ToString();
      key += "#" + componentParent;
      key += "#" + name;
      key += "#" + assemblyName;
      key += "#" + folderName;
      key = key.ToLower();

      if (ComponentList == null)
      {
        return null;
      }

      // A missing key yields null, never an exception.
      if (ComponentList.ContainsKey(key))
      {
        return ComponentList[key] as AssemblyComponentInfo;
      }
      return null;
    }

    /// <summary>
    /// Gets a component element collection of a parent element container.
    /// </summary>
    /// <param name="assemblyType">An assembly type, for instance: System, Application or Collaboration</param>
    /// <param name="folderName">A folder name</param>
    /// <param name="componentType">A component type, for instance: Folder, Collection, Adapter, Message, ...</param>
    /// <param name="componentParent">A component parent name</param>
    /// <param name="includeWithoutParentComponents">true to include component without parent</param>
    public AssemblyComponentInfo[] GetAssemblyComponentInfos(AssemblyType assemblyType, string folderName, ComponentType componentType, string componentParent, bool includeWithoutParentComponents)
    {
      AssemblyComponentInfo[] componentInfos;
      FolderInfo folderInfo = null;
      SortedList componentList;
      ArrayList list;
      string key1;
      string key2;
      string key3;
      string key;
      bool find = false;

      folderInfo = null;

      list = new ArrayList();
      
      // key1 is the prefix for the type and component type and ends in "#", for example
      // "system#adapter#". key2 adds a second "#" ("system#adapter##") and so matches only
      // components whose parent is empty. key3 inserts the parent, for example
      // "system#adapter#p#".
      key1 = assemblyType.ToString();
      key1 += "#" + componentType.ToString() + "#";
      key1 = key1.ToLower();

      key2 = key1 + "#";
      key2 = key2.ToLower();

      // componentParent is lowercased as part of key3, so the parent match ignores case.
      key3 = key1 + componentParent + "#";
      key3 = key3.ToLower();


      switch (assemblyType)
      {
        // Only Application lookups use folderName. Collaboration and System always read their
        // first folder and ignore folderName.
        case AssemblyType.Application:
          folderInfo = ApplicationAssembliesInfo.FolderInfos[folderName];
          break;
        case AssemblyType.Collaboration:
          if (CollaborationAssembliesInfo.FolderInfos.Count > 0)
          {
            folderInfo = CollaborationAssembliesInfo.FolderInfos[0];
          }
          break;
        case AssemblyType.System:
          if (SystemAssembliesInfo.FolderInfos.Count > 0)
          {
            folderInfo = SystemAssembliesInfo.FolderInfos[0];
          }
          break;
      }

      if (folderInfo == null)
      {
        return new AssemblyComponentInfo[0];
      }

      componentList = folderInfo.ComponentList;
      if (componentList == null)
      {
        return new AssemblyComponentInfo[0];
      }

      // The keys are sorted, so all matches for key1 lie in one contiguous run. After the first
      // match, the first key outside the key1 prefix ends the scan early.
      for (int i = 0; i < componentList.Count; i++)
      {
        key = (string)componentList.GetKey(i);
        if (key.StartsWith(key3))
        {
          list.Add(componentList.GetByIndex(i) as AssemblyComponentInfo);
          find = true;
        }
        else if (key.StartsWith(key2) && includeWithoutParentComponents == true)
        {
          list.Add(componentList.GetByIndex(i) as AssemblyComponentInfo);
          find = true;
        } 
        else if (find == true && key.StartsWith(key1) == false)
        {
          break;
        }
      }

      // Always returns an array, which is empty when nothing matched.
      componentInfos = new AssemblyComponentInfo[list.Count];
      list.CopyTo(componentInfos);

      return componentInfos;
    }

    /// <summary>
    /// Gets a component element collection of the application assemblies information.
    /// </summary>
    public AssemblyComponentInfo[] GetAdapterAssemblyComponentInfos()
    {
      SortedList componentList;
      AssemblyComponentInfo[] componentInfos;

      // Returns every component of the application assemblies, in key order, with no filter on
      // folder or component type.
      componentList = ApplicationAssembliesInfo.ComponentList;
      componentInfos = new AssemblyComponentInfo[componentList.Count];

      for (int i = 0; i < componentList.Count; i++)
      {
        componentInfos[i] = componentList.GetByIndex(i) as AssemblyComponentInfo;
      }
      return componentInfos;
    }

    /// <summary>
    /// Clones an assemblies information instance.
    /// </summary>
    public AssembliesInfo Clone()
    {
      // The result is the base Clone cast back to this type.
      return (AssembliesInfo)base.Clone();
    }
	}
}
