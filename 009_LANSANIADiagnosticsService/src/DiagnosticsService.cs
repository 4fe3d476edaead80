/*
 * Runs the remoting dispatchers as a Windows service: Main hands one DiagnosticsService to the
 * service control manager, OnStart builds a DispatcherHost, which starts serving at once, and
 * OnStop or disposal shuts it down.
 */
using System;
using System.Diagnostics;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.Win32;

namespace LANSANIA.Diagnostics.Service
{
	class DiagnosticsService : ServiceBase
	{
		DispatcherHost dispatcherService;
		
		/// <summary> 
		/// The main entry point for the process
		/// </summary>
		static void Main(string[] args)
		{
			ServiceBase[] services;
			services = new ServiceBase[] {	new DiagnosticsService()	};
			ServiceBase.Run(services);
		}

		public DiagnosticsService()
		{
			ServiceName = "PRIDALIN2DiagSvc";
			CanPauseAndContinue = false;
			CanShutdown = true;
			Disposed += new EventHandler(PRIDALIN2Service_Disposed);
		}

		protected override void OnStart(string[] args)
		{
			// Turns off the base class's automatic start and stop log entries; the explicit
			// WriteEntry below records the event under the service name instead.
			AutoLog = false;
			try
			{
				dispatcherService = new DispatcherHost();
				EventLog.WriteEntry(ServiceName, "Integration Services Diagnostics started successfully.");
			}
			finally
			{
				// With no catch, an exception from DispatcherHost passes on after this call and
				// fails the start.
				base.OnStart (args);
			}
		}
		
		protected override void OnStop()
		{
			AutoLog = false;
			try
			{
				dispatcherService.StopDispatcher();
				EventLog.WriteEntry(ServiceName, "Integration Services Diagnostics stopped successfully.");
			}
			finally
			{
				base.OnStop();
			}
		}


		private void PRIDALIN2Service_Disposed(object sender, EventArgs e)
		{
			dispatcherService.StopDispatcher();
		}

	}
}
