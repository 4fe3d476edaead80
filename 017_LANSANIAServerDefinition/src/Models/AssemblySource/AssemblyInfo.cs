using System;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using System.Data.Odbc;
using System.Collections;
using LANSANIA.Server.Definition.Services.Exceptions;
using System.Reflection;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;


namespace LANSANIA.Server.Definition.Models.AssemblySource
{
	#region AssemblyInfo

	[Serializable]
	public class AssemblyInfo : ElementBase
	{
		#region Intern members

		private SortedList componentList;

		#endregion
		#region Non serializable members

		[NonSerialized]
		private Assembly assembly;

		#endregion
		#region Constructors

		public AssemblyInfo()
		{
			this.fullName = String.Empty;
			this.assemblyType = String.Empty;
			this.resourceName = String.Empty;
			this.dateCreated = DateTime.MinValue;
			this.dateModified = DateTime.MinValue;
			this.assemblyComponentInfos = new AssemblyComponentInfos();
			this.assemblyComponentInfos.SetParent(this);
		}

		#endregion
		#region Private members

		string fullName;
		private string assemblyType;
		private string resourceName;
		DateTime dateCreated;
		DateTime dateModified;

		#endregion
		#region Persistent Properties

		[ConfigExclude]
		public Assembly Assembly 
		{
			get {return this.assembly;}
			set {this.assembly = value;}
		}
		[ConfigExclude]
		public SortedList ComponentList 
		{
			get 
			{
				if(componentList == null) componentList = new SortedList();
				return this.componentList;
			}
		}

		[ConfigExclude]
		public FolderInfo FolderInfo
		{
			get
			{
				return this.GetParent(typeof(FolderInfo)) as FolderInfo;
			}
		}
		[ConfigExclude]
		public string RelativePath
		{
			get
			{
				object temp = this.GetParent(typeof(FolderInfo));
				if (temp == null)
					return null;
				return (temp as FolderInfo).Name;
			}
		}

		public string FullName 
		{
			get { return this.fullName; }
			set { this.fullName = Intern(value); }
		}
		public string AssemblyType 
		{
			get { return this.assemblyType; }
			set { this.assemblyType = Intern(value); }
		}
		public string ResourceName 
		{
			get { return this.resourceName; }
			set { this.resourceName = Intern(value); }
		}

		public DateTime DateCreated 
		{
			get { return this.dateCreated; }
			set { this.dateCreated = value; }
		}
		public DateTime DateModified 
		{
			get { return this.dateModified; }
			set { this.dateModified = value; }
		}
		private AssemblyComponentInfos assemblyComponentInfos;
		public AssemblyComponentInfos AssemblyComponentInfos 
		{
			get { return this.assemblyComponentInfos; }
			set 
			{
				this.assemblyComponentInfos = (AssemblyComponentInfos)Intern(value);
			}
		}
		#endregion


		public AssemblyComponentInfo GetAssemblyComponentInfo(LANSANIA.Server.Definition.Services.ComponentType componentType, string name, string componentParent)
		{
			string key = this.AssemblyType;
			key += "#" + (componentType).ToString();
			key += "#" + componentParent;
			key += "#" + name;
			key += "#" + Name;
			key = key.ToLower();

			if (ComponentList == null)
				return null;

			if(ComponentList.ContainsKey(key))
				return ComponentList[key] as AssemblyComponentInfo;
			else
				return null;
		}

		#region Persistent methods

		public AssemblyInfo Clone()
		{
			return (AssemblyInfo)base.Clone();
		}
		#endregion
	}

	#endregion
	#region AssemblyComponentMethodInfos

	[Serializable]
	public class AssemblyComponentMethodInfos : ElementCollectionBase
	{
		#region Persistent methods

		public void Add(AssemblyComponentMethodInfo assemblyComponentMethodInfo)
		{
			base.Add(assemblyComponentMethodInfo);
		}

		#endregion
		#region Indexers

		public new AssemblyComponentMethodInfo this[int index]
		{
			get { return (AssemblyComponentMethodInfo)base[index]; }
		}
		public new AssemblyComponentMethodInfo this[string name]
		{
			get { return (AssemblyComponentMethodInfo)FindDocumentWithName(name); }
		}

		#endregion

		#region Persistent methods

		public new AssemblyComponentMethodInfos Clone()
		{
			return (AssemblyComponentMethodInfos)base.Clone();
		}
		#endregion
	}

	#endregion

}
