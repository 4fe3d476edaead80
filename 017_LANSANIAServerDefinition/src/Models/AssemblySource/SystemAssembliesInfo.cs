using System;

namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	/// <summary>
	/// A class that keeps the configuration information for
	/// a System source.
	/// </summary>
	[Serializable]
	public class SystemAssembliesInfo : ElementBase
	{
		FolderInfos folderInfos;

		/// <summary>
		/// Create a new instance
		/// </summary>
		public SystemAssembliesInfo() : base()
		{
            folderInfos = new FolderInfos();
            folderInfos.SetParent(this);
		}

		/// <summary>
		/// The containment in which the relevant files are located
		/// </summary>
		public FolderInfos FolderInfos
		{
			get
			{
				return folderInfos;
			}
			set
			{
                folderInfos = (FolderInfos)Intern(value);
			}
		}
 		public new SystemAssembliesInfo Clone()
		{
			return (SystemAssembliesInfo)base.Clone();
		}
	}
}
