/*
 * Typed view of ElementCollectionBase for FolderInfo: Add, both indexers and Clone call the base
 * and cast its result to FolderInfo or FolderInfos, and the name indexer looks up through
 * FindDocumentWithName.
 */
using System;


namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	[Serializable]
	public class FolderInfos : ElementCollectionBase
	{
		#region Add
		public void Add( FolderInfo folderInfo )
		{
			base.Add( folderInfo );
		}
		#endregion

		#region Indexer (FolderInfo this [ int ])
		public new FolderInfo this [ int index ]
		{
			get
			{	
				return (FolderInfo) base [ index ];
			}
		}
		#endregion
		#region Indexer (FolderInfo this[ string name ]
		public new FolderInfo this[ string name ]
		{
			get { return (FolderInfo) this.FindDocumentWithName( name ); }
		}
		#endregion
		#region Clone
		public new FolderInfos Clone()
		{
			return (FolderInfos) base.Clone();
		}
		#endregion
	}
}
