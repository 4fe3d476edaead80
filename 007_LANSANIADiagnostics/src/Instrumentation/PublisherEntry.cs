/*
 * Record of one publisher registration: identifier, type name, optional assembly name and path,
 * configuration text and a default-publisher flag. InstrumentationConfiguration keys its table by
 * Identifier and chooses a Dispatcher.InitializePublisher overload by which of AssemblyName and
 * Path are null.
 */
using LANSANIA.Diagnostics.Base;

namespace LANSANIA.Diagnostics.Instrumentation
{
	internal class PublisherEntry
	{
		private string  identifier;
		private string  typeName;
		private string  assemblyName;
		private string  path;
		/// <summary>
		/// Internal and writable so that ConfigurePublishers can replace "{LogPath}" in place;
		/// every other field is fixed after construction.
		/// </summary>
		internal string configuration;
		private bool	defaultPublisher;


		public PublisherEntry(string identifier, string typeName, string assemblyName, string configuration)
		{
			this.identifier     = identifier;
			this.typeName       = typeName;
			this.assemblyName   = assemblyName;
			this.configuration  = configuration;
		}


		/// <summary>
		/// Each longer constructor chains to the four-argument one. defaultPublisher stays false
		/// unless one of the bool overloads sets it.
		/// </summary>
		public PublisherEntry(string identifier, string typeName, string path, string assemblyName, string configuration) : this(identifier, typeName, assemblyName, configuration)
		{
			this.path         = path;
		}


		public PublisherEntry(string identifier, string typeName, string assemblyName, string configuration, bool defaultPublisher) : this(identifier, typeName, assemblyName, configuration)
		{
			this.defaultPublisher   = defaultPublisher;
		}


		public PublisherEntry(string identifier, string typeName, string path, string assemblyName, string configuration, bool defaultPublisher) : this(identifier, typeName, assemblyName, configuration)
		{
			this.path               = path;
			this.defaultPublisher   = defaultPublisher;
		}

		

		public string Identifier 
		{
			get { return this.identifier; }
		}

		public string TypeName
		{
			get { return this.typeName; }
		}

		public string AssemblyName
		{
			get { return this.assemblyName; }
		}

		public string Path
		{
			get { return this.path; }
		}

		public string Configuration
		{
			get { return this.configuration; }
		}

		public bool IsDefaultPublisher
		{
			get { return this.defaultPublisher; }
		}
	}
}
