/*
 * Runs the command-line tool. It prints help for -h or -? and requires non-empty -c and -p values.
 * The optional hostname, instancename, port and serveruri values go to ServerHandler, which uses
 * them only when all four are given and otherwise reads the stored configuration. The
 * configuration is then saved, and ProcessCaller starts the process named by -p inside the
 * collaboration named by -c.
 */
using System;
using System.Text;

namespace LANSANIA.Command
{
    class CommandStarter
    {
        [STAThread]

        static void Main(string[] args)
        {
            Arguments CommandLine = new Arguments(args);

            //Variablen instanziieren
            String ipAddress = String.Empty;
            String nameIS = String.Empty;
            String port = String.Empty;
            String serverURI = String.Empty;


            //Arguments werden geprüft
            try
            {
                // Key lookups ignore case, so -H also shows help.
                if (CommandLine["h"] != null || CommandLine["?"] != null)
                {
                    System.Console.WriteLine(LANSANIA.Command.Resources.Res.GetString("CommandHelp"));
                    return;
                }
                if (CommandLine["c"] == null || CommandLine["c"].Trim().Equals(String.Empty))
                    throw new CommandException(CommandErrorTypes.ParameterMissing);
                if (CommandLine["p"] == null || CommandLine["p"].Trim().Equals(String.Empty))
                    throw new CommandException(CommandErrorTypes.ParameterMissing);
            }

            catch (Exception e)
            {
                // A missing -c and a missing -p produce the same message, so the output doesn't
                // say which one is absent.
                System.Console.WriteLine(e.Message); //Error ausgeben
                return;
            }

            //Arguments werden ausgelesen
            if (CommandLine["hostname"] != null && !String.Empty.Equals(CommandLine["hostname"].Trim()))
            {
                ipAddress = CommandLine["hostname"]; //ipAddress
            }
            if (CommandLine["instancename"] != null && !String.Empty.Equals(CommandLine["instancename"].Trim()))
            {
                nameIS = CommandLine["instancename"]; //Interfaceservername
            }

            if (CommandLine["port"] != null && !String.Empty.Equals(CommandLine["port"].Trim()))
            {
                port = CommandLine["port"];//Portnummer
            }

            if (CommandLine["serveruri"] != null && !String.Empty.Equals(CommandLine["serveruri"].Trim()))
            {
                serverURI = CommandLine["serveruri"]; //serverURI
            }
            ServerHandler sh = new ServerHandler(ipAddress, nameIS, port, serverURI); //Serverdaten klasse wird vorbereitet

            // Writes Command.xml only when the file does not exist yet, so an existing file keeps
            // its stored values.
            sh.configuration.SaveConfiguration();

               ProcessCaller pc = new ProcessCaller(sh, CommandLine["c"], CommandLine["p"]); //pc vorbereitet

            pc.StartProcess(); //Prozess starten
        }
    }
}
