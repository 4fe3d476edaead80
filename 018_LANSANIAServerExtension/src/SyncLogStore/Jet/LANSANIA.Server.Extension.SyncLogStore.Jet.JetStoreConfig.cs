/*
 * Serializable settings for a Jet sync log store. It holds a folder path that defaults to empty, a
 * file name that defaults to SyncLog.mdb and an IsPathOnly flag that defaults to true, and its
 * properties store values without checks.
 */
namespace LANSANIA.Server.Extension.SyncLogStore.Jet
{
    using System;


	[Serializable]
	public class SyncLogJetStoreConfig
	{
		public				SyncLogJetStoreConfig()
		{
			path			= "";
			fileName		= "SyncLog.mdb";
			isPathOnly		= true;
		}


		public string		Path	{ get { return path;       } set { path       = value; } }
		public string		FileName	{ get { return fileName;   } set { fileName   = value; } }
		public bool			IsPathOnly	{ get { return isPathOnly; } set { isPathOnly = value; } }


		#region Private data

		private	string		path;
		private	string		fileName;
		private	bool		isPathOnly;
		#endregion //Private data
	}
}
