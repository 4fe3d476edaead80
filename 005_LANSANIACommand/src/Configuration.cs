/*
 * Holds the connection settings (host, port, server URI and instance name) and stores them as XML
 * in Command.xml, in the folder of the running assembly. ReadConfiguration loads that file into
 * the current object; when the file is missing, it falls back to defaults and writes them out.
 * SaveConfiguration creates the file only if it doesn't exist, so this code never overwrites a
 * file once it has been written.
 */
using System;
using System.Reflection;
using System.IO;

namespace LANSANIA.Command
{
    [Serializable]
    public class Configuration
    {
        private const String configName = "Command.xml";
        private String port = null;
        private String serverURI = null;
        private String hostName = null;
        private String instanceName = null;

        public String Port
        {
            get
            {
                return this.port;
            }

            set
            {
                this.port = value;
            }
        }

        public String ServerURI
        {
            get
            {
                return this.serverURI;
            }

            set
            {
                this.serverURI = value;
            }
        }

        public String HostName
        {
            get
            {
                return this.hostName;
            }

            set
            {
                this.hostName = value;
            }
        }

        public String InstanceName
        {
            get
            {
                return this.instanceName;
            }

            set
            {
                this.instanceName = value;
            }
        }

        public void SaveConfiguration()
        {
            //Dateistream
            StreamWriter ws;

            //Argumente
            string configXML;
            
            string configPath = Configuration.configName;
            Assembly A = Assembly.GetExecutingAssembly();
            // The path is resolved from the assembly location rather than the current directory,
            // so running the tool from another folder still finds the same file.
            configPath= Path.Combine(Path.GetDirectoryName(A.Location),configPath);

            try
            {
                // When the file already exists nothing is written, and values passed in stay in
                // memory only.
                if (!File.Exists(configPath))
                {
                       configXML = ObjectXmlSerialization.SerializeObjectToXml(this);

                       //StreamWriter wird initialisiert 
                       ws = new StreamWriter(configPath, false, System.Text.Encoding.UTF8);

                       //In Datei schreiben
                       ws.Write(configXML);

                       //Schließen
                       ws.Flush();
                       ws.Close();
                }
            }

                 catch (Exception e)
            {
              // Write errors are printed and otherwise ignored, and the in-memory settings stay
              // usable.
              System.Console.WriteLine(e.Message);
            }
        }

        public void ReadConfiguration()
        {
            string configPath = Configuration.configName;
            StreamReader rs;
 
            Configuration conf=new Configuration();

            Assembly A = Assembly.GetExecutingAssembly();
            configPath= Path.Combine(Path.GetDirectoryName(A.Location), configPath);
            try
            {
                //StreamReader wird geöffnet
                rs = new StreamReader(configPath);

                // StreamReader wird in einem SettingModel deserialisiert und anschließend geschlossen
                conf = (Configuration) ObjectXmlSerialization.DeserializeXmlToObject(this, rs.ReadToEnd().ToString());
                rs.Close();
              
                // Copies the loaded values into this instance, because deserialization returns a
                // new object instead of filling this one.
                this.Port = conf.Port;
                this.HostName= conf.HostName;
                this.ServerURI = conf.ServerURI;
                this.instanceName = conf.InstanceName;
            }
                  catch (FileNotFoundException)
            { //Falls das Settings nicht gefunden wird, wird die Default-Settings werden übernommen

                this.Port = "9312";
                this.HostName = "localhost";
                this.ServerURI = "Server.Configuration";
                this.InstanceName = "AIS";

                // Saves the defaults so that the next run reads them from the file.
                this.SaveConfiguration();
            }
            catch (Exception e)
                {
                    // Other errors, such as malformed XML, are printed and leave the properties
                    // unchanged, which on a fresh object means null.
                    System.Console.WriteLine(e.Message);
                }

        }
    }
}
