/*
 * Installs the assembly as a Windows service that runs under the LocalSystem account and starts
 * automatically. The constructor builds a process installer and a service installer and adds both
 * to the Installers collection, so the base Installer runs them during install. Commit then opens
 * the service's key under HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services, writes a
 * Description value, and starts the service. Both steps depend on the service name set in the
 * constructor.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace LANSANIA.Server.Service
{
    /// <summary>
    /// RunInstaller(true) lets installer tools such as InstallUtil find this class and run it when
    /// the assembly is installed.
    /// </summary>
    [RunInstaller(true)]
    public class PRIDALIN2ServiceInstaller : Installer
    {
        private Container components = null;
        private ServiceProcessInstaller process;
        private ServiceInstaller serviceAdmin;

        public PRIDALIN2ServiceInstaller()
        {
            // This call is required by the Designer.
            InitializeComponent();

            process = new ServiceProcessInstaller();
            // LocalSystem gives the service process the built-in system account, so no user name
            // or password is asked for at install time.
            process.Account = ServiceAccount.LocalSystem;

            serviceAdmin = new ServiceInstaller();
            serviceAdmin.StartType = ServiceStartMode.Automatic;
            // This name must equal the ServiceName set in ServerService, because Commit uses it
            // both to find the registry key and to start the service.
            serviceAdmin.ServiceName = "PRIDALIN2SrvSvc";
            serviceAdmin.DisplayName = "Integration Services";

            Installers.Add(process);
            Installers.Add(serviceAdmin);
        }

        /// <summary>
        /// Commit runs only after every installer has finished installing, so the service's
        /// registry key already exists at this point.
        /// </summary>
        public override void Commit(IDictionary savedState)
        {
            try
            {
                Microsoft.Win32.RegistryKey system, spcCurrControlSet, spcCurrControlSetServices, spcServiceName;
                system = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("System");
                //                  HKEY_LOCAL_MACHINE\System
                spcCurrControlSet = system.OpenSubKey("CurrentControlSet");
                //                  HKEY_LOCAL_MACHINE\System\CurrentControlSet
                spcCurrControlSetServices = spcCurrControlSet.OpenSubKey("Services");
                //                  HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services
                spcServiceName = spcCurrControlSetServices.OpenSubKey(serviceAdmin.ServiceName, true);

                // The key was opened with write access, which SetValue needs; the Description text
                // is what the Services console shows for the service.
                spcServiceName.SetValue("Description", "Enables the Integration Services.");
                Parent.Context.LogMessage("Registry Key Added :");
                Parent.Context.LogMessage(spcServiceName.ToString());
            }
            catch(Exception ex)
            {
                // A registry failure is only logged and not rethrown, so the install still commits
                // and the service still starts.
                Parent.Context.LogMessage(ex.ToString());
            }
            finally
            {
                ServiceController newService = new ServiceController(serviceAdmin.ServiceName);
                // Start runs in finally, so the service is started even if writing the Description
                // failed; an exception from Start would leave Commit before base.Commit runs.
                newService.Start();
                base.Commit(savedState);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
