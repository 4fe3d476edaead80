/*
 * Builds and runs a web server out of named collaborations, each an http URL paired with an
 * existing physical directory. Start creates a fresh server and thread pool and starts them; each
 * collaboration then becomes an AspNetApplication inside a host keyed by the URL's host name,
 * inside a StandardService and engine keyed by the URL's port, with one Http11Connector per port
 * that uses the shared thread pool. Add, rename, change and remove validate their arguments, pause
 * the server, rebuild the affected branch of that tree and continue. On failure they stop the
 * server, tear down the collaboration's branch, start the server again and rethrow. The
 * collaborations table holds configurations by name, while the applications and services tables
 * index the built objects by collaboration name and by port.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Collections;
using System.Collections.Specialized;

using LANSANIA.Web.WebServer.Server.Log;
using LANSANIA.Web.WebServer.Server.Host;
using LANSANIA.Web.WebServer.Server.Server;
using LANSANIA.Web.WebServer.Server.Engine;
using LANSANIA.Web.WebServer.Server.Service;
using LANSANIA.Web.WebServer.Server.Connector;
using LANSANIA.Web.WebServer.Server.Application;
using LANSANIA.Web.WebServer.Server.ThreadPool;
using LANSANIA.Web.WebServer.Server.Utils;

namespace LANSANIA.Web.WebServer.Server.AisServer
{
	/// <remarks>
	/// This class is not thread-safe. Cares must be made to achieve
	/// thread-safety when using this class.
	/// </remarks>
	public sealed class AisWebServerConfigurator
	{		
		/// <summary>
		/// Config keys written into every application that CreateApplication builds: this one
		/// carries aisServerRemotingUrl, the next one carries the collaboration name.
		/// </summary>
		private const string CONFIG_KEY_SERVER_URL = "ServerUrl";
		private const string CONFIG_KEY_COLLABORATION_CAPTION = "CollaborationCaption";

		private Logging log; 
		/// <summary>
		/// Collaboration name to its CollaborationConfiguration; the public query methods answer
		/// only from this table.
		/// </summary>
		private Hashtable collaborations;
		
		/// <summary>
		/// Copied into every connector that CreateConnector builds; nothing in this class changes
		/// it.
		/// </summary>
		private int requestSocketTimeout = 5000;
		private ILogPublisher logPublisher;
		private StandardServer server;
		private AisThreadPool threadPool;
		/// <summary>
		/// Collaboration name to its AspNetApplication, filled by CreateApplication and emptied by
		/// RemoveApplication.
		/// </summary>
		private Hashtable applications;
		/// <summary>
		/// Stays null when the parameterless constructor is used, so applications then get a null
		/// ServerUrl config value.
		/// </summary>
		private string aisServerRemotingUrl;
		/// <summary>
		/// Port to its StandardService; each port gets its own service and engine.
		/// </summary>
		private HybridDictionary services = new HybridDictionary();

		public AisWebServerConfigurator()
		{
			log = Logging.GetInstance(GetType());
			
			// Created here so the query methods work before Start; Initialize replaces both tables
			// anyway.
			applications = new Hashtable();
			collaborations = new Hashtable();
		}

		/// <summary>
		/// The ServerUrl given here is passed on to every web application.
		/// </summary>
		public AisWebServerConfigurator(string aisServerRemotingUrl) : this()
		{
			this.aisServerRemotingUrl = aisServerRemotingUrl;
		}
		
		/// <summary>
		/// This method starts WebServer.
		/// </summary>
		/// <exception cref="T:LANSANIA.Web.WebServer.Server.LifeCycleException">
		/// If thrown, exception contains information about any internal error occured when starting
		/// web server.
		/// </exception>
		public void Start() 
		{			
			// Initialize creates the server, thread pool and empty collaboration tables, so every
			// other lifecycle and collaboration call must come after Start.
			Initialize();
			// The thread pool starts before the server and stops after it, and Pause and Continue
			// keep the same nesting.
			threadPool.Start();
			server.Start();
		}
		public void Pause() 
		{
			server.Pause();
			
			threadPool.Pause();
		}

		public void Continue() 
		{
			threadPool.Continue();
			
			server.Continue();
		}

		/// <summary>
		/// This method stops WebServer.
		/// </summary>
		/// <exception cref="T:LANSANIA.Web.WebServer.Server.LifeCycleException">
		/// If thrown, exception contains information about any internal error occured when stopping
		/// web server.
		/// </exception>
		public void Stop() 
		{
			server.Stop();
			threadPool.Stop();

			// Cleanup nulls server, thread pool, publisher and applications but leaves
			// collaborations and services; the next Start replaces all of them, so collaborations
			// must be added again after a restart.
			Cleanup();
		}

		public void AddCollaboration(string name, Uri url, string physicalDirectory) 
		{
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}
			if (null == url)
			{
				throw new ArgumentNullException("url");
			}
			if (null == physicalDirectory)
			{
				throw new ArgumentNullException("physicalDirectory");
			}
			if ("".Equals(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Empty collaboration name is not allowed.");
			}
			// The scheme check ignores case, so HTTP passes while https is rejected.
			if (! StringUtils.IsEqualsIgnoreCase("http", url.Scheme))
			{
				throw new ArgumentOutOfRangeException("url", url, "Only 'http' is supported for the URLs.");
			}
			if (! Directory.Exists(physicalDirectory))
			{
				throw new ArgumentOutOfRangeException("physicalDirectory", physicalDirectory, "Directory doesn't exist.");
			}
			if (collaborations.ContainsKey(name)) 
			{
				throw new ArgumentOutOfRangeException("name", name, "Collaboration already exists.");
			}

			CollaborationConfiguration configuration
				= new CollaborationConfiguration(name, 
												 url, 
												 physicalDirectory);
			
			try
			{
				server.Pause();
				
				AddNewCollaboration(configuration);
				
				server.Continue();
				// The name is recorded only after the server continues, so if any step above
				// throws, the collaboration is not listed.
				collaborations.Add(name, configuration);
			}
			catch 
			{
				// Rollback stops the server instead of continuing it, removes whatever branch
				// AddNewCollaboration managed to build, and starts it again; cleanup errors are
				// swallowed so the original exception reaches the caller.
				try 
				{
					server.Stop();
					RemoveCollaboration(configuration);
					server.Start();
				}
				catch (Exception e)
				{
					// Disregard any exceptions while trying to cleanup
					// when earlier an unexpected error occured.
				}
				
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
		}

		public void RenameCollaboration(string oldName, string newName)
		{
			if (null == oldName)
			{
				throw new ArgumentNullException("oldName");
			}
			if (null == newName)
			{
				throw new ArgumentNullException("newName");
			}
			if ("".Equals(oldName))
			{
				throw new ArgumentOutOfRangeException("oldName", oldName, "Empty collaboration name is not allowed.");
			}
			if ("".Equals(newName))
			{
				throw new ArgumentOutOfRangeException("newName", newName, "Empty collaboration name is not allowed.");
			}
			if (! collaborations.ContainsKey(oldName)) 
			{
				throw new ArgumentOutOfRangeException("oldName", oldName, "Collaboration doesn't exist.");
			}
			if (collaborations.ContainsKey(newName)) 
			{
				throw new ArgumentOutOfRangeException("newName", newName, "Collaboration already exists.");
			}
			
			CollaborationConfiguration configuration
				= (CollaborationConfiguration) collaborations[oldName];
			
			try
			{
				server.Pause();
				
				// The branch is torn down under the old name first, because the application table
				// and the tree are both keyed by name and URL.
				RemoveCollaboration(configuration);					
				// From here on the old name is gone from the table; if a later step throws, the
				// rollback adds neither name back.
				collaborations.Remove(oldName);

				// The configuration is changed in place, so a rollback after this line removes the
				// branch under the new name.
				configuration.Name = newName;
				AddNewCollaboration(configuration);
				
				server.Continue();
				collaborations.Add(newName, configuration);
			}
			catch 
			{
				try 
				{
					server.Stop();
					RemoveCollaboration(configuration);
					server.Start();
				}
				catch (Exception e)
				{
					// Disregard any exceptions while trying to cleanup
					// when earlier an unexpected error occured.
				}
				
				throw;
			}
		}

		public void ChangeCollaboration(string name, Uri url, string physicalDirectory) 
		{
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}
			if (null == url)
			{
				throw new ArgumentNullException("url");
			}
			if (null == physicalDirectory)
			{
				throw new ArgumentNullException("physicalDirectory");
			}
			if ("".Equals(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Empty collaboration name is not allowed.");
			}
			if (! StringUtils.IsEqualsIgnoreCase("http", url.Scheme))
			{
				throw new ArgumentOutOfRangeException("url", url, "Only 'http' is supported for the URLs.");
			}
			if (! Directory.Exists(physicalDirectory))
			{
				throw new ArgumentOutOfRangeException("physicalDirectory", physicalDirectory, "Directory doesn't exist.");
			}
			if (! collaborations.ContainsKey(name)) 
			{
				throw new ArgumentOutOfRangeException("name", name, "Collaboration doesn't exist.");
			}

			CollaborationConfiguration configuration
				= (CollaborationConfiguration) collaborations[name];
			
			try
			{
				server.Pause();
				
				// Removal has to run before Url changes, because it finds the service, host and
				// connector from the old URL's port and host name.
				RemoveCollaboration(configuration);
				configuration.Url = url;
				configuration.PhysicalDirectory = physicalDirectory;
				AddNewCollaboration(configuration);

				server.Continue();
			}
			catch 
			{
				try 
				{
					// On failure the collaboration is dropped from the table entirely and must be
					// added again.
					collaborations.Remove(name);
					
					server.Stop();
					RemoveCollaboration(configuration);
					server.Start();
				}
				catch (Exception e)
				{
					// Disregard any exceptions while trying to cleanup
					// when earlier an unexpected error occured.
				}
				
				throw;
			}
		}

		public void RemoveCollaboration(string name) 
		{
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}
			if ("".Equals(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Empty collaboration name is not allowed.");
			}
			if (! collaborations.ContainsKey(name)) 
			{
				throw new ArgumentOutOfRangeException("name", name, "Collaboration doesn't exist.");
			}

			CollaborationConfiguration configuration
				= (CollaborationConfiguration) collaborations[name];
			
			try
			{
				server.Pause();
				
				RemoveCollaboration(configuration);
				collaborations.Remove(name);

				server.Continue();
			}
			catch 
			{
				// Even on failure the name leaves the table and the server is restarted without
				// that collaboration.
				try 
				{
					collaborations.Remove(name);
					server.Stop();
					RemoveCollaboration(configuration);
					server.Start();
				}
				catch (Exception e)
				{
					// Disregard any exceptions while trying to cleanup
					// when earlier an unexpected error occured.
				}
				throw;
			}
		}
		 
		public string[] GetAllCollaborations() 
		{
			// Names come back in Hashtable enumeration order, which is unspecified; an empty table
			// gives an empty array.
			string[] allCollaborations 
				= new string[collaborations.Count];
			collaborations.Keys.CopyTo(allCollaborations, 0);
			return allCollaborations;
		}

		public bool ExistsCollaboration(string name)
		{
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}
			if ("".Equals(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Empty collaboration name is not allowed.");
			}
			
			return collaborations.ContainsKey(name);
		}
		
		public Uri GetCollaborationUrl(string name)
		{
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}
			if ("".Equals(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Empty collaboration name is not allowed.");
			}
			if (! collaborations.ContainsKey(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Collaboration doesn't exist.");
			}
			
			CollaborationConfiguration configuration
				= (CollaborationConfiguration) collaborations[name];
			// Returns the stored Uri, which reflects the latest ChangeCollaboration.
			return configuration.Url;
		}
		
		public string GetCollaborationPhysicalDirectory(string name)
		{
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}
			if ("".Equals(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Empty collaboration name is not allowed.");
			}
			if (! collaborations.ContainsKey(name))
			{
				throw new ArgumentOutOfRangeException("name", name, "Collaboration doesn't exist.");
			}
			
			CollaborationConfiguration configuration
				= (CollaborationConfiguration) collaborations[name];
			return configuration.PhysicalDirectory;
		}
		

		/////////////////////////////////////////////////////////////
		// Logging
		/////////////////////////////////////////////////////////////
		[Conditional("LOG_ALL"), Conditional("LOG_CRITICAL")]
		private void LogCritical(string message)
		{
		}

		/// <summary>
		/// Calls to each of these logging methods are kept by the compiler only when LOG_ALL or
		/// that level's own symbol is defined.
		/// </summary>
		[Conditional("LOG_ALL"), Conditional("LOG_CRITICAL")]
		private void LogCritical(Exception exception)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_CRITICAL")]
		private void LogCritical(Exception exception, string message)
		{
		}
		
		[Conditional("LOG_ALL"), Conditional("LOG_ERROR")]		
		private void LogError(string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_ERROR")]
		private void LogError(Exception exception)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_ERROR")]
		private void LogError(Exception exception, string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_WARNING")]
		private void LogWarning(string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_WARNING")]
		private void LogWarning(Exception exception)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_WARNING")]
		private void LogWarning(Exception exception, string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_INFORMATION")]
		private void LogInformation(string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_INFORMATION")]
		private void LogInformation(Exception exception)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_INFORMATION")]
		private void LogInformation(Exception exception, string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_DEBUG")]
		private void LogDebug(string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_DEBUG")]
		private void LogDebug(Exception exception)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_DEBUG")]
		private void LogDebug(Exception exception, string message)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_TRACE")]
		private void LogEnter(string method)
		{
		}

		[Conditional("LOG_ALL"), Conditional("LOG_TRACE")]
		private void LogLeave(string method)
		{
		}

		/////////////////////////////////////////////////////////////
		// Properties
		/////////////////////////////////////////////////////////////
		private Logging Log
		{
			get
			{
				return log;
			}
		}	

		/////////////////////////////////////////////////////////////
		// Helper Methods
		/////////////////////////////////////////////////////////////
		private void Initialize() 
		{
			logPublisher = new DiagnosticsLogPublisher("LogPublisher");
			// DefaultLogPublisher is static on Logging, so the new publisher becomes the default
			// beyond this instance.
			Logging.DefaultLogPublisher = logPublisher;

			server = new StandardServer("Server");
			threadPool = new AisThreadPool("ThreadPool");
			// Fresh tables on each Start drop any collaborations and services from an earlier run.
			applications = new Hashtable();
			collaborations = new Hashtable();
			services = new HybridDictionary();
		}
		
		private Http11Connector FindConnector(int port, IService myService) 
		{
			Http11Connector connector;
			// Expects every connector of the service to be an Http11Connector, which holds for
			// services built here; returns the first whose port matches, or null.
			foreach (IConnector iConnector in myService.GetConnectors()) 
			{
				connector = (Http11Connector) iConnector;
				if (connector.Port == port)
				{
					return connector;
				}
			}
			return null;
		}
		
		private Http11Connector CreateConnector(int port) 
		{
			// The name embeds the port, as in "Http11Connector: 8080"; RemoveConnector later
			// removes the connector by this name.
			Http11Connector connector = new Http11Connector("Http11Connector: " + port);
			connector.Port = port;
			connector.RequestSocketTimeout = requestSocketTimeout;
			connector.ThreadPool = threadPool;
			
			return connector;
		}
		
		private StandardHost FindHost(string serverName, IEngine myEngine) 
		{
			if (null == myEngine)
			{
				throw new ArgumentNullException("myEngine");
			}
			
			StandardHost host;
			foreach (IHost iHost in myEngine.GetHosts()) 
			{
				host = (StandardHost) iHost;
				// Server names are compared with case-sensitive ordinal equality; null is returned
				// when no host matches.
				if (host.ServerName == serverName)
				{
					return host;
				}
			}
			
			return null;
		}

		private StandardHost CreateHost(string serverName, string[] prefixes) 
		{
			StandardHost host = new StandardHost(serverName);
			host.Prefixes = prefixes;
			host.ServerName = serverName;
			
			return host;
		}

		private AspNetApplication FindApplication(string collaborationName)
		{
			// The Hashtable indexer yields null for an unknown key, so callers get null instead of
			// an exception.
			AspNetApplication application 
				= (AspNetApplication) applications[collaborationName];
			
			return application;
		}

		private AspNetApplication CreateApplication(string collaborationName,
													string virtualDirectory,
													string physicalDirectory)
		{
			AspNetApplication application = new AspNetApplication(collaborationName);
			application.VirtualDirectory = virtualDirectory;
			application.PhysicalDirectory = physicalDirectory;
			application.SetConfig(CONFIG_KEY_COLLABORATION_CAPTION, collaborationName);
			application.SetConfig(CONFIG_KEY_SERVER_URL, aisServerRemotingUrl);
			
			// Hashtable.Add throws ArgumentException on a duplicate name; RemoveCollaboration
			// clears the entry before a name can be reused.
			applications.Add(collaborationName, application);
			
			return application;
		}
		
		private void RemoveApplication(string collaborationName)
		{
			applications.Remove(collaborationName);
		}
		
		private StandardService FindService(int port) 
		{
			if (services.Contains(port)) 
			{
				return (StandardService) services[port];
			}
			
			return null;
		}
		
		private StandardService CreateService(int port)
		{
			StandardService service 
				= new StandardService("Service: " + port);
			StandardEngine engine 
				= new StandardEngine("Engine");
			service.Engine = engine;
			// Ports are stored as boxed ints, which compare by value, so a later FindService with
			// the same port number finds this service.
			services.Add(port, service);

			return service;
		}
		
		private void RemoveService(int port, string serviceName)
		{
			services.Remove(port);
		}
			
		/////////////////////////////////////////////////////////////
		// Helper Methods
		/////////////////////////////////////////////////////////////
		private void AddNewCollaboration(CollaborationConfiguration collaborationConfiguration)
		{
			AspNetApplication application = null;
			Http11Connector connector = null;
			bool mustAddConnector = false;
			StandardService service = null;
			StandardHost host;
			bool mustAddHost = false;
			bool mustAddService = false;
			 
			// Two collaborations on the same port share one service and engine; a new service is
			// attached to the server only at the very end.
			service = FindService(collaborationConfiguration.Port);
			if (service == null)
			{
				service = CreateService(collaborationConfiguration.Port);
				mustAddService = true;
			}
			
			// The application is registered before any server object changes, so if a later step
			// throws, the rollback's RemoveCollaboration can find and remove it.
			application = CreateApplication(collaborationConfiguration.Name,
											collaborationConfiguration.VirtualDirectory,
											collaborationConfiguration.PhysicalDirectory);
			
			// Same host name and port share one host; the same host name on a different port gets
			// a separate host in another engine.
			host = FindHost(collaborationConfiguration.ServerName, service.Engine);
			if (host == null)
			{
				host = CreateHost(collaborationConfiguration.ServerName, collaborationConfiguration.Prefixes);
				mustAddHost = true;
			}
			
			connector = FindConnector(collaborationConfiguration.Port, service);
			if (null == connector)
			{
				connector = CreateConnector(collaborationConfiguration.Port);
				mustAddConnector = true;
			}

			// Children are wired up before parents are attached: application into host, host into
			// engine, connector into service, and only then the new service into the server.
			host.AddApplication(application);
			if (mustAddHost)
			{
				service.Engine.AddHost(host);
			}
			if (mustAddConnector) 
			{
				service.AddConnector(connector);
			}
			if (mustAddService)
			{
				server.AddService(service);
			}
		}
		
		private void RemoveConnector(Http11Connector connector,
									 StandardService myService)
		{
			// Check whether any host uses this connector, if not then remove the connector
			bool connectorUsed = false;
			// A connector stays while any remaining host has a prefix on its port; a prefix
			// without an explicit port counts as 80, because Uri reports the default port.
			foreach (IHost host in myService.Engine.GetHosts()) 
			{
				foreach (string prefix in host.Prefixes)
				{
					if (connector.Port == new Uri(prefix).Port)
					{
						connectorUsed = true;
						break;
					}
				}
				if (connectorUsed)
					break;
			}
			
			if (! connectorUsed)
			{
				myService.RemoveConnector(connector.Name);
			}
		}

		private void RemoveCollaboration(CollaborationConfiguration collaborationConfiguration)
		{
			AspNetApplication application = null;
			Http11Connector connector = null;
			StandardHost host;
			StandardService service = null;
			 
			service = FindService(collaborationConfiguration.Port);
			application = FindApplication(collaborationConfiguration.Name);
			
			if (application != null)
			{
				RemoveApplication(collaborationConfiguration.Name);
			}
			
			if (service != null)
			{			
				host = FindHost(collaborationConfiguration.ServerName, service.Engine);
				if (host != null)
				{					
					if (application != null)
					{
						host.RemoveApplication(application.Name);					
					}
					// The host goes only once its last application is gone, so other
					// collaborations with the same host name and port keep it.
					if (! host.HasApplications())
					{
						service.Engine.RemoveHost(host.Name);
					}
				}
						
				// The connector check runs after the host removal, so RemoveConnector sees only
				// the hosts that remain.
				connector = FindConnector(collaborationConfiguration.Port, service);
				if (connector != null)
				{
					RemoveConnector(connector, service);
				}

				// The service stays while other collaborations still share this port.
				if (! service.Engine.HasHosts())
				{
					RemoveService(collaborationConfiguration.Port, service.Name);
					// The service leaves both the local port table and the server itself.
					server.RemoveService(service.Name);
				}
			}
		}


		private void Cleanup() 
		{
			logPublisher = null;
			server = null;
			threadPool = null;
			applications = null;
		}


		/////////////////////////////////////////////////////////////
		// Helper classess
		/////////////////////////////////////////////////////////////
		private class CollaborationConfiguration
		{
			private string name;
			private Uri url;
			private string physicalDirectory;
			
			internal CollaborationConfiguration(string name, Uri url, string physicalDirectory) 
			{
				this.name = name;
				this.url = url;
				this.physicalDirectory = physicalDirectory;
			}
			
			internal string Name 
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
			
			internal Uri Url 
			{
				get 
				{
					return url;
				}
				set 
				{
					this.url = value;
				}
			}
			
			internal int Port 
			{
				get 
				{
					// An http URL with no explicit port reports 80.
					return url.Port;
				}
			}
			
			internal string ServerName 
			{
				get 
				{
					return url.Host;
				}
			}
			
			internal string[] Prefixes 
			{
				get 
				{
					return new string[] {url.GetLeftPart(UriPartial.Authority)};
				}
			}
			
			internal string VirtualDirectory
			{
				get 
				{
					string absolutePath = url.AbsolutePath;
					// Keeps the path up to the last slash: /app/default.aspx gives /app,
					// /a/b/c.aspx gives /a/b, /app/ gives /app, while / or /page.aspx (slash at
					// index 0) gives /.
					int iLastSlash = absolutePath.LastIndexOf('/');
					if (iLastSlash <= 0) 
					{
						return "/";
					}
					return absolutePath.Substring(0, iLastSlash);
				}
			}			
			
			internal string PhysicalDirectory 
			{
				get 
				{
					return physicalDirectory;
				}
				set 
				{
					physicalDirectory = value;
				}
			}
		}
	
		
	}

}
