/*
 * Starts a named process inside a named collaboration on the remote server that a ServerHandler
 * connects to. The server is checked first, then the collaboration and the process are looked up
 * by name, and each missing piece prints its own message and stops.
 */
using System;

namespace LANSANIA.Command
{
    public class ProcessCaller
    {
        //Klassenspezifikation
        private String collaborationName;
        private String processName;
        private ServerHandler serverHandler;

        public ProcessCaller(ServerHandler serverHandler, String collaborationName, String processName)
        {
            this.serverHandler = serverHandler;
            this.collaborationName = collaborationName;
            this.processName = processName;
        }

        //Prozess wird ausgeführt
        public void StartProcess()
        {
            try
            {
                // If the constructor could not reach the server, the handler holds no proxy, so
                // CheckServer returns false and nothing is printed. Errors thrown by the check end
                // up in the catch below.
                if (serverHandler.CheckServer())
                {
                    LANSANIA.Server.Definition.Services.Common.ICollaborationService collaboration = serverHandler.ServerService.GetCollaboration(this.collaborationName);
                        if (collaboration == null)
                        { //Fehlerprüfung
                            System.Console.WriteLine(LANSANIA.Command.Resources.Res.GetString("CollaborationNotExisting"));
                            return;
                        }

                    LANSANIA.Server.Definition.Models.ProcessInfo process = collaboration.ProcessInfoServices.GetProcessInfo(this.processName);
                    if(process == null)
                    {
					    System.Console.WriteLine(LANSANIA.Command.Resources.Res.GetString("ProcessNotExisting"));
					    return;
				    }
                    // The request passes the name stored on the found process together with the
                    // "Start" argument. The success message is printed as soon as this call
                    // returns.
                    collaboration.SpoolerServices.ExecuteProcessAsynch(process.Name, "Start", null);
                    System.Console.WriteLine(LANSANIA.Command.Resources.Res.GetString("ProcessStarted"));
                }
            }
                catch (Exception e)
            {
               System.Console.WriteLine(e.Message);
            }
        }
    }
}
