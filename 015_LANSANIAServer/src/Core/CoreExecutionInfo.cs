/*
 * Builds the server's execution settings, filling defaults from a fresh DispatcherConfiguration
 * and a log file publisher configuration in the constructor. Most string setters pass values
 * through Intern from ConfigurationModelPropertyBase before storing them, while the int and bool
 * setters store values directly. The dispatcher and publisher settings are kept as strings
 * returned by GetConfiguration rather than as the configuration objects themselves. The class is
 * marked Serializable, and its notification properties carry ConfigProperty attributes.
 */
using System;
using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Publishing;
using LANSANIA.Server.Definition.Models.Base;

namespace LANSANIA.Server.Core
{
	/// <summary>
	/// Holds execution parameters. 
	/// </summary>
	[Serializable]
	public class CoreExecutionInfo : ConfigurationModelPropertyBase
	{
		/// <summary>
		/// Sets every default in one place; ServerRootPath, WebServiceRootPath and Email are not
		/// assigned here, so they start as null.
		/// </summary>
		public CoreExecutionInfo()
		{
			// This one instance supplies the application name, the port and the serialized
			// ExternalDispatcher text, so all three defaults come from the same configuration.
			DispatcherConfiguration dispatcherConfiguration = new DispatcherConfiguration();

			// Path.Combine joins with the platform separator, giving ./Configuration or
			// .\Configuration, relative to the working directory.
			ConfigurationRootPath = System.IO.Path.Combine(".", "Configuration");

			InstanceName				= dispatcherConfiguration.ApplicationName;
			AssemblyServerBaseName		= "CoreAssemblyServer";
			CollaborationServerBaseName	= "CoreCollaborationServer";

			// Offsets by one from the dispatcher configuration's port, so a configured port of
			// 8080 gives 8081 here.
			DispatcherPort	= dispatcherConfiguration.Port + 1;
			DispatcherPipe	= "Server.Dispatcher";

			ChannelSchema	= "tcp";
			EventLogEntries	= 200;

			SmtpServer					= string.Empty;
			NotificationOriginator		= string.Empty;

			// The serialized dispatcher settings are stored even though UseExternalDispatcher
			// starts false, so turning that flag on later has a value ready.
			ExternalDispatcher			= dispatcherConfiguration.GetConfiguration();
			UseExternalDispatcher		= false;
			
			DefaultCollaborationErrorLogging = true;

			ExternalPublisherName			= "External Logging";
			// Type and assembly are kept as plain strings naming the same LogFilePublisher type
			// whose configuration is built just below.
			ExternalPublisherType			= "LANSANIA.Diagnostics.Logging.Publishing.LogFilePublisher";
			ExternalPublisherAssembly		= "LANSANIA.Diagnostics";

			LogFilePublisherConfig publisherConfig	= new LogFilePublisherConfig();

			publisherConfig.FlushAfterEntries	= 10;
			publisherConfig.LevelFilter			= LogLevel.All;
			publisherConfig.MaxFiles			= 7;
			// 2 * 1024 * 1024 = 2,097,152 bytes per log file, with MaxFiles set to 7.
			publisherConfig.MaxFileSize			= 2 * 1024 * 1024;
			publisherConfig.SourceFilter			= string.Empty;
			// Resolves to Log/ExternalLog.txt under the working directory, joined with the
			// platform separator.
			publisherConfig.Url					= System.IO.Path.Combine(".", "Log", "ExternalLog.txt");

			// Only the string produced by GetConfiguration is kept; publisherConfig itself goes
			// out of scope after this line.
			ExternalPublisherConfig				= publisherConfig.GetConfiguration();
		}

		private string	instanceName;
		
		public string InstanceName
		{ 
			get { return instanceName; }
			set { instanceName = Intern(value); }
		}


		private string	assemblyServerBaseName;
		
		public string AssemblyServerBaseName
		{
			get { return assemblyServerBaseName; }
			set { assemblyServerBaseName = Intern(value); }
		}


		private string	collaborationServerBaseName;
		
		public string CollaborationServerBaseName
		{
			get { return collaborationServerBaseName; }
			set { collaborationServerBaseName = Intern(value); }
		}


		private string	serverRootPath;
		
		public string ServerRootPath
		{
			get { return serverRootPath; }
			set { serverRootPath = Intern(value); }
		}


		private string	webServiceRootPath;
		
		public string WebServiceRootPath
		{
			get { return webServiceRootPath; }
			set { webServiceRootPath = Intern(value); }
		}


		private string	configurationRootPath;
		
		public string ConfigurationRootPath
		{
			get { return configurationRootPath; }
			set { configurationRootPath = Intern(value); }
		}


		private string	channelSchema;
		
		public string ChannelSchema
		{
			get { return channelSchema; }
			set { channelSchema = Intern(value); }
		}


		private int	dispatcherPort;
		
		public int DispatcherPort
		{ 
			get { return dispatcherPort; }
			set { dispatcherPort = value; }
		}


		private string	dispatcherPipe;
		
		public string DispatcherPipe
		{
			get { return dispatcherPipe; }
			set { dispatcherPipe = Intern(value); }
		}


		private bool	useExternalDispatcher;
		
		public bool UseExternalDispatcher
		{
			get { return useExternalDispatcher; }
			set { useExternalDispatcher = value; }
		}

		private bool	defaultCollaborationErrorLogging;
		
		public bool DefaultCollaborationErrorLogging
		{
			get { return defaultCollaborationErrorLogging; }
			set { defaultCollaborationErrorLogging = value; }
		}


		private string	externalDispatcher;
		
		public string ExternalDispatcher
		{
			get { return externalDispatcher; }
			set { externalDispatcher = Intern(value); }
		}


		private string	externalPublisherName;
		
		public string ExternalPublisherName
		{ 
			get { return externalPublisherName; }
			set { externalPublisherName = Intern(value); }
		}


		private string	externalPublisherType;
		
		public string ExternalPublisherType
		{
			get { return externalPublisherType; }
			set { externalPublisherType = Intern(value); }
		}


		private string	externalPublisherAssembly;
		
		public string ExternalPublisherAssembly
		{ 
			get { return externalPublisherAssembly; }
			set { externalPublisherAssembly = Intern(value); }
		}


		private string	externalPublisherConfig;
		
		public string ExternalPublisherConfig
		{ 
			get { return externalPublisherConfig; }
			set { externalPublisherConfig = Intern(value); }
		}


		private int	eventLogEntries;
		
		public int EventLogEntries
		{ 
			get { return eventLogEntries; }
			set { eventLogEntries = value; }
		}


		private string	smtpServer;
		
		/// <summary>
		/// SmtpServer, Email and NotificationOriginator are the only properties marked Permanent =
		/// false.
		/// </summary>
		[ConfigProperty(Permanent = false)]
		public string SmtpServer
		{
			get { return smtpServer; }
			set { smtpServer = Intern(value); }
		}


		private string	email;
		
		[ConfigProperty(Permanent = false)]
		public string Email
		{
			get { return email; }
			set { email = Intern(value); }
		}


		private string	notificationOriginator;
		
		[ConfigProperty(Permanent = false)]
		public string NotificationOriginator
		{ 
			get { return notificationOriginator; }
			set { notificationOriginator = Intern(value); }
		}


	}
}
