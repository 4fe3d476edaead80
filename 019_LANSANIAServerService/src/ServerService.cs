/*
 * Hosts the integration engine as a Windows service. Main hands one ServerService to the service
 * control manager. OnStart picks an instance name from the start arguments and creates
 * CoreExecution on a separate thread. A flag that is swapped atomically keeps two starts from
 * overlapping. Stop, pause and continue are passed on to the same core object. Each outcome is
 * written to the event log under the service name.
 */
using System.Configuration.Install;
using System.Threading;
using System.ServiceProcess;
using System.Diagnostics;

using LANSANIA.Server.Definition;
using LANSANIA.Server.Core;

namespace LANSANIA.Server.Service
{
    public class ServerService : System.ServiceProcess.ServiceBase
    {
        private CoreExecution core;
        
        private Thread serviceThread;
        /// <summary>
        /// 0 means idle and 1 means a start is in progress; OnStart sets it to 1 and ServiceStart
        /// sets it back to 0 when it finishes.
        /// </summary>
        private int starting;
        private string instanceName;

        private static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new ServerService() };
            // ServiceBase.Run blocks until the service stops, and it dispatches the control
            // requests to the On* overrides.
            ServiceBase.Run(ServicesToRun);
        }

        public ServerService()
        {
            this.ServiceName = "PRIDALIN2SrvSvc";
            this.CanShutdown = true;
            this.CanStop = true;
            this.CanPauseAndContinue = true;
            // Because AutoLog is off, the base class writes no start or stop entries;
            // WriteLogEntry writes its own messages instead.
            this.AutoLog = false;

            this.starting = 0;
        }

        protected override void OnStart(string[] args)
        {
            // Exchange returns the old value, so a result of 1 means another start already holds
            // the flag and this call backs off.
            if (1 == Interlocked.Exchange(ref starting, 1))
            {
                this.WriteLogEntry("Integration Services is already starting.");
                return;
            }
            
            if (null != this.core)
            {
                this.WriteLogEntry("Integration Services is still running.");
                return;
            }

            // The first start argument names the instance; with none, "PRIDALIN" is used.
            if (null != args && args.Length > 0)
            {
                instanceName = args[0];
            }
            else
            {
                instanceName = "PRIDALIN";
            }

            try
            {
                // Starting the core on its own thread lets OnStart return quickly. A failure then
                // shows up only in the event log and does not fail the start request.
                this.serviceThread = new Thread(new ThreadStart(this.ServiceStart));
                this.serviceThread.Name = "Service Start Thread";
                this.serviceThread.Start();
            }
            finally
            {
                base.OnStart(args);
            }
        }

        protected override void OnStop()
        {
            try
            {
                if (null != this.core)
                {
                    // A core whose state is None is not stopped; only a message is logged.
                    if (ExecutionState.None != this.core.State)
                    {
                        this.core.Stop();

                        // The core is dropped only when it has really reached Stopped, so a core
                        // that failed to stop is kept for a later attempt.
                        if(ExecutionState.Stopped == this.core.State)
                        {
                            this.core = null;
                            this.WriteLogEntry("Integration Services stopped successfully.");
                        }
                    }
                    else
                    {
                        this.WriteLogEntry("Integration Services could not be stopped successfully. Try again later.");
                    }
                }
            }
            catch
            {
                this.WriteLogEntry("Integration Services did not stop successfully.");
            }
            finally
            {
                base.OnStop();
            }
        }

        protected override void OnPause()
        {
            try
            {
                if (null != this.core)
                {
                    this.core.Suspend();
                }

                // This message is logged even when no core exists.
                this.WriteLogEntry("Integration Services paused successfully.");
            }
            finally
            {
                base.OnPause();
            }
        }

        protected override void OnContinue()
        { 
            try
            {
                if (null != this.core)
                {
                    this.core.Resume();
                }

                this.WriteLogEntry("Integration Services resumed successfully.");
            }
            finally
            {
                base.OnContinue();
            }
        }

        private void ServiceStart()
        {
            try
            {
                // A leftover core that is already stopped is discarded so that a new one is built
                // with the current instanceName.
                if (null != this.core && ExecutionState.Stopped == this.core.State)
                {
                    this.core = null;
                }

                if (null == this.core)
                {
                    this.core = new CoreExecution(this.instanceName);
                    this.core.Start();
                    this.WriteLogEntry("Integration Services started successfully.");
                }
            }
            catch
            {
                this.WriteLogEntry("Integration Services did not start successfully.");
            }
            finally
            {
                // Clearing the flag in finally lets a later OnStart go ahead, whether the start
                // worked or threw.
                Interlocked.Exchange(ref starting, 0);                
            }
        }

        private void WriteLogEntry(string message)
        {
            // The service name is used as the event source.
            EventLog.WriteEntry(this.ServiceName, message);
        }
    }
}
