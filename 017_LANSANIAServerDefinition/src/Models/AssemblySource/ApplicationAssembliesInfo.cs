/*
 * Holds an application's assembly sources as a tree. The constructor creates a FolderInfos
 * collection and makes this object its parent. A SortedList of components is created lazily and is
 * kept out of configuration through ConfigExclude.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using System.Data.Odbc;
using System.Collections;
using LANSANIA.Server.Definition.Services.Exceptions;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	#region ApplicationAssembliesInfo

	[Serializable]
	public class ApplicationAssembliesInfo : ElementBase
	{
		#region Members

		SortedList componentList;
		FolderInfos folderInfos;

		#endregion
		#region Properties

		[ConfigExclude]
		public SortedList ComponentList 
		{
			get 
			{
				// The list is built on first read, so ComponentList never returns null to callers.
				if(componentList == null) 
					componentList = new SortedList();
				return this.componentList;
			}
		}

		public FolderInfos FolderInfos 
		{
			get { return this.folderInfos; }
			set { this.folderInfos = (FolderInfos)Intern(value); }
		}

		#endregion

		#region Constructors

		public ApplicationAssembliesInfo()
		{
			folderInfos = new FolderInfos();
			folderInfos.SetParent(this);
		}

		#endregion

		#region Persistent methods

		public new ApplicationAssembliesInfo Clone()
		{
			return (ApplicationAssembliesInfo)base.Clone();
		}

		#endregion
	}

	#endregion
}
