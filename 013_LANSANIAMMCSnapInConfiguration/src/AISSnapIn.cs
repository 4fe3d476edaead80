using System;
using System.Text;

namespace LANSANIA.MMC.SnapIn.Configuration
{
	using LANSANIA.MMC.Library;
	using LANSANIA.MMC.SnapIn.Configuration.Misc;
	using LANSANIA.MMC.SnapIn.Configuration.Nodes;
	using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation;
    #region using
    using System;
    using System.Configuration.Install;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.ServiceProcess;
    using System.Text;
    using System.Windows.Forms;

    using LANSANIA.Diagnostics.Logging;
    using LANSANIA.MMC.Library;
    using LANSANIA.MMC.Library.Resources;
    using LANSANIA.MMC.SnapIn.Configuration.Misc;
    using LANSANIA.MMC.SnapIn.Configuration.Nodes;
    using LANSANIA.MMC.SnapIn.Configuration.Resources;
    using LANSANIA.MMC.SnapIn.Configuration.Wizards;
    using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCorrelation;
    using LANSANIA.Branding;
    using LANSANIA.Diagnostics.Base;
    using LANSANIA.Clients.Spi.Helpers;
    using LANSANIA.Diagnostics.Logging;
    using LANSANIA.Remoting.Channels.Pipe;
    using LANSANIA.Server.Definition.Services.Common;
    #endregion
    using System.Runtime.InteropServices;

	#region AISSnapInAttribute
#if false // built once, from AISSnapInAttribute.cs (the fuller one)

	/// <summary>
	/// This class is a custom attribute for the snapin class.
	/// </summary>
	/// <remarks>
	/// Instances of this class are used to register snapins with COM.
	/// All snapins must have custom attributes which derive from <see cref="LANSANIA.MMC.Library.SnapinRegistrarAttribute"/>.
	/// </remarks>
	public class AISSnapInAttribute : SnapinRegistrarAttribute
	{
		public AISSnapInAttribute()
		{}
	}

#endif
	#endregion

	#region Snapin Definition

	/// <summary>
	/// This class registers the configuration snap-in in COM and sets up the root node
	/// that interacts with MMC.
	/// </summary>
	/// <remarks>
	/// The GUID attribute specifies the clsid of the snapin.
	/// It must be unique for every snapin.
	/// The ProgID attribute specifies the ProgID of the snapin.
	/// </remarks>
	[Guid("18841843-0FEE-47E9-A93A-02B10B8B479C")]
	[ProgId("LANSANIA.MMC.SnapIn.Configuration.2")]
	[AISSnapIn()]
	public class AISSnapIn : SnapinBase
	{
		#region Fields
		private ServerNode serverNode;
		private LogManager externalLogManager;
		private MMCConfiguration configuration;
		private PipeChannel pipeChannel;
		private bool disposed;
		#endregion

		#region Konfiguration
		string fileName = "MMC.xml";
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes the snap-in and its root node.
		/// </summary>
		public AISSnapIn()
		{
            // The loader hooks are registered before anything else so that later loads of
            // dependent assemblies, including the server definition assembly below, can be
            // resolved from the snap-in's own folder.
            System.AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(AssemblyLoader.LoadHandler);
            System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyLoader.ResolveHandler);
            AssemblyLoader.AppendBasePath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            // Thread principals in this domain become Windows principals; this must be set before
            // any code asks for the current principal, since the policy only applies to threads
            // that have not yet obtained one.
            System.AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            AssemblyLoader.LoadWithReferences(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "LANSANIA.Server.Definition.dll"));
			
			// The settings file is always looked up next to the snap-in assembly, not in the
			// current directory, which under the console host is unrelated.
			fileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), fileName);
			if (File.Exists(fileName))
				LoadConfiguration();
			else
			{
				// With no file present, a default configuration is written at once so later runs
				// load it instead of recreating it.
				configuration = new MMCConfiguration();
				SaveConfiguration();
			}


			// A failure here only disables external logging; startup continues without the
			// external log manager.
			try{       
				// External forwarding needs the flag and a non-empty dispatcher; a null or empty
				// dispatcher silently leaves it off.
				if (configuration.UseExternalDispatcher && configuration.ExternalDispatcher != null && configuration.ExternalDispatcher.Length > 0)
				{
					externalLogManager = new LogManager(configuration.ExternalDispatcher);
					// The hash code gives each console instance its own ID so entries from several
					// instances in one process can be told apart, e.g. "MMC ID 4032 PID 1288".
					externalLogManager.Source = String.Format("MMC ID {0} PID {1}", this.GetHashCode().ToString(), System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
					externalLogManager.AddPublisher(configuration.ExternalPublisherName, configuration.ExternalPublisherType, configuration.ExternalPublisherAssembly, configuration.ExternalPublisherConfig);
					externalLogManager.Append(String.Format("Starting an MMC instance with internal ID {0} and process ID {1}", this.GetHashCode().ToString(), System.Diagnostics.Process.GetCurrentProcess().Id.ToString()));
				}
			}
			catch (Exception e)
			{
				System.Console.WriteLine(e.Message);
				// On error we ignore the external LogManager
				externalLogManager = null;
				System.Console.WriteLine("External LogManager was configured to use, but no connection could be made or an other exception occured on trying to initialize. External Logging will be disabled.");
			}

			// Order matters: logging must be set up before remoting and the scope pane so their
			// messages reach the chained external log manager. Any failure stops the remaining
			// steps and leaves the snap-in without a root node.
			try {                    
					InitializeBranding();
					logManager.Append("MMC branding initialized");
					InitializeLogging();
					logManager.Append("MMC logging initialized");
					InitializeRemoting();
					logManager.Append("MMC remoting initialized");
					InitializeResources();
					logManager.Append("MMC resources initialized");
					InitializeScopePane();
					logManager.Append("MMC snapin initialized");
			}
			catch(Exception exception) {
				// Only the external log manager is used here because the internal one may not be
				// fully set up when the failure happened.
				if (externalLogManager != null)
					externalLogManager.Append(exception);
				System.Console.Out.WriteLine(exception.Message+exception.StackTrace);
			}
			helpFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"..\doc\Administrator.chm");

        }

        /// <summary>
        /// Prefers the internal log manager; the external one is used only when no internal log
        /// manager exists, so an exception is never logged twice here.
        /// </summary>
        public void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (logManager != null)
                logManager.Append((Exception)e.ExceptionObject);
            else if (externalLogManager != null)
                externalLogManager.Append((Exception)e.ExceptionObject);

        }

        /// <summary>
        /// False whenever the root node failed to initialize.
        /// </summary>
        public bool LocalAIS
        {
            get
            {
                if (serverNode == null)
                    return false;

                return serverNode.LocalAIS;
            }
        }
		#endregion

		#region Initialization
		
		/// <summary>
		/// Method to initialize resources using the Resource factory helper class.
		/// The resource helper class initializes custom icons.
		/// </summary>
		private void InitializeResources() 
		{
			ScopeIconList scopeImages = new ScopeIconList();

			// Icons are loaded lazily through the resource factory as each entry is added.
			scopeImages.AddIconCall = new AddIcon(ResourceFactory.GetResourceAsObject);

			// Both lists are filled from the same enumeration in the same order, so an icon value
			// maps to the same index in the scope and result panes.
			foreach (Icons icon in Enum.GetValues(typeof(Icons)))
				scopeImages.Add(new  CombinedIcon(icon));

			ImageList =  scopeImages;

			{
				ResultIconList resultImages = new ResultIconList();
				resultImages.AddIconCall = new AddIcon(ResourceFactory.GetResourceAsObject);
				foreach (Icons icon in Enum.GetValues(typeof(Icons)))
					resultImages.Add(new  CombinedIcon(icon));

				LANSANIA.MMC.Library.BaseNode.DefaultResultPaneImages = resultImages;
			}
		}

		/// <summary>
		/// Method to initialize branding settings.
		/// </summary>
		private void InitializeBranding()
		{
			BrandingAccessorFactory.Initialize();
		}

		/// <summary>
		/// Method to initialize remoting channels and objects.
		/// </summary>
		private void InitializeRemoting()
		{
			// The server calls back into the objects the snap-in hands it (the infos' contexts),
			// so the snap-in listens on a pipe of its own, as the tray tool does. A channel name
			// can be registered only once per AppDomain.
			if (ChannelServices.GetChannel("pipe") == null)
			{
				System.Collections.Hashtable table = new System.Collections.Hashtable();
				table.Add("pipe", "Auto");
				pipeChannel = new PipeChannel(table, null, null);
				ChannelServices.RegisterChannel(pipeChannel, false);
			}
		}

		/// <summary>
		/// Method to initialize the scope pane.
		/// It instantiates the root node.
		/// </summary>
		private void InitializeScopePane()
		{
            try
            {
                serverNode = new ServerNode(this);
                RootNode = serverNode;
            }
            catch (Exception exception)
            {
                // Errors are logged rather than rethrown, so the snap-in still loads with RootNode
                // unset.
                logManager.Append(exception, "Exception on initializing Root node");
            }						
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Method to do cleanup.
		/// Some of the Dispose methods might occur multiple times so
		/// please watch for initialization.
		/// Always call the base class dispose method.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) 
		{
			// The flag makes repeated Dispose calls harmless; the base class is still disposed on
			// the first call even if unregistering the channel throws.
			if (!disposed)
			{
				try 
				{
					if (disposing) 
					{
						// The channel is unregistered only on explicit disposal, not from a
						// finalizer, since it is a managed object that may already be gone.
						if (pipeChannel != null)
						{
							ChannelServices.UnregisterChannel(pipeChannel);
							pipeChannel	= null;
						}
					}
					disposed = true;
				} 
				finally 
				{
					base.Dispose (disposing);
				}
			}
		}

		#endregion

		#region Logging
		
		/// <summary>
		/// Method to add logger etc.
		/// </summary>
		private void InitializeLogging()
		{
			if (externalLogManager != null)
			{
				logManager.Source = String.Format("MMC ID {0} PID {1}", this.GetHashCode().ToString(), System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
				// Chaining forwards every internal entry to the external log service as well.
				logManager.NextLogManager = externalLogManager;
				logManager.Append("The external LogMananger was append to the internal Logmanager instance");
			}

			// Both resource libraries share this log manager so resource lookup problems are
			// logged in the same place.
			SnapIn.Configuration.Resources.Res.LogManager = this.logManager;
			LANSANIA.MMC.Library.Resources.Res.LogManager = this.logManager;
		}
		private void ShutDownLogging()
		{
			logManager.Flush();
		}
		#endregion

		#region Configuration
        private void LoadConfiguration()
        {
            StreamReader xmlRead = null;
            string fileResult;
            using (xmlRead = new StreamReader(fileName, Encoding.UTF8))
            {
                fileResult = xmlRead.ReadToEnd();
            }

            // Loaded settings are marked unchanged so a freshly read file does not count as
            // edited.
            configuration = ObjectXmlSerialization.DeserializeXmlToObject(new MMCConfiguration(), fileResult) as MMCConfiguration;
            configuration.Changed = false;
        }
        private void SaveConfiguration()
        {
            StreamWriter xmlWrite = null;
            string fileResult = ObjectXmlSerialization.SerializeObjectToXml(configuration);

            // The file is overwritten rather than appended to, and written as UTF-8 to match how
            // it is read back.
            using (xmlWrite = new StreamWriter(fileName, false, Encoding.UTF8))
            {
                xmlWrite.Write(fileResult);
                xmlWrite.Flush();
            }
        }
		#endregion
	}
    #endregion

}
