using System;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition;

namespace LANSANIA.Server.Console
{
    /// <summary>
    /// This class implements a console interface to an execution instance. The instance
    /// and any exceptions will be displayed on this console.
    /// </summary>
    class AisConsole
    {
        static CoreExecution core;
        static bool stopRequested = false;
        static bool machineReadableOutput = false;
        static bool externalShutdown = false;

        /// <summary>
        /// Main entry point of the console application.
        /// </summary>
        /// <param name="args">The command line arguments.</param>
        /// <returns>An execution code on return. 0 means everything was ok, 255 indicates
        /// bad arguments and 1 means an exception was thrown.</returns>
        [MTAThread]
        static int Main(string[] args)
        {
            String instanceName = "AIS";
            bool wait = false;

            stopRequested = false;

            try
            {
                machineReadableOutput = false;
                externalShutdown = false;

                // first check parameters
                for (int i = 0; i < args.Length; i++)
                {
                    // Null or empty arguments are skipped.
                    if (args[i] != null && args[i].Length > 0)
                    {
                        // if it's a switch ...
                        if (args[i][0] == '/')
                        {
                            // Matching is exact and case-sensitive, so "/m" reaches the default
                            // branch and returns 255.
                            switch (args[i])
                            {
                                // machinereadable => write status information to STDERR
                                case "/M":
                                    machineReadableOutput = true;
                                    // continue skips the instance name assignment below for
                                    // switches.
                                    continue;
                                case "/ES":
                                    // external shutdown => don't wait for console input to shutdown
                                    externalShutdown = true;
                                    continue;
                                // show help
                                case "/H":
                                case "/?":
                                    ShowHelp();
                                    return 0;
                                // This switch skips both waits, so the instance is stopped right
                                // after it starts; ShowHelp does not list it.
                                case "/ProFilE":
                                    wait = true;
                                    continue;
                                default:
                                    // unknown switch => error
                                    ShowHelp();
                                    return 255;
                            }
                        } 
                        // Any argument that is not a switch replaces the instance name, so the
                        // last one wins.
                        instanceName = args[i];
                    }
                }

                Progress("SERVER<{0}>:LOADING", instanceName);

                // load core instance
                core = new CoreExecution(instanceName);
                // The handler is attached after construction, so state changes raised inside the
                // constructor are not reported.
                core.ExecutionStateChanged += new ExecutionStateChangedHandler(CoreExecutionStateChanged);
                Progress("SERVER<{0}>:LOADED", instanceName);
                System.Console.WriteLine(instanceName + " Core loaded successfully. The instance will be started now.");

                // start it
                Progress("SERVER<{0}>:STARTING", instanceName);
                core.Start();
                Progress("SERVER<{0}>:STARTED", instanceName);
                System.Console.WriteLine(instanceName + " Core started successfully.");

                // wait for keystroke if not in profile mode
                if (!wait)
                {
                    // if no external shutdown
                    if (!externalShutdown)
                    {
                        System.Console.WriteLine("Press enter to shutdown");
                        System.Console.ReadLine();
                    }
                    else
                    {
                        // otherwise wait for external shutdown
                        System.Console.WriteLine("Waiting for external request to shutdown");
                        // WaitOne without a timeout blocks until the event is signalled, either by
                        // an external stop request or by the state handler when the core reaches
                        // ShutDown on its own.
                        while (!core.StopRequestedEvent.WaitOne())
                        {
                            ;
                        }
                    }
                }

                Progress("SERVER<{0}>:STOPPING", instanceName);

                System.Console.WriteLine(instanceName + " Core will be shut down now");

                // stop it
                stopRequested = true;
                // stopRequested is set just before this, so a ShutDown state reported from here on
                // prints the plain message instead of asking for Enter.
                core.Stop();

                Progress("SERVER<{0}>:STOPPED", instanceName);
            }
            catch (Exception e)
            {
                Progress("SERVER<{0}>:ERROR", instanceName);
                System.Console.WriteLine(e.ToString());
                // The prompt keeps the error readable for a console user; with /ES or profile mode
                // the process exits with 1 at once.
                if (!wait && !externalShutdown)
                {
                    System.Console.ReadLine();
                }
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Handles the state change events of the core execution instance.
        /// </summary>
        /// <param name="caption">Describing text.</param>
        /// <param name="executionState">The new state.</param>
        static void CoreExecutionStateChanged(string caption, ExecutionState executionState)
        {
            System.Console.WriteLine("Execution state was set to " + core.State.ToString());
            // if shutting down was successful we can exit
            if (ExecutionState.ShutDown.Equals(core.State))
            {
                if (stopRequested)
                {
                    System.Console.WriteLine("Core was shut down.");
                }
                else if (externalShutdown)
                {
                    System.Console.WriteLine("Core was shut down.");
                    // Signalling the event releases the wait in Main, which then runs Stop and
                    // exits with 0.
                    core.StopRequestedEvent.Set();
                }
                else
                {
                    // In interactive mode Main is still blocked in ReadLine and only continues
                    // after Enter.
                    System.Console.WriteLine("Core was shut down. Press enter to exit.");
                }
            }
        }

        /// <summary>
        /// Outputs a small informational text to the console.
        /// </summary>
        static void ShowHelp()
        {
            System.Console.WriteLine("Starts an AIS server. The following optional parameters are accepted:");
            System.Console.WriteLine("AI2.Server.Console <InstanceName> /M /ES");
            System.Console.WriteLine("  <InstanceName>: The name of the AIS instance, default: AIS");
            System.Console.WriteLine("  /M: Writes status information in an easily parsable format to STDERR");
            System.Console.WriteLine("  /ES: Doesn't wait for console input to shutdown, only stops on external request.");
        }

        /// <summary>
        /// Writes a formatted text to STDERR when the machinereadable mode is active.
        /// </summary>
        /// <param name="format">Format of the text.</param>
        /// <param name="parameters">The parameters to use with the format.</param>
        static void Progress(string format, params object[] parameters)
        {
            if (machineReadableOutput)
            {
                // The output lines look like "SERVER<AIS>:STARTED"; flushing lets a supervising
                // process see each line as soon as it is written.
                System.Console.Error.WriteLine(format, parameters);
                System.Console.Error.Flush();
            }
        }
    }
}
