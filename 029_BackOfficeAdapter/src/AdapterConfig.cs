namespace BackOffice.Adapter
{
	using System;
	using System.ComponentModel;

	[Serializable]
	public class AdapterConfig
	{
		#region Private variable
		private string mdbPath ;
		private string userName ;
		private string userPassword ;
		#endregion;

		#region Constructor
		/// <summary>
		/// The defaults are user Admin, an empty password and an empty database path. The path must
		/// be set before ConnectionString is usable.
		/// </summary>
		public AdapterConfig()
		{
			this.mdbPath = "";
			this.userName = "Admin";
			this.userPassword = "";
		}
		#endregion

		#region Properties
		public string MdbPath
		{
			get
			{
				return this.mdbPath;
			}
			set
			{
				this.mdbPath = value;
			}
		}

		public string UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				this.userName = value;
			}
		}

		public string UserPassword
		{
			get
			{
				return this.userPassword;
			}
			set
			{
				this.userPassword = value;
			}
		}
		
		[ReadOnly(true)]
		public string ConnectionString
		{
			get
			{
				// This is built on every read and not stored. MdbPath names the SQLite database
				// file, opened through the SQLite3 ODBC driver. For example, MdbPath "links.db"
				// gives "Driver=SQLite3;Database=links.db;UID=Admin;PWD=;".
				return "Driver=SQLite3;Database=" + this.mdbPath + ";UID=" + this.userName + ";PWD=" + this.userPassword + ";";
			}
		}
		#endregion
	}
}
