/*
 * Installs the diagnostics Windows service. The constructor adds a process installer that runs it
 * as LocalSystem and a service installer that names it and sets manual start. After install,
 * Commit writes a Description value under the service's registry key and logs the result or any
 * exception through the parent installer's context.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.Win32;

namespace LANSANIA.Diagnostics.Service
{
	/// <summary>
	/// RunInstaller(true) lets the install utility find and run this installer in the assembly.
	/// </summary>
	[RunInstaller(true)]
	public class DiagnosticsInstaller : Installer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ServiceProcessInstaller process;
		private ServiceInstaller serviceAdmin;

		public DiagnosticsInstaller()
		{
			InitializeComponent();
			// instize the variables
			process= new ServiceProcessInstaller();
			process.Account=ServiceAccount.LocalSystem;
			serviceAdmin = new ServiceInstaller();
			serviceAdmin.StartType=ServiceStartMode.Manual;
			// Must match the ServiceName set in DiagnosticsService, because the service control
			// manager ties the installed entry to the running service by this name; Commit also
			// uses it to find the registry key.
			serviceAdmin.ServiceName="PRIDALIN2DiagSvc";
			serviceAdmin.DisplayName="Integration Services Diagnostics";
			Installers.Add(process);
			Installers.Add(serviceAdmin);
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
			// 
			// DiagnosticsInstaller
			// 

		}
		#endregion

        #region Overrides
        public override void Commit(System.Collections.IDictionary savedState)
        {
            try
            {
                RegistryKey keyLm = Registry.LocalMachine.OpenSubKey("System");
                RegistryKey keyCurControl = keyLm.OpenSubKey("CurrentControlSet");
                RegistryKey keyServices = keyCurControl.OpenSubKey("Services");
                // Only this last key is opened writable, which SetValue needs; if any key on the
                // path is absent, OpenSubKey returns null and the next call throws, which the
                // catch logs.
                RegistryKey servicekey = keyServices.OpenSubKey(this.serviceAdmin.ServiceName, true);
                servicekey.SetValue("Description", "Provides local and remoting service for event log messages issued by Integration Services.");
                Parent.Context.LogMessage("Registry Key Added :");
                Parent.Context.LogMessage(servicekey.ToString());
            }
            catch (Exception ex)
            {
                Parent.Context.LogMessage(ex.ToString());
            }
            finally
            {
                new ServiceController(this.serviceAdmin.ServiceName);
                // Runs in finally, so failing to write the description never stops the install
                // from committing.
                base.Commit(savedState);
            }
        }
        #endregion

    }
}
