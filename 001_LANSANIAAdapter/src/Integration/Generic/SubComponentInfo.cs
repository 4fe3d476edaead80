using System;

namespace LANSANIA.Adapter.Integration.Generic
{
	/// <summary>
	/// This type is used to allow user specific sub component implementations.
	/// </summary>
	public class SubComponentInfo
	{
		private string name;
		private string displayName;
		private string description;
		private Type type;
		/// <summary>
		/// The configuration is stored by reference, so changes made to the object after
		/// construction remain visible through Configuration.
		/// </summary>
		private object configuration;

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		public SubComponentInfo()
		{}

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="type">The type of the collaboration to instantiate.</param>
		public SubComponentInfo(Type type)
			: this(type, (string)null, (string)null, (string)null)
		{
		}

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="type">The type of the collaboration to instantiate.</param>
		/// <param name="name">The name of the collaboration instance.</param>
		public SubComponentInfo(Type type, string name)
			: this(type, name, null, null, null)
		{
		}

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="type">The type of the collaboration to instantiate.</param>
		/// <param name="name">The name of the collaboration instance.</param>
		/// <param name="displayName">Display name of the collaboration instance.</param>
		/// <param name="description">A description of the collaboration instance.</param>
		public SubComponentInfo(Type type, string name, string displayName, string description)
			: this(type, name, displayName, description, null)
		{
		}

		/// <summary>
		/// Initializes an instance of this class.
		/// </summary>
		/// <param name="type">The type of the collaboration to instantiate.</param>
		/// <param name="name">The name of the collaboration instance.</param>
		/// <param name="displayName">Display name of the collaboration instance.</param>
		/// <param name="description">A description of the collaboration instance.</param>
		/// <param name="configuration">An instance of a user defined configuration type.</param>
		public SubComponentInfo(Type type, string name, string displayName, string description, object configuration)
		{
			// No argument is validated here, so any of them may be null. The class does not itself
			// enforce that the type derives from CollaborationBase.
			this.type = type;
			// A null name is allowed. According to the property documentation, the framework
			// supplies the name later.
			this.name = name;
			this.displayName = displayName;
			this.description = description;
			this.configuration = configuration;
		}

		#region Properties

		/// <summary>
		/// The name of the collaboration instance is optional and will be provided by the data framework.
		/// </summary>
		/// <value>The collaboration instance name.</value>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Display name of the collaboration instance. If not provided the display name is set to
		/// the name of the type.
		/// </summary>
		/// <value>The display name of the collaboration instance.</value>
		public string DisplayName
		{
			get
			{
				return displayName;
			}
			set
			{
				displayName = value;
			}
		}

		/// <summary>
		/// Optional description of the collaboration instance.
		/// </summary>
		/// <value>The description of the collaboration instance.</value>
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		/// <summary>
		/// The type of a sub component; must be derived from 'LANSANIA.Adapter.Integration.CollaborationBase'.
		/// </summary>
		/// <value>The type of the collaboration.</value>
		public Type Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// An instance of any configuration type.
		/// </summary>
		/// <value>Custom configuration data.</value>
		public object Configuration
		{
			get
			{
				return configuration;
			}
			set
			{
				configuration = value;
			}
		}
		#endregion
	}
}
