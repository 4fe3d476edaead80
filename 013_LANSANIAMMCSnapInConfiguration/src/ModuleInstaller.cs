/*
 * Registers the snap-in assembly for COM on install and unregisters it on uninstall;
 * RunInstaller(true) lets installer tools pick up this class.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Configuration.Install;

namespace LANSANIA.MMC.SnapIn.Configuration
{
	[RunInstaller(true)]
	public class ModuleInstaller : Installer
	{
		public override void Install(IDictionary stateSaver)
		{
			base.Install (stateSaver);
			Parent.Context.LogMessage("Inter COM registering SnapIn");
			RegistrationServices regsrv = new RegistrationServices();
			// SetCodeBase records the assembly's file location so COM can load it from there; a
			// false result aborts the install with InstallException.
			if(!regsrv.RegisterAssembly(this.GetType().Assembly, AssemblyRegistrationFlags.SetCodeBase))
			{
				Parent.Context.LogMessage("Failed To Register for COM");
				throw new InstallException("Failed To Register for COM");
			}
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall (savedState);
			RegistrationServices regsrv = new RegistrationServices();
			if(!regsrv.UnregisterAssembly(this.GetType().Assembly))
			{
				throw new InstallException("Failed To Unregister for COM");
			}
		
		}
	}
}
