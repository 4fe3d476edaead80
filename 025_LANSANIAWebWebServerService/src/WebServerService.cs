using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Threading;
using LANSANIA.Web.WebServer.Server;
using LANSANIA.Web.WebServer.Service.Resources;

namespace LANSANIA.Web.WebServer.Service
{
    /// <summary>
    /// Windows Service for Lansania WebServer.
    /// </summary>
    public class WebServerService : ServiceBase
    {
        #region Fields

        private AisWebServer webServer = null;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Contructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WebServerService"/> class.
        /// </summary>
        public WebServerService() {
            this.InitializeComponent();
            // Copies the name that InitializeComponent just set, so the resource lookups can log
            // under the same event source as the service.
            Res.ServiceName = ServiceName;

        }
        #endregion

        #region Methods
        // The main entry point for the process
        /// <summary>
        /// Main.
        /// </summary>
        static void Main() {

            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new WebServerService() };

            // Blocks until the service control manager has stopped every service in the array.
            Run(ServicesToRun);
        }

        /// <summary>
        /// Used to specific validated services.
        /// </summary>
        private void InitializeComponent() {

            this.CanPauseAndContinue = true;
            this.CanShutdown = true;
            this.ServiceName = "PRIDALIN2WebSvc";
            this.AutoLog = false;

            this.CanStop = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Disposing.</param>
        protected override void Dispose(bool disposing) {

            if (disposing && components != null) {
                components.Dispose();
            }

            // disposal of ancestor resources
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handler for the Windows Service Start option.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected override void OnStart(string[] args) {
            // OnStart returns as soon as the thread is started, so the service reports running
            // before the web server is up; a start failure is only logged, and the service still
            // shows as running.
            try {
                // wrapping the ServiceStart method in a thread is the key to making the service start really fast,
                // it will just create the thread and then declare it started
                Thread startThread = new Thread(new ThreadStart(this.ServiceStart));
                startThread.Name = "StartThread";
                startThread.Start();
            }
            finally {
                base.OnStart(args);
            }
        }

        /// <summary>
        /// Handler for the Windows Service Pause option.
        /// </summary>
        protected override void OnPause() {

            try {
                // The start thread may not have assigned the server yet, or may have failed, so a
                // pause or continue that arrives early only logs success.
                if (this.webServer != null) {
                    this.webServer.Pause();
                }
                String result = Res.GetString("Service.Pause.Success");
                // These handlers have no catch, so an exception from the server or from the log
                // write propagates to the base class after the finally block runs.
                EventLog.WriteEntry(this.ServiceName, result);
            }
            finally {
                base.OnPause();
            }
        }

        /// <summary>
        /// Handler for the Windows Service Continue option.
        /// </summary>
        protected override void OnContinue() {

            try {
                if (this.webServer != null) {
                    this.webServer.Continue();
                }
                String result = Res.GetString("Service.Continue.Success");
                EventLog.WriteEntry(this.ServiceName, result);
            }
            finally {
                base.OnContinue();
            }
        }

        /// <summary>
        /// Handler for the Windows Service Shutdown option.
        /// </summary>
        protected override void OnShutdown() {

            try {
                if (this.webServer != null) {
                    this.webServer.Shutdown();
                }
                String result = Res.GetString("Service.Shutdown.Success");
                EventLog.WriteEntry(this.ServiceName, result);
            }
            finally {
                base.OnShutdown();
            }
        }

        /// <summary>
        /// Handler for the Windows Service Stop option.
        /// </summary>
        protected override void OnStop() {

            try {
                this.ServiceStop();
            }
            finally {
                base.OnStop();
            }
        }

        /// <summary>
        /// Does the actual starting, important this is in a separate method from OnStart to allow non-blocking start.
        /// </summary>
        private void ServiceStart() {
            String result;
            try {
                // Assigned before Start so Stop and Pause can reach the instance even if Start
                // then throws.
                this.webServer = new AisWebServer();
                this.webServer.Start();
                result = Res.GetString("Service.Start.Success");
                EventLog.WriteEntry(this.ServiceName, result);
            }
            catch {
                result = Res.GetString("Service.Start.Failure");
                EventLog.WriteEntry(this.ServiceName, result);
            }
        }

        /// <summary>
        /// Does the actual stopping and resource freeing.
        /// </summary>
        private void ServiceStop() {

            String result;
            try {
                // Null when the start thread has not run yet, so a stop that arrives that early
                // logs success without stopping anything.
                if (this.webServer != null) {
                    this.webServer.Stop();
                }
                result = Res.GetString("Service.Stop.Success");
                EventLog.WriteEntry(this.ServiceName, result);
            }
            catch {
                result = Res.GetString("Service.Stop.Failure");
                EventLog.WriteEntry(this.ServiceName, result);
            }
        }

        #endregion

    }

    /// <summary>
    /// Installer class for Lansania WebServer Service.
    /// </summary>
    [RunInstaller(true)]
    public class Pridalin2ServiceInstaller : Installer
    {
        // Private Components
        private System.ComponentModel.Container components = null;
        // Service installer for service process
        private ServiceProcessInstaller process;
        // Service installer for service
        private ServiceInstaller serviceAdmin;

        /// <summary>
        /// Initializes a new instance of the <see cref="Pridalin2ServiceInstaller"/> class.
        /// </summary>
        public Pridalin2ServiceInstaller() {

            InitializeComponent();

            // Create new service process installer
            this.process = new ServiceProcessInstaller();
            // set the privileges
            this.process.Account = ServiceAccount.LocalSystem;
            // Create new service installer
            serviceAdmin = new ServiceInstaller();
            // set the service start type
            serviceAdmin.StartType = ServiceStartMode.Automatic;
            // set the service name
            serviceAdmin.ServiceName = "PRIDALIN2WebSvc";
            serviceAdmin.DisplayName = "Integration Services Web Server";
            // Installers for process and service
            Installers.Add(process);
            Installers.Add(serviceAdmin);
        }

        #region Methods
        /// <summary>
        /// Commit the Service Installer.
        /// </summary>
        /// <param name="savedState">Saved State.</param>
        public override void Commit(IDictionary savedState) {

            try {
                Microsoft.Win32.RegistryKey LocalMachineKey;
                Microsoft.Win32.RegistryKey CurrentsetKey;
                Microsoft.Win32.RegistryKey ServicesKey;

                Microsoft.Win32.RegistryKey ServicePridalinKey;

                // Opens the key that the service installer created for this service, with write
                // access only at the last step, so the description can be added.
                LocalMachineKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("System");
                CurrentsetKey = LocalMachineKey.OpenSubKey("CurrentControlSet");
                ServicesKey = CurrentsetKey.OpenSubKey("Services");
                ServicePridalinKey = ServicesKey.OpenSubKey(this.serviceAdmin.ServiceName, true);

                // Any failure in the chain, including a missing key that makes the next call throw
                // a null reference exception, is only logged, so the install still commits.
                ServicePridalinKey.SetValue("Description", "Enables the Integration Services Web Server.");

                Parent.Context.LogMessage("Registry Key Added :");
                Parent.Context.LogMessage(ServicePridalinKey.ToString());
            }
            catch (Exception e) {
                Parent.Context.LogMessage(e.ToString());
            }
            finally {
                // Runs even when setting the description failed, so the service is started right
                // after install; an exception from Start here escapes Commit and skips
                // base.Commit.
                System.ServiceProcess.ServiceController sc = new ServiceController(this.serviceAdmin.ServiceName);
                sc.Start();
                base.Commit(savedState);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Disposing.</param>
        protected override void Dispose(bool disposing) {

            if (disposing && components != null) {
                components.Dispose();
            }

            // disposal of ancestor resources
            base.Dispose(disposing);
        }
        #endregion

        #region Code generated by the Component Designer
        /// <summary>
        /// Required method for Designer support.
        /// Used to instantiate components.
        /// </summary>
        private void InitializeComponent() {

            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
