/*
 * Runs a single-instance tray icon whose context menu mirrors an integration server reached over a
 * named-pipe remoting channel. The menu opens a manager form and an administration tool, starts or
 * stops a Windows service, starts processes and enables one-time schedules. Main takes a mutex,
 * then either saves a configuration from a path argument and exits, or builds SystrayStarter and
 * runs the message loop. GetCollaborations records each clickable item in the processes and
 * schedules tables that the click handlers read back. A polling thread swaps the icon and calls
 * Refresh, which rebuilds the menu on the UI thread.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Resources;
using System.Threading;
using System.ServiceProcess;
using System.Security.Permissions;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Diagnostics.Logging.Publishing;
using LANSANIA.Diagnostics.Base;
using LANSANIA.Remoting.Channels.Pipe;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Systray.Resources;

namespace LANSANIA.Systray
{
	/// <summary>
	/// Tray component that owns the icon, its context menu, the manager form and the polling
	/// thread; each rebuild clears the whole menu before adding items again.
	/// </summary>
	public class SystrayStarter : Component
	{
		/// <summary>
		/// The single instance created by Main, kept referenced for the life of the message loop.
		/// </summary>
		private static SystrayStarter starter;

		private BalloonNotifyIcon notifyIcon;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Every menu helper below inserts at position 0, so items appear in the reverse of the
		/// order in which they are added.
		/// </summary>
		private System.Windows.Forms.ContextMenu ctxSysTray;

		/// <summary>
		/// Replaced with a new instance on each refresh, and by the polling thread when its
		/// ServerService is null, so code reads this field rather than keeping its own reference.
		/// </summary>
		private ServerHandler serverHandler;
		private Hashtable collaborations;

		private string currentCollaboration;
		/// <summary>
		/// Prevents attaching the double-click handler twice: the constructor leaves it false when
		/// the server is unreachable, and Refresh_Click attaches the handler after a connected
		/// rebuild.
		/// </summary>
		private bool doubleClickSet = false;

		/// <summary>
		/// Created by the constructor; the click handlers recreate it only if it is null.
		/// </summary>
		internal SystrayForm form = null;

		internal Thread backgroundProcess = null;
		/// <summary>
		/// Cleared by ExitApplication; the polling loop checks it once per pass, after its sleep.
		/// </summary>
		private bool backgroundProcessEnabled = true;
		/// <summary>
		/// Polling interval in milliseconds; replaced by the configured RefreshTimeouts when that
		/// is above zero.
		/// </summary>
		private int backgroundThreadSleep = 10000;

		/// <summary>
		/// Re-entrance flag for Refresh_Click, so a refresh requested while one is running is
		/// dropped, not queued.
		/// </summary>
		private bool isRefreshing = false;
		/// <summary>
		/// Synchronization context of the UI thread, used by Refresh to run the rebuild there when
		/// the polling thread asks for it.
		/// </summary>
		private SynchronizationContext uiContext = null;

		/// <summary>
		/// Map from each process or schedule menu item to its "collaboration.name" string, filled
		/// by GetCollaborations and read by the click handlers.
		/// </summary>
		private Hashtable processes = null;
		private Hashtable schedules = null;
		/// <summary>
		/// Set only when this instance registered the pipe channel itself.
		/// </summary>
		private PipeChannel pipeChannel = null;

		/// <summary>
		/// Controller for the AIS2SrvSvc service, or null when no installed service has that name;
		/// null leaves out the start and stop menu items.
		/// </summary>
		private System.ServiceProcess.ServiceController serviceController;
		
		/// <summary>
		/// Runs the full parameterless setup first, then registers with the designer container.
		/// </summary>
		public SystrayStarter(IContainer container) : this()
		{
			//
			// Windows.Forms-Unterstützung für Class Designer
			//
			container.Add(this);
			processes = new Hashtable();
			schedules = new Hashtable();
		}

		/// <summary>
		/// Builds the icon and the first menu synchronously, so it has to run on the thread that
		/// will run the message loop.
		/// </summary>
		public SystrayStarter()
		{
			//
			// Erforderlich für die Windows.Forms-Klassenstruktur
			//
			InitializeComponent();

			//Load Icon
			notifyIcon.Icon = LANSANIA.Branding.BrandingResource_Icon_AIS_Disabled_Small.GetIcon();
			notifyIcon.Text = LANSANIA.Branding.BrandingResource_Systray_SystrayStarter_IntegrationServiceManager.GetString();
			backgroundProcessEnabled = true;
			//Fields		
			isRefreshing = false;
			processes = new Hashtable();
			schedules = new Hashtable();

			//Remoting
			InitializeRemoting(); 

			//Form		
			form = new SystrayForm();
			// Captured only after the form exists, because creating the first Windows Forms
			// control installs the UI synchronization context on this thread; before that Current
			// may be null and Refresh would run on the calling thread.
			uiContext = SynchronizationContext.Current;
		
			//Serives
			ServiceController[] allServices;
			try
			{
				allServices = ServiceController.GetServices();
			}
			catch (NotImplementedException)
			{
				// No service manager here (Mono): the controller is bound by name, and its commands
				// then say that they can't run on this system.
				allServices = new ServiceController[0];
				serviceController = new ServiceController("AIS2SrvSvc");
			}
			// On the normal path, if no installed service matches this exact name,
			// serviceController stays null.
			foreach (ServiceController service in allServices)
			{
				if (service.ServiceName == "AIS2SrvSvc")
				{
					serviceController = service;
					break;
				}
			}
        
			//Handler
			serverHandler = new ServerHandler();

			// Unreachable or unconfigured server: only the base items and, if the service exists,
			// a start item are shown. The early return skips the application items and the
			// double-click handler, which a later successful refresh adds.
			if (serverHandler.systrayConfig == null || serverHandler.serverState == ServerState.Disconnected)
			{
				SetMenuExitReset();
				if (serviceController != null)
				{
					MenuItemDivider();
					ServiceStartMenu();
				}
				return;
			}

			int CountCollaborations = serverHandler.ServerInfo.CollaborationReferenceInfos.Count;

			// With no collaborations the menu gets the base items and a stop item; otherwise the
			// collaboration submenu is also added above them.
			if (CountCollaborations.Equals(0))
			{
				SetMenuExitReset();
				MenuItemDivider();
				if (serviceController != null)
				{
					ServiceStopMenu();
					MenuItemDivider();
				}
			}
			else
			{
				SetMenuExitReset();
				MenuItemDivider();
				if (serviceController != null)
				{				
					ServiceStopMenu();
					MenuItemDivider();
				}
				GetCollaborations();
			}

			// Passing true when there are no collaborations hides the manager item and makes the
			// administrator item the default (bold) one.
			SetMenuAppItems(serverHandler.ServerInfo.CollaborationReferenceInfos.Count.Equals(0) == true);

			notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			doubleClickSet = true;			        
		}

		/// <summary>
		/// Registers the pipe remoting channel once per process; the name check avoids the
		/// exception ChannelServices throws when a channel name is registered twice.
		/// </summary>
		private void InitializeRemoting( )
		{
			if (System.Runtime.Remoting.Channels.ChannelServices.GetChannel("pipe") == null)
			{ 
				Hashtable table = new Hashtable();
				table.Add("pipe", "Auto");  
				pipeChannel = new PipeChannel(table, null, null); 
				System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(pipeChannel, false);
			}
		}

		public ServerHandler ServerHandler
		{
			get
			{
				return serverHandler;
			}
		}

		#region Designer support code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager res= new ResourceManager (typeof (SystrayStarter));
			this.notifyIcon = new LANSANIA.Systray.BalloonNotifyIcon(this.components);
			this.ctxSysTray = new System.Windows.Forms.ContextMenu();
			this.notifyIcon.ContextMenu = this.ctxSysTray;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(res.GetObject ("notifyIcon.Icon")));
			this.notifyIcon.Location = new System.Drawing.Point(122, 17);
			this.notifyIcon.Name = "notifyIcon";
			this.notifyIcon.TabIndex = 0;

		}
		#endregion

		/// <summary>
		/// Argument handling: "/n" starts the tray without opening the form; no argument starts it
		/// and opens the form; any other first argument is taken as a database path, whose
		/// configuration is read and saved, and the process then ends without a tray icon.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// create a mutex and try to get it
			Mutex systrayAlreadyRunningMutex = new Mutex(false, "LANSANIA.Systray");
			// A zero timeout makes WaitOne return at once; false means another process already
			// holds the named mutex.
			bool systrayAlreadyRunning = !systrayAlreadyRunningMutex.WaitOne(0, false);
			if (systrayAlreadyRunning)
			{
				MessageBox.Show(null,
					LANSANIA.Branding.BrandingResource_Systray_AlreadyRunning.GetString(),
					LANSANIA.Branding.BrandingResource_Systray_AlreadyRunning_Caption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}


			bool isNoStart = false;
			string databasePath = null;

			if (args.Length > 0)
			{
				if (Convert.ToString (args[0]) != "/n")
				{

					databasePath = Convert.ToString (args[0]);
					ServerHandler.ReadAndSaveConfiguration(databasePath);
				}
				else
				{
					isNoStart = true;
				}
				
			}
			
			
			if (isNoStart || args.Length == 0)
			{
				starter = new SystrayStarter();
				// Lets pending messages run so the icon appears before the form is opened.
				Application.DoEvents();
				if (!isNoStart)
				{
					// Opens the form as a double-click would, or the administrator tool when the
					// server reports no collaborations.
					starter.notifyIcon_DoubleClick(starter, null);
				}
				
				// The polling thread starts only after the first menu is built, since it reads
				// serverHandler and the captured UI context.
				starter.StartBackgroundProcess();
				Application.Run();
			}

			// When done with the mutex, release it
			systrayAlreadyRunningMutex.ReleaseMutex();
		}
		/// <summary>
		/// Disposing the icon first removes it from the tray at once. Join waits at most one
		/// second; the thread may still be inside a sleep of several seconds, but as a background
		/// thread it does not keep the process alive.
		/// </summary>
		private void ExitApplication()
		{
			notifyIcon.Dispose();
			backgroundProcessEnabled = false;
			if (backgroundProcess != null)
			{
				backgroundProcess.Join(1000);
				backgroundProcess = null;
			}
			Application.Exit();
		}
		/// <summary>
		/// Disposing the container also disposes the tray icon created in InitializeComponent.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Context Menu Methodes
		/// <summary>
		/// Adds About, Exit and Refresh, each at position 0, so they read Refresh, Exit, About from
		/// top to bottom, and everything added afterwards lands above them.
		/// </summary>
		private void SetMenuExitReset()
		{			
			MenuItem miReset = new MenuItem (Res.GetString("About", this));
			miReset.Index = 0;
			miReset.Click += new System.EventHandler(miAbout_Click);
			ctxSysTray.MenuItems.Add(0, miReset);

			MenuItem miSeperator = new MenuItem (Res.GetString("Exit", this));
			miSeperator.Index = 1;
			miSeperator.Click += new System.EventHandler(miExit_Click);
			ctxSysTray.MenuItems.Add(0, miSeperator);
            
			MenuItem miExit;
			miExit = new MenuItem (Res.GetString("Refresh", this));
			miExit.Index = 2;
			miExit.Click += new System.EventHandler(Refresh_Click);
			ctxSysTray.MenuItems.Add(0,miExit);
			
		}

		/// <summary>
		/// The text "-" is what makes a MenuItem draw as a separator line.
		/// </summary>
		private void MenuItemDivider()
		{
			MenuItem miSeperator = new MenuItem ("-");
			ctxSysTray.MenuItems.Add(0, miSeperator);
		}

		private void ServiceStartMenu()
		{
			MenuItem miService = new MenuItem (LANSANIA.Branding.BrandingResource_Systray_StartService.GetString());		
			miService.Click += new System.EventHandler(ServiceStartClick);
			ctxSysTray.MenuItems.Add(0, miService);
		}

		private void ServiceStopMenu()
		{
			MenuItem miService = new MenuItem (LANSANIA.Branding.BrandingResource_Systray_StopService.GetString());		
			miService.Click += new System.EventHandler(ServiceStopClick);
			ctxSysTray.MenuItems.Add(0, miService);			
		}

		/// <summary>
		/// Adds the manager item unless it is hidden, then the administrator item, both at position
		/// 0, so the administrator item ends on top.
		/// </summary>
		private void SetMenuAppItems(bool hideISManagerItem)
		{
			MenuItem miApp;

			if (!hideISManagerItem)
			{
				miApp = new MenuItem (LANSANIA.Branding.BrandingResource_Systray_SystrayStarter_IntegrationServiceManager.GetString());
				miApp.Click += new System.EventHandler(notifyIcon_DoubleClick);
				miApp.Index = 3;
				miApp.DefaultItem = true;
				ctxSysTray.MenuItems.Add(0, miApp);
			}

			miApp = new MenuItem (LANSANIA.Branding.BrandingResource_Systray_SystrayStarter_IntegrationServiceAdministrator.GetString());
			miApp.Click += new System.EventHandler(this.MMC_Click);
			miApp.Index = 4;
			miApp.DefaultItem = hideISManagerItem;
			ctxSysTray.MenuItems.Add(0, miApp);
		}

		/// <summary>
		/// True when at least one process of the collaboration is configured; used only to decide
		/// whether to add the Processes heading.
		/// </summary>
		private bool ExistAnyConfiguredProcessInfo(CollaborationInfo collaborationInfo)
		{
			foreach (ProcessInfo processInfo in collaborationInfo.ProcessInfos)
			{
				if (processInfo.IsConfigured)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when a schedule is disabled with recurrence Once, the same test GetCollaborations
		/// uses to list schedules, so the Schedules heading appears exactly when at least one
		/// schedule item follows.
		/// </summary>
		private bool ExistAnyConfiguredScheduleInfo(CollaborationInfo collaborationInfo)
		{
			foreach (ScheduleInfo scheduleInfo in collaborationInfo.ScheduleInfos)
			{
				if (scheduleInfo != null && scheduleInfo.Enabled == false && scheduleInfo.Recurrence == ScheduleInfo.RecurrenceType.Once)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds a Collaborations submenu with one entry per collaboration reference, each holding
		/// its listed schedules and processes; any collaboration that is not running is started
		/// here. Nothing is added when CheckServer fails or there are no references.
		/// </summary>
		private void GetCollaborations()
		{
			MenuItem miCollaborations = null;
			MenuItem miCollaboration = null;
			MenuItem miProcess = null;
			MenuItem miSchedule = null;
			MenuItem miSeperator = null;

			collaborations = new Hashtable();

			if (serverHandler.CheckServer(false))
			{
				if (!serverHandler.ServerInfo.CollaborationReferenceInfos.Count.Equals(0))
				{
                    miCollaborations =
                        new MenuItem(Res.GetString("MenuItem.Collaborations"));
					miCollaborations.Index = 2;
					ctxSysTray.MenuItems.Add(0, miCollaborations);

					//Seperator
					MenuItemDivider();

					//Collaborations
					processes.Clear();
					schedules.Clear();
					foreach (CollaborationReferenceInfo collaborationReferenceInfo in serverHandler.ServerInfo.CollaborationReferenceInfos)
					{
						try
						{
							ICollaborationService collaborationService = serverHandler.ServerService.GetCollaboration(collaborationReferenceInfo.Name);
							if (collaborationService.ExecutionState != ExecutionState.Running)
							{
								collaborationService.Start();
							}
							// The service is stored on the reference, but an existing
							// CollaborationInfo there is kept; the menu itself is built from the
							// freshly fetched info.
							collaborationReferenceInfo.Service = collaborationService;
							ICollaborationInfoServices collaborationInfoServices = collaborationService.CollaborationInfoServices;
							CollaborationInfo collaborationInfo = collaborationInfoServices.GetCollaborationInfo();
							if (collaborationReferenceInfo.CollaborationInfo == null)
							{
								collaborationReferenceInfo.CollaborationInfo = collaborationInfo;
							}


							// The entry text is the display name, which collaborationItem_Click
							// later passes to the form to pick a tab.
							miCollaboration = new MenuItem(collaborationInfo.DisplayName);
							miCollaboration.Click += new System.EventHandler(this.collaborationItem_Click);
							miCollaborations.MenuItems.Add(miCollaboration);
							if (collaborationInfo != null && miCollaboration != null)
							{

								#region Schedules
								//Schedules
								if (ExistAnyConfiguredScheduleInfo(collaborationInfo))
								{
									miSeperator = new MenuItem(Res.GetString("MenuItem.Schedules"));
									// DefaultItem only draws the heading in bold; it has no click
									// handler.
									miSeperator.DefaultItem = true;
									miCollaboration.MenuItems.Add(miSeperator);

									miSeperator = new MenuItem("-");
									miCollaboration.MenuItems.Add(miSeperator);
								}
								foreach (ScheduleInfo scheduleInfo in collaborationInfo.ScheduleInfos)
								{
									// Only disabled one-time schedules are listed; clicking one
									// enables it in scheduleItem_Click, so it drops out of the
									// list at the next rebuild.
									if (scheduleInfo != null && scheduleInfo.Enabled == false && scheduleInfo.Recurrence == ScheduleInfo.RecurrenceType.Once)
									{
										miSchedule = new MenuItem(scheduleInfo.DisplayName);
										miSchedule.Click += new System.EventHandler(this.scheduleItem_Click);
										// Items are keyed by the menu item itself (its handle is
										// 0 under Mono), and the click handler looks up the
										// same item. The value is
										// "collaboration.schedule", for example "Orders.Nightly".
										schedules.Add(miSchedule, string.Concat(collaborationInfo.Name, '.', scheduleInfo.Name));
										miCollaboration.MenuItems.Add(miSchedule);
									}
								}
								#endregion

								// A separator between the two groups only when both headings are
								// added.
								if (ExistAnyConfiguredScheduleInfo(collaborationInfo) && ExistAnyConfiguredProcessInfo(collaborationInfo))
								{
									miSeperator = new MenuItem("-");
									miCollaboration.MenuItems.Add(miSeperator);
								}


								#region Processes
								//Processes
								if (ExistAnyConfiguredProcessInfo(collaborationInfo))
								{
									miSeperator = new MenuItem(Res.GetString("MenuItem.Processes"));
									miSeperator.DefaultItem = true;
									miCollaboration.MenuItems.Add(miSeperator);

									miSeperator = new MenuItem("-");
									miCollaboration.MenuItems.Add(miSeperator);
								}
								foreach (ProcessInfo processInfo in collaborationInfo.ProcessInfos)
								{
									// A process item needs to be configured, referencing, and
									// executable via schedule according to ProcessInfoHelper.
									if (processInfo.IsConfigured && processInfo.IsReferencing && ProcessInfoHelper.IsExecutableViaSchedule(processInfo))
									{
										miProcess = new MenuItem(processInfo.DisplayName);
										miProcess.Click += new System.EventHandler(this.processItem_Click);
										processes.Add(miProcess, string.Concat(collaborationInfo.Name, '.', processInfo.Name));
										miCollaboration.MenuItems.Add(miProcess);
									}
								}
								#endregion
							}
						}
						catch (Exception exc)
						{
							// Logged per collaboration, so one failing collaboration leaves
							// whatever entries it already added and the loop continues with the
							// next.
							serverHandler.LogError(exc, EventLogEntryType.Error);

						}
					}
				}
			}
		}

		#endregion

		#region Events Handler/Methodes

		//Refresh
		public void Refresh()
		{
			// Send blocks the caller until Refresh_Click has finished on the UI thread, so the
			// polling thread continues with the rebuilt menu; without a captured context the
			// rebuild runs on the caller's thread.
			if (uiContext != null)
			{
				uiContext.Send(delegate { Refresh_Click(this, null); }, null);
				return;
			}
			Refresh_Click(this, null);
		}

		/// <summary>
		/// Rebuilds the whole menu from a new ServerHandler, with the same branches as the
		/// constructor, except that the unreachable case is detected by ServerInfo being null,
		/// while the application items depend on configuration and connection state.
		/// </summary>
		private void Refresh_Click(object sender, EventArgs e) 
		{			
			if (!isRefreshing)
			{
				try
				{
					isRefreshing = true;
					// The menu is rebuilt from scratch each time, and the item maps are cleared
					// inside GetCollaborations.
					ctxSysTray.MenuItems.Clear();
					
					// The new handler rereads the server state and replaces the one the polling
					// thread also reads.
					serverHandler = new ServerHandler ();
					
					if (serverHandler.ServerInfo == null)
					{
						SetMenuExitReset();
						if (serviceController != null)
						{
							MenuItemDivider();
							ServiceStartMenu();
						}
					}
					else if (serverHandler.ServerInfo.CollaborationReferenceInfos.Count.Equals(0))
					{
						SetMenuExitReset();
						MenuItemDivider();
						if (serviceController != null)
						{
							ServiceStopMenu();
							MenuItemDivider();
						}
					}
					else
					{
						SetMenuExitReset();
						MenuItemDivider();
						if (serviceController != null)
						{
							ServiceStopMenu();
							MenuItemDivider();
						}
						GetCollaborations();
					}

					if (serverHandler.systrayConfig != null && serverHandler.serverState != ServerState.Disconnected)
					{
						this.SetMenuAppItems(serverHandler.ServerInfo.CollaborationReferenceInfos.Count.Equals(0) == true);
						if (!doubleClickSet)
						{							
							notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
							doubleClickSet = true;
						}
					}

					if (form != null)
					{
						// The polling thread disables the context menu around its own refreshes,
						// so those skip reloading the form, while a refresh from the menu reloads
						// a visible form.
						if (form.Visible && notifyIcon.ContextMenuEnabled)
						{
							form.Enabled = true;
							form.Initialize();
							form.Activate();
						}
					}
				}
				catch(Exception exc)
				{
					// Errors are logged and the flag is still cleared below, so later refreshes
					// can run.
					serverHandler.LogError(exc, EventLogEntryType.Error);
				}
				isRefreshing = false;
			}
		}

		

		/// <summary>
		/// Opens the form on the tab named by the clicked item's text, giving the form a
		/// back-reference to this component if it has none.
		/// </summary>
		private void collaborationItem_Click(object sender, System.EventArgs e) 
		{
			MenuItem mi = sender as MenuItem;
			if (mi != null)
			{
				string sCollaborationName = mi.Text;
				if (form == null)
				{
					form = new SystrayForm();
				}
				if (form.systrayStarter == null)
				{
					form.systrayStarter = this;
				}
				

				form.Show(this);
				form.ShowTabControl(sCollaborationName);
			}
		}

		private void miExit_Click(object sender, System.EventArgs e) 
		{
			ExitApplication();
		}

		private void miAbout_Click(object sender, System.EventArgs e) 
		{
			AboutForm f = new AboutForm ();
			f.Show ();
		}
		/// <summary>
		/// When the server is reachable but has no collaborations, the administrator tool opens
		/// instead; if CheckServer fails, the form is shown anyway.
		/// </summary>
		private void notifyIcon_DoubleClick(object sender, System.EventArgs e) 
		{
			if (serverHandler.CheckServer(false))
			{
				int countCollaborations = serverHandler.ServerInfo.CollaborationReferenceInfos.Count;
				if (countCollaborations.Equals(0))
				{
					NoCollaboration_Click(sender, e);
					return;
				}
			}

			if (form == null)
			{
				form = new SystrayForm ();	
			}
			form.Show(this);
		}

		private void MMC_Click(object sender, System.EventArgs e)
		{
			OpenMMC();
		}

		/// <summary>
		/// Checks the directory, then the file, each with its own message, before starting MMCPath;
		/// any exception in the try, including one from Process.Start, is shown with the path and
		/// the error text.
		/// </summary>
		private void OpenMMC()
		{
			string exe = serverHandler.systrayConfig.MMCPath;
			try
			{
				if (!System.IO.Directory.Exists (System.IO.Path.GetDirectoryName(exe)))
				{
					string sMessageBoxMessage = LANSANIA.Systray.Resources.Res.GetString ("DirectoryNotExists");
					sMessageBoxMessage = string.Format (sMessageBoxMessage, System.IO.Path.GetDirectoryName(exe));
					string sMessageBoxTitle = LANSANIA.Systray.Resources.Res.GetString ("DirectoryNotExists.caption");
					MessageBox.Show(
						null, 
						sMessageBoxMessage, 
						sMessageBoxTitle, 
						MessageBoxButtons.OK,  
						MessageBoxIcon.Exclamation);
					return;
				}
				else if (!System.IO.File.Exists (exe))
				{
					string sMessageBoxMessage = LANSANIA.Systray.Resources.Res.GetString ("FileNotExists");
					sMessageBoxMessage = string.Format (sMessageBoxMessage, exe);
					string sMessageBoxTitle = LANSANIA.Systray.Resources.Res.GetString ("FileNotExists.caption");
					MessageBox.Show(
						null, 
						sMessageBoxMessage, 
						sMessageBoxTitle, 
						MessageBoxButtons.OK,  
						MessageBoxIcon.Exclamation);
					return;
				}

				Process.Start(exe);
			}
			catch(Exception exc)
			{
				string sMessageBoxMessage = LANSANIA.Branding.BrandingResource_Systray_SystrayStarter_ErrorStartingMMC.GetString(exe, exc.Message);
				string sMessageBoxTitle = LANSANIA.Branding.BrandingResource_Systray_SystrayStarter_ErrorStartingMMC_caption.GetString();
				MessageBox.Show (
					null, 
					sMessageBoxMessage, 
					sMessageBoxTitle, 
					MessageBoxButtons.OK,  
					MessageBoxIcon.Exclamation);
			}
		}

		private void NoCollaboration_Click(object sender, System.EventArgs e)
		{
			OpenMMC();
		}
		private void menuItem_Click(object sender, System.EventArgs e) 
		{
			MenuItem mi;
			mi = sender as MenuItem;
			if (mi != null)
			{
				mi.DefaultItem = true;
				currentCollaboration = mi.Text;
			}
		}
		/// <summary>
		/// NotImplementedException from the service controller, as under Mono, becomes a warning
		/// naming the service; other Start failures are logged inside StartIntegrationServices.
		/// </summary>
		private void ServiceStartClick(object sender, System.EventArgs e) 
		{
			try
			{
				StartIntegrationServices();
			}
			catch (NotImplementedException)
			{
				MessageBox.Show(null, string.Format(Res.GetString("ServiceNotAvailable", this), "AIS2SrvSvc"),
					LANSANIA.Branding.BrandingResource_Systray_StartService.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ServiceStopClick(object sender, System.EventArgs e) 
		{
			try
			{
				StopIntegrationServices();
			}
			catch (NotImplementedException)
			{
				MessageBox.Show(null, string.Format(Res.GetString("ServiceNotAvailable", this), "AIS2SrvSvc"),
					LANSANIA.Branding.BrandingResource_Systray_StopService.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Starts the process asynchronously through the spooler with "Start" as the second
		/// argument. The stored value is split at every dot and only the first two parts are used,
		/// so "Orders.Import" gives collaboration "Orders" and process "Import". A missing map
		/// entry or a server error lands in the catch, which logs and rebuilds the menu.
		/// </summary>
		private void processItem_Click(object sender, System.EventArgs e) 
		{
			MenuItem mi;
			mi = sender as MenuItem;
			if (mi != null)
			{
				try
				{
					string processFullName = processes[mi] as string;
					string collaborationName = processFullName.Split('.')[0];
					string processName = processFullName.Split('.')[1];
					ICollaborationService collaborationService = serverHandler.ServerService.GetCollaboration(collaborationName);
					collaborationService.SpoolerServices.ExecuteProcessAsynch(processName, "Start", null);
				}
				catch (Exception exc)
				{
					serverHandler.LogError(exc, EventLogEntryType.Error);
					Refresh();
				}
			}
		}

		/// <summary>
		/// Rereads the schedule from the server, sets it enabled with recurrence Once and writes it
		/// back under its own name. Once enabled it fails the listing test, so it disappears from
		/// the menu at the next rebuild. Errors are logged and trigger a rebuild.
		/// </summary>
		private void scheduleItem_Click(object sender, System.EventArgs e) 
		{
			MenuItem mi;
			mi = sender as MenuItem;
			if (mi != null)
			{
				try
				{
					string scheduleFullName = schedules[mi] as string;
					string collaborationName = scheduleFullName.Split('.')[0];
					string scheduleName = scheduleFullName.Split('.')[1];
					ICollaborationService collaborationService = serverHandler.ServerService.GetCollaboration(collaborationName);
					ScheduleInfo scheduleInfo = collaborationService.ScheduleInfoServices.GetScheduleInfo(scheduleName);
					scheduleInfo.Enabled = true;
					scheduleInfo.Recurrence = ScheduleInfo.RecurrenceType.Once;
					scheduleInfo = collaborationService.ScheduleInfoServices.UpdateScheduleInfo(scheduleInfo.Name, scheduleInfo);
				}
				catch (Exception exc)
				{
					serverHandler.LogError(exc, EventLogEntryType.Error);
					Refresh();
				}
			}
		}
		#endregion

		#region BackgroundProcess
		/// <summary>
		/// Sets the polling interval from the configuration and starts the polling thread as a
		/// background thread, so it does not keep the process alive after Application.Exit.
		/// </summary>
		private void StartBackgroundProcess()
		{
			try
			{
				// reading of refresh timeout
				if (serverHandler.systrayConfig != null && serverHandler.systrayConfig.RefreshTimeouts > 0)
				{
					backgroundThreadSleep = serverHandler.systrayConfig.RefreshTimeouts;
				}
				backgroundProcess = new Thread(new ThreadStart(threadBackgroundProcessCall));
                backgroundProcess.Name = "SystrayStarterBackgroundThread";
                backgroundProcess.IsBackground = true;
				backgroundProcess.Start();  
			}
			catch (Exception exc)
			{			
				serverHandler.LogError(exc, EventLogEntryType.Error);
				MessageBox.Show(exc.Message, Res.GetString("BackgroundProcess", this), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		/// <summary>
		/// Polls after each sleep and acts on state changes. Worked case: old is Running, now
		/// Stopped; if the server process still exists, isExit is true, the menu stays disabled
		/// after the refresh and old is forced to Stopping, so the next pass repeats the check;
		/// once the process is gone the menu is re-enabled and the disabled icon set.
		/// </summary>
		private void threadBackgroundProcessCall()
		{
			ServerState old = ServerState.Disconnected;
			bool isExit = false;
			while(backgroundProcessEnabled)
			{
				Thread.Sleep(backgroundThreadSleep);
				// A handler without a server service is replaced, so each pass retries the
				// connection.
				if (serverHandler.ServerService == null)
				{
                    serverHandler = new ServerHandler();
				}
			    // CheckServer updates serverState, which the switch reads; its return value is not
			    // needed here.
			    serverHandler.CheckServer(false);
				// States not listed below leave the icon and menu unchanged for this pass.
				switch(serverHandler.serverState)
				{
					case ServerState.Disconnected:
					case ServerState.Paused:
					case ServerState.Stopped:
						if (old == ServerState.Running || old == ServerState.Stopping)
						{
							isExit = CheckWhetherServerIsRunning();
							// Disabled during the refresh so Refresh_Click does not reload the
							// form, and kept disabled while the server process is still present.
							notifyIcon.ContextMenuEnabled = false;
							Refresh();
							if (!isExit)
							{
								notifyIcon.ContextMenuEnabled = true;
							}
						}
						if (!isExit)
						{
                            notifyIcon.Icon = LANSANIA.Branding.BrandingResource_Icon_AIS_Disabled_Small.GetIcon();
							notifyIcon.Text = LANSANIA.Branding.BrandingResource_Systray_SystrayStarter_IntegrationServiceManager.GetString();
						}
						break;
					case ServerState.Running:
						isExit = false;
						// Any transition into Running, at startup or after a stop, rebuilds the
						// menu once.
						if (old != ServerState.Running)
						{
							notifyIcon.ContextMenuEnabled = false;
							Refresh();
							notifyIcon.ContextMenuEnabled = true;
						}
                        notifyIcon.Icon = LANSANIA.Branding.BrandingResource_Icon_AIS_Small.GetIcon();
						notifyIcon.Text = LANSANIA.Branding.BrandingResource_Systray_SystrayStarter_IntegrationServiceManager.GetString();
						break;
				}
				// Records this pass's state for the next one, with Disconnected when there is no
				// handler.
				old = ServerState.Disconnected;
				if (serverHandler != null)
				{
					old = serverHandler.serverState;
				}

				if (isExit)
				{
					old = ServerState.Stopping;
				}
			}
		}
		#endregion BackgroundProcess

		#region Integrationsvice
		/// <summary>
		/// Refresh rereads the status, which ServiceController otherwise caches. Only a stopped
		/// service is started; a failed Start is logged and the controller is replaced by a new one
		/// bound to the same name.
		/// </summary>
		private void StartIntegrationServices()
		{
			if (serviceController != null)
			{			
				serviceController.Refresh();
				if (serviceController.Status.Equals(ServiceControllerStatus.Stopped))
				{
					try
					{
						serviceController.Start();
					}
					catch (Exception exc)
					{
						serverHandler.LogError(exc, EventLogEntryType.Error);
						serviceController = new ServiceController("AIS2SrvSvc");
					}
				}
			}
		}

		/// <summary>
		/// Stops the service in every status other than Stopped, including pending ones; failures
		/// are handled as in StartIntegrationServices.
		/// </summary>
		private void StopIntegrationServices()
		{
			if (serviceController != null)
			{
				serviceController.Refresh();
				if (serviceController.Status != ServiceControllerStatus.Stopped)
				{
					try
					{
						serviceController.Stop();					
					}
					catch (Exception exc)
					{
						serverHandler.LogError(exc, EventLogEntryType.Error);
						serviceController = new ServiceController("AIS2SrvSvc");
					}
				}
			}
		}

		/// <summary>
		/// Reports whether any process named LANSANIA.Server.Service exists; lookup errors are
		/// logged and count as not running.
		/// </summary>
		private bool CheckWhetherServerIsRunning()
		{
			try
			{
				Process [] processes = Process.GetProcessesByName("LANSANIA.Server.Service");
				foreach (Process sm in processes)
				{
					if (sm.ProcessName == "LANSANIA.Server.Service")
					{
						return true;
					}
				}
			}
			catch(Exception exc)
			{
				serverHandler.LogError(exc, EventLogEntryType.Error);
			}
			return false;
		}
		#endregion Integrationservice
	}

	/// <summary>
	/// Serializable tray settings; the constructor supplies every default, so a new instance is
	/// usable without a stored file.
	/// </summary>
	[Serializable]
	public class SystrayConfig
	{
		public const string configName = "Systray.xml";
		
		string port;
		string serverURI;
		string hostName;
		string instanceName;
		string mmcPath;
		int refreshTimeout;
		bool useExternalDispatcher;
		string externalDispatcher;
		string externalPublisherName;
		string externalPublisherType;
		string externalPublisherAssembly;
		string externalPublisherConfig;
		bool logToEventLog;

		private string useCultureInfo;

		public SystrayConfig()
		{
			// The external dispatcher setting starts as the configuration string of a new
			// DispatcherConfiguration.
			DispatcherConfiguration storedDispatcherConfiguration = new DispatcherConfiguration();
			externalDispatcher = storedDispatcherConfiguration.GetConfiguration ();
			MMCPath = "";
			Port = "9312";
			HostName = "localhost";
			ServerURI = "Server.Configuration";
			InstanceName = "AIS";
			// Matches the polling default in SystrayStarter, which ignores values of zero or less.
			RefreshTimeouts = 10000;
					
			UseExternalDispatcher = false;
			LogToEventLog = false;
			externalPublisherName = "External Logging";
			externalPublisherType = "LANSANIA.Diagnostics.Logging.Publishing.LogFilePublisher";
			externalPublisherAssembly = "LANSANIA.Diagnostics";
			// Defaults to the UI culture of the thread that creates the instance.
			useCultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
			// Default external log: a LogFilePublisher writing under .\Log, stored as the string
			// GetConfiguration returns; MaxFileSize 2097152 is 2 × 1024 × 1024.
			LogFilePublisherConfig logFilePublisherConfig = new LogFilePublisherConfig();
			logFilePublisherConfig.FlushAfterEntries = 10;
			logFilePublisherConfig.LevelFilter = LogLevel.XMLDefault;
			logFilePublisherConfig.MaxFiles = 7;
			logFilePublisherConfig.MaxFileSize = 2097152L;
			logFilePublisherConfig.SourceFilter = string.Empty;
			logFilePublisherConfig.Url = @".\Log\ExternalLog.txt";
			externalPublisherConfig = logFilePublisherConfig.GetConfiguration();

		}

		/// <summary>
		/// Setting the value also switches the current thread's UI culture; an unknown culture name
		/// throws from the CultureInfo constructor before the stored value changes.
		/// </summary>
		public string GetCultureInfo
		{
			get
			{
				return useCultureInfo;
			}
			set
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture
					= new System.Globalization.CultureInfo(value);
				useCultureInfo = value;
			}
		}
		public string Port
		{
			get
			{
				return port;
			}
			set
			{
				port = value;
			}
		}
		public string ServerURI
		{
			get
			{
				return serverURI;
			}
			set
			{
				serverURI = value;
			}
		}
		public string HostName
		{
			get
			{
				return hostName;
			}
			set
			{
				hostName = value;
			}
		}
		public string InstanceName
		{
			get
			{
				return instanceName;
			}
			set
			{
				instanceName = value;
			}
		}
		public string MMCPath
		{
			get
			{
				return mmcPath;
			}
			set
			{
				mmcPath = value;
			}
		}
		/// <summary>
		/// Polling interval in milliseconds, passed to Thread.Sleep by SystrayStarter.
		/// </summary>
		public int RefreshTimeouts
		{
			get
			{
				return refreshTimeout;
			}
			set
			{
				refreshTimeout = value;
			}
		}

		public bool UseExternalDispatcher
		{
			get
			{
				return this.useExternalDispatcher;
			}
			set
			{
				this.useExternalDispatcher = value;
			}
		}

		public string ExternalDispatcher
		{
			get
			{
				return this.externalDispatcher;
			}
			set
			{
				this.externalDispatcher = value;
			}
		}

		public string ExternalPublisherName
		{
			get
			{
				return this.externalPublisherName;
			}
			set
			{
				this.externalPublisherName = value;
			}
		}

		public string ExternalPublisherType
		{
			get
			{
				return this.externalPublisherType;
			}
			set
			{
				this.externalPublisherType = value;
			}
		}

		public string ExternalPublisherAssembly
		{
			get
			{
				return this.externalPublisherAssembly;
			}
			set
			{
				this.externalPublisherAssembly = value;
			}
		}

		public string ExternalPublisherConfig
		{
			get
			{
				return externalPublisherConfig;
			}
			set
			{
				externalPublisherConfig = value;
			}
		}

		public bool LogToEventLog
		{
			get
			{
				return logToEventLog;
			}
			set
			{
				logToEventLog = value;
			}
		}

	}

}
