/*
 * Root node for collaboration assemblies: it passes the name CollaborationAssemblies to its base
 * and owns a FolderInfos collection whose parent is this object, so the folders hang under it.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using System.Data.Odbc;
using LANSANIA.Server.Definition.Services.Exceptions;


namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	[Serializable]
	public class CollaborationAssembliesInfo : ElementBase
	{
		#region Members

		FolderInfos folderInfos;

		#endregion
		#region Properties

		public FolderInfos FolderInfos 
		{
			get { return this.folderInfos; }
			set { this.folderInfos = (FolderInfos)Intern(value); }
		}

		#endregion

		#region constructors

		/// <summary>
		/// Constructs a collection of assemblies.
		/// </summary>
		public CollaborationAssembliesInfo() : base("CollaborationAssemblies")
		{
			folderInfos = new FolderInfos();
			folderInfos.SetParent(this);
		}

		#endregion

		#region Persistent methods

		/// <summary>
		/// Hides the base Clone only so the copy comes back already cast to this type.
		/// </summary>
		public new CollaborationAssembliesInfo Clone()
		{
			return (CollaborationAssembliesInfo)base.Clone();
		}

		#endregion
	}
}
