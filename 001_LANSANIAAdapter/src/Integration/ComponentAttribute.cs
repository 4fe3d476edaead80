using System;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// Indicates how to create a user-defined data integration component within the management console.
	/// </summary>
	/// <remarks>
	/// The ComponentAttribute allows you to specify a name of your user-defined data integration
	/// component for later creation in the management console and a path to the parent component 
	/// node. The parent component path must follow the COMPONENTXPATHGRAMMER, which is explained
	/// within the <see cref="LANSANIA.Adapter.Integration.Runtime.ApplicationIntegrationProject.GetNonPersistentComponent"/>
	/// method.
	/// </remarks>
	[AttributeUsage(AttributeTargets.Class, Inherited=false, AllowMultiple=false)]
	public class ComponentAttribute : Attribute
	{
		#region Construction and initialization

		/// <summary>
		/// Sets the basic attributes used by the management console to allow user-defined data integration
		/// instantiation.
		/// </summary>
		/// <param name="name">The name of your user-defined data integration component.</param>
		public ComponentAttribute(string name)
			: this(name, null, true)
		{}

		/// <summary>
		/// Sets the basic attributes used by the management console to allow user-defined data integration
		/// instantiation.
		/// </summary>
		/// <param name="name">The name of your user-defined data integration component.</param>
		/// <param name="autoInstall">If true the component will be automatically installed.</param>
		public ComponentAttribute(string name, bool autoInstall)
			: this(name, null, autoInstall)
		{}

		/// <summary>
		/// Sets the basic attributes used by the management console to allow user-defined data integration
		/// instantiation.
		/// </summary>
		/// <param name="name">The name of your user-defined data integration component.</param>
		/// <param name="parentPath">
		/// The path to the parent component of your user-defined data integration component. 
		/// You must follow the COMPONENTXPATHGRAMMER, which is explained within the 
		/// <see cref="LANSANIA.Adapter.Integration.Runtime.ApplicationIntegrationProject.GetNonPersistentComponent"/>
		/// method.
		/// </param>
		public ComponentAttribute(string name, string parentPath)
			: this(name, parentPath, true)
		{}

		/// <summary>
		/// Sets the basic attributes used by the management console to allow user-defined data integration
		/// instantiation.
		/// </summary>
		/// <param name="name">The name of your user-defined data integration component.</param>
		/// <param name="parentPath">The path to the parent component of your user-defined data 
		/// integration component. You must follow the COMPONENTXPATHGRAMMER, which is explained 
		/// within the <see cref="LANSANIA.Adapter.Integration.Runtime.ApplicationIntegrationProject.GetNonPersistentComponent"/>
		/// method.</param>
		/// <param name="autoInstall">If true the component will be automatically installed.</param>
		public ComponentAttribute(string name, string parentPath, bool autoInstall)
		{
			// The name is stored as given, including null. Only the parent path receives a default
			// value.
			this.name = name;

			// A missing parent path becomes an empty string, so ParentPath never returns null.
			if(parentPath == null)
			{
				this.parentPath = "";
			}
			else
			{
				this.parentPath = parentPath;
			}

			// The constructor overloads that omit autoInstall pass true, so components are
			// auto-installed unless the flag is set explicitly.
			this.autoInstall = autoInstall;
		}
		#endregion

		#region Constants, variables and properties

		private string name;
		private string parentPath;
		private bool autoInstall;

		/// <summary>
		/// The name of your user-defined data integration component.
		/// </summary>
		/// <value>The name of the user-defined data integration component.</value>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// The path to the parent component of your user-defined data integration component.
		/// </summary>
		/// <value>The parent path.</value>
		public string ParentPath
		{
			get
			{
				return parentPath;
			}
		}

		/// <summary>
		/// Indicates whether the component is automatically installed or not.
		/// </summary>
		/// <value>If true the component is installed automatically.</value>
		public bool AutoInstall
		{
			get
			{
				return autoInstall;
			}
		}
		#endregion
	}
}
